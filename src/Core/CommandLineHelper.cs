/*
 * Parses the process arguments into subcommands and records the outcome in two properties that the
 * caller reads after RunCommandLineCommands returns. The registration commands add context-menu
 * entries through WindowsContextMenuHandler, and the USB commands launch an external executable;
 * each of these sets ShouldExit. The add-file command only stores its path in FilePath and leaves
 * ShouldExit false.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using System.Diagnostics;

namespace Gatekeeper.Core;

internal sealed class CommandLineHelper
{
    /// <summary>
    /// Stays false when no command matches, when add-file runs, or when register-menu rejects its
    /// extension.
    /// </summary>
    public bool ShouldExit { get; private set; } = false;

    /// <summary>
    /// The path given to add-file, which the app queues for upload.
    /// </summary>
    public string? FilePath { get; private set; }

    /// <summary>
    /// Builds the command tree on every call. Invoke then parses args and dispatches to at most one
    /// handler, which runs before this method returns.
    /// </summary>
    internal void RunCommandLineCommands(string[] args)
    {
        var root = new RootCommand("");

        root.Add(new Command("register-menu", "Register a 'Send to Server' context menu option for a specified file type") { new Argument<string>("extension", "The file type, such as .txt") }
            .WithHandler(CommandHandler.Create<string>(ExecuteRegisterMenuCommand)));

        root.Add(new Command("register-all", "Register a 'Send to Server' context menu for ALL file types")
            .WithHandler(CommandHandler.Create(ExecuteRegisterAllCommand)));

        root.Add(new Command("register-directories", "Register a 'Send to Server' context menu for directories")
            .WithHandler(CommandHandler.Create(ExecuteRegisterDirectoriesCommand)));

        var addFile = new Command("add-file");
        addFile.Add(new Argument<string>("path", "Path of the file or directory to queue for upload"));
        root.Add(addFile
            .WithHandler(CommandHandler.Create<string>(ExecuteAddFileCommand)));

        root.Add(new Command("install-vusb", "Install the Virtual USB client")
            .WithHandler(CommandHandler.Create(ExecuteVirtualUsbInstallCommand)));

        root.Add(new Command("uninstall-vusb", "Uninstall the Virtual USB client")
            .WithHandler(CommandHandler.Create(ExecuteVirtualUsbUninstallCommand)));

        root.Invoke(args);
    }

    private void ExecuteAddFileCommand(string path)
    {
        // ShouldExit is left unchanged here, so a caller that checks it will not exit after
        // add-file.
        FilePath = path;
    }

    private void ExecuteRegisterDirectoriesCommand()
    {
        WindowsContextMenuHandler handler = new WindowsContextMenuHandler();
        handler.RegisterForDirectories();
        Console.WriteLine("Register succeeded.");
        ShouldExit = true;
    }

    private void ExecuteRegisterAllCommand()
    {
        WindowsContextMenuHandler handler = new WindowsContextMenuHandler();
        handler.RegisterForAllFileTypes();
        Console.WriteLine("Register succeeded.");
        ShouldExit = true;
    }

    private void ExecuteVirtualUsbInstallCommand()
    {
        // The runas verb requests elevation and only takes effect when UseShellExecute is true.
        // The executable is resolved against the current working directory, and the process is
        // started without waiting for it to finish.
        Process.Start(new ProcessStartInfo(Path.Combine(Environment.CurrentDirectory, "vhui64.exe"), "-b -d") { UseShellExecute = true, Verb = "runas" });
        ShouldExit = true;
    }

    private void ExecuteVirtualUsbUninstallCommand()
    {
        Process.Start(new ProcessStartInfo(Path.Combine(Environment.CurrentDirectory, "vhui64.exe"), "-u -y") { UseShellExecute = true, Verb = "runas" });
        ShouldExit = true;
    }

    private void ExecuteRegisterMenuCommand(string? extension)
    {
        // For example, "txt" is rejected while ".txt" passes. A rejected value returns before
        // ShouldExit is set.
        if (extension == null || !extension.StartsWith("."))
        {
            Console.Error.WriteLine("Invalid file type provided.");
            return;
        }

        WindowsContextMenuHandler handler = new WindowsContextMenuHandler();
        handler.RegisterForFiletype(extension);
        Console.WriteLine("Register succeeded.");
        ShouldExit = true;
    }
}
