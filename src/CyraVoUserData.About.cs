/*
 * Adds the string property about to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public string about
        {
            get;
            set;
        }
    }
}
