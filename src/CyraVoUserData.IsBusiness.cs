/*
 * Adds the boolean flag is_business to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public bool is_business
        {
            get;
            set;
        }
    }
}
