/*
 * Wraps one CyraVoUserData record under a single settable property named data.
 */
namespace Obsalin
{
    public class CyraVoUser
    {
        public CyraVoUserData data
        {
            get;
            set;
        }
    }
}
