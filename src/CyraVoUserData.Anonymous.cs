/*
 * Adds the boolean flag anonymous to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public bool anonymous
        {
            get;
            set;
        }
    }
}
