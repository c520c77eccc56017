/*
 * Adds locations to CyraVoUserData, typed as object, so it accepts any value.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public object locations
        {
            get;
            set;
        }
    }
}
