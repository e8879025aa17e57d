using Microsoft.Win32;

namespace Gatekeeper.Core
{
    /// <summary>
    /// Writes a 'Send to Server' shell verb under the current user's classes in the registry; its
    /// command runs this program as "exe" add-file "%1".
    /// </summary>
    public class WindowsContextMenuHandler
    {
        public void RegisterForFiletype(string extension) => Register(@"SystemFileAssociations\" + extension);

        public void RegisterForAllFileTypes() => Register("*");

        public void RegisterForDirectories() => Register("Directory");

        private static void Register(string fileClass)
        {
            using var verb = Registry.CurrentUser.CreateSubKey($@"Software\Classes\{fileClass}\shell\SendToServer");
            verb.SetValue("", "Send to Server");
            using var command = verb.CreateSubKey("command");
            command.SetValue("", $"\"{Environment.ProcessPath}\" add-file \"%1\"");
        }
    }
}
