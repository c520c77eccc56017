/*
 * These two classes declare no members in this file and hold no state.
 */
namespace Obsalin
{
    public class CyraVoShowroomAddress
    {
    }
}
