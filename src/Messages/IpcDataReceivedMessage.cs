/*
 * Message wrapping received IPC data; Data is read-only outside the class.
 */
namespace Gatekeeper.Messages;

public class IpcDataReceivedMessage
{
    public IpcDataReceivedMessage(string data)
    {
        this.Data = data;
    }

    public string Data { get; private set; }
    
}
