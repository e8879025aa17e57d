// Stand-in for Paradigm.Desktop.Hosting, which is not served: the base of the handler of texts
// that other instances send; the program's IpcServer does the listening.
using Microsoft.Extensions.Logging;

namespace Paradigm.Desktop.Hosting.SingleInstance;

public abstract class IpcServerService(ILogger logger)
{
    protected ILogger Logger { get; } = logger;

    public abstract Task IpcDataReceived(string message);
}
