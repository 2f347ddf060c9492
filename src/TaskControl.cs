/*
 * Declares an empty internal class with no members.
 */
namespace MiniPomo
{
    internal class TaskControl
    {
    }
}
