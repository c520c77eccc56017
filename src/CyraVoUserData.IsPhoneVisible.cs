/*
 * Adds the boolean flag is_phone_visible to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public bool is_phone_visible
        {
            get;
            set;
        }
    }
}
