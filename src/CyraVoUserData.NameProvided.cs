/*
 * Adds the boolean flag name_provided to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public bool name_provided
        {
            get;
            set;
        }
    }
}
