/*
 * Adds the string property phone to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public string phone
        {
            get;
            set;
        }
    }
}
