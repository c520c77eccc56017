/*
 * Adds the integer identifier id to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public int id
        {
            get;
            set;
        }
    }
}
