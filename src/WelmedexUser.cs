/*
 * Wraps a single WelmedexUserData in the data property, which stays null until something assigns
 * it.
 */
namespace Obsalin
{

    public class WelmedexUser
	{
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private WelmedexUserData _data;

        public WelmedexUserData data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
    }
}
