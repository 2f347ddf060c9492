/*
 * Asks a GUI for the next task, passed by reference; returns a bool.
 */
namespace MiniPomo
{
    public interface IGuiAskNextTask
    {
        bool AskNextTask(ref PomoTask task);
    }
}
