/*
 * Event payload carrying one received string, which is set only at construction.
 */
namespace Gatekeeper.Core.IPC;

public sealed class DataReceivedEventArgs(string data) : EventArgs
{
    public string Data { get; private set; } = data;
}
