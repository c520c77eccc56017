/*
 * Declares an empty public class with no members or behavior.
 */
namespace Obsalin
{
    public class WelmedexShowroomAddress
    {
    }
}
