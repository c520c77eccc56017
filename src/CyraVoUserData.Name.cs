/*
 * Adds the string property name to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public string name
        {
            get;
            set;
        }
    }
}
