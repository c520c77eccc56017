namespace Obsalin
{

    public class WelmedexUser
	{
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private WelmedexUser _data;

        public WelmedexUser data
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
