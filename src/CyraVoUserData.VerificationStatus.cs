/*
 * Adds the string property verification_status to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public string verification_status
        {
            get;
            set;
        }
    }
}
