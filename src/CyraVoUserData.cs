/*
 * Adds the string property lang to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public string lang
        {
            get;
            set;
        }
    }
}
