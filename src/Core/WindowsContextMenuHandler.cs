namespace Gatekeeper.Core
{
    /// <summary>
    /// Empty; has no members or behaviour yet.
    /// </summary>
    public class WindowsContextMenuHandler
    {
    }
}
