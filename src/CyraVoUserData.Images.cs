/*
 * Adds an array of CyraVoUserImages, named images, to CyraVoUserData.
 */
namespace Obsalin
{
    public partial class CyraVoUserData
    {
        public CyraVoUserImages[] images
        {
            get;
            set;
        }
    }
}
