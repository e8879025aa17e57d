/*
 * Starts the program: loads and rewrites the settings, runs any command-line commands, then either
 * hands its file path and a bring-to-front request to the instance that already holds the
 * single-instance mutex and quits, or becomes that instance itself. The first instance builds the
 * service container, creates the upload queue's view model early, starts an IpcServer whose
 * received texts go to SingleInstanceIpcService, and shows the main window. The static properties
 * carry the settings, the services and the chosen building across the program, so Settings and
 * Services are set here before any view model or page reads them.
 */
using CommunityToolkit.Mvvm.Messaging;
using Gatekeeper.Core;
using Gatekeeper.Core.IPC;
using Gatekeeper.Messages;
using Gatekeeper.Services;
using Gatekeeper.ViewModels.Wizard;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Paradigm.Desktop.WPF.Mvvm.Services;
using Paradigm.ParaMeter.API.Client;
using System.IO.Pipes;
using System.Windows;
using TylorsTech.SimpleJsonSettings;

namespace Gatekeeper;

public partial class App : Application
{
    public static Settings Settings { get; private set; } = null!;
    public static ILoggerFactory? LogFactory { get; private set; }
    public static IServiceProvider Services { get; private set; } = null!;
    public static Views.MainWindow? CurrentMainWindow { get; private set; }

    /// <summary>
    /// Set by the Exit command; until then closing the main window only hides it.
    /// </summary>
    public static bool IsExiting { get; set; }

    /// <summary>
    /// Id of the building the wizard works on; the upload and import steps pass it to the API
    /// client, and it stays empty until something sets it.
    /// </summary>
    public static string CurrentBuildingId { get; set; } = string.Empty;
    public static string? CurrentDevelopmentId { get; set; }

    private static readonly string SettingsPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Gatekeeper", "settings.json");

    /// <summary>
    /// Its token is passed to IpcServer.Start and cancelled in OnExit.
    /// </summary>
    private readonly CancellationTokenSource _ipcCancellation = new();
    private IpcServer? _ipcServer;
    /// <summary>
    /// Kept in a field so the mutex stays referenced for as long as this instance runs.
    /// </summary>
    private Mutex? _instanceMutex;

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        Settings = StronglyTypedSettingsDefinition.Load<Settings>(SettingsPath);
        // Writes every setting out, so a new file shows what can be set.
        Settings.Save();

        // ShouldExit ends the program before the mutex check; FilePath is a path to hand on to the
        // upload queue.
        var commandLine = new CommandLineHelper();
        commandLine.RunCommandLineCommands(e.Args);
        if (commandLine.ShouldExit)
        {
            Shutdown();
            return;
        }

        // With initiallyOwned true, the first process to create the named mutex owns it and gets
        // firstInstance true; any later process gets false.
        _instanceMutex = new Mutex(true, "Gatekeeper.SingleInstance", out var firstInstance);
        if (!firstInstance)
        {
            // The path goes before bring-to-front, each on its own pipe connection, because
            // SendToRunningInstance writes one text per connection.
            if (commandLine.FilePath != null)
                SendToRunningInstance(commandLine.FilePath);
            SendToRunningInstance("bring-to-front");
            Shutdown();
            return;
        }

        var builder = Host.CreateApplicationBuilder();
        builder.Services
            .AddSingleton<IParaMeterClient>(new ParaMeterClient(Path.Combine(AppContext.BaseDirectory, "parameter-data.json")))
            .AddSingleton<INavigationService, NavigationService>()
            .AddSingleton<SingleInstanceIpcService>()
            .AddSingleton<FileUploadViewModel>()
            .AddTransient<ChooseBuildingViewModel>()
            .AddTransient<NewBuildingViewModel>()
            .AddTransient<ImportDblViewModel>()
            .AddTransient<ImportEjbViewModel>()
            .AddTransient<ImportMwfViewModel>();
        Services = builder.Build().Services;
        LogFactory = Services.GetRequiredService<ILoggerFactory>();

        // Created now, so the upload queue takes paths before its page first opens.
        Services.GetRequiredService<FileUploadViewModel>();
        var ipcService = Services.GetRequiredService<SingleInstanceIpcService>();
        _ipcServer = new IpcServer();
        // The returned task is discarded, so the pipe's handler doesn't wait for IpcDataReceived
        // to finish.
        _ipcServer.Received += (_, args) => _ = ipcService.IpcDataReceived(args.Data);
        _ipcServer.Start(_ipcCancellation.Token);

        CurrentMainWindow = new Views.MainWindow();
        CurrentMainWindow.Show();
        // A path given to the first instance goes out as the same message type that
        // FileUploadViewModel receives, which is why that view model was created above; the path
        // joins the queue as if another instance had sent it.
        if (commandLine.FilePath != null)
            WeakReferenceMessenger.Default.Send(new IpcDataReceivedMessage(commandLine.FilePath));
    }

    protected override void OnExit(ExitEventArgs e)
    {
        // Cancels the token that was given to IpcServer.Start.
        _ipcCancellation.Cancel();
        base.OnExit(e);
    }

    /// <summary>
    /// Sends one text to the running instance's IpcServer; each connection carries one text.
    /// </summary>
    private static void SendToRunningInstance(string text)
    {
        using var client = new NamedPipeClientStream(".", IpcServer.PipeName, PipeDirection.Out);
        // Connect waits up to 5000 ms for the running instance's pipe and throws if it doesn't
        // accept; disposing the writer at the end of the method flushes the text into the pipe.
        client.Connect(5000);
        using var writer = new StreamWriter(client);
        writer.Write(text);
    }
}
