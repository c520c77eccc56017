/*
 * Adds the boolean flag has_phone to the partial CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public bool has_phone
        {
            get;
            set;
        }
    }
}
