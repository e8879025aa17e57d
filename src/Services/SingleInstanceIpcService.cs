/*
 * Broadcasts each received IPC message through the default weak-reference messenger; the exact
 * text bring-to-front also activates the application's main window.
 */
using System.Windows;
using CommunityToolkit.Mvvm.Messaging;
using Gatekeeper.Messages;
using Microsoft.Extensions.Logging;
using Paradigm.Desktop.Hosting.SingleInstance;

namespace Gatekeeper.Services;
public class SingleInstanceIpcService : IpcServerService
{
    public SingleInstanceIpcService(ILogger<SingleInstanceIpcService> logger) 
        : base(logger)
    {
    }
    public override async Task IpcDataReceived(string message)
    {
        WeakReferenceMessenger.Default.Send(new IpcDataReceivedMessage(message));
        if (message == "bring-to-front")
        {
            // Window activation must run on the UI thread, so it is queued on the dispatcher and
            // awaited.
            await Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                Application.Current?.MainWindow?.Activate();
            }));
        }
    }

}
