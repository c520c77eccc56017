/*
 * Adds a CyraVoShowroomAddress property, showroom_address, to the CyraVoUserData record.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public CyraVoShowroomAddress showroom_address
        {
            get;
            set;
        }
    }
}
