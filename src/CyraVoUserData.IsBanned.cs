/*
 * Adds the boolean flag is_banned to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public bool is_banned
        {
            get;
            set;
        }
    }
}
