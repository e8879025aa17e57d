/*
 * Holds the queue of files and folders to upload and sends them by SFTP to the selected machine's
 * folder. Paths come from the file dialogs and from IpcDataReceivedMessage, and an item's Cancel
 * command removes it through CancelUploadItemMessage. Upload fetches the current building, checks
 * each item with a verifier, sends passing items on a worker thread and removes them from the
 * queue, keeping failed items with their message; an empty queue moves the wizard to the next
 * page. Each item opens its own SFTP connection, trying the hostname first and then the VPN
 * address.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Gatekeeper.Core;
using Gatekeeper.Messages;
using Gatekeeper.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Paradigm.Desktop.WPF.Mvvm.Services;
using Paradigm.ParaMeter.API.Client;
using Renci.SshNet;
using Renci.SshNet.Common;
using System.Collections.ObjectModel;
using System.Net.Sockets;
using System.Windows;

namespace Gatekeeper.ViewModels.Wizard;

/// <summary>
/// The upload queue. One instance lives as long as the program, so paths sent from the context
/// menu wait here until the upload step.
/// </summary>
public partial class FileUploadViewModel : BaseWizardViewModel,
    IRecipient<IpcDataReceivedMessage>, IRecipient<CancelUploadItemMessage>
{
    private readonly IParaMeterClient _apiClient;
    private readonly ILogger<FileUploadViewModel> _logger;

    public ObservableCollection<UploadItem> Items { get; } = [];

    /// <summary>
    /// Upload uses SelectedMachine as the key into App.Settings.MachineryFilePaths.
    /// </summary>
    public List<string> Machinery => App.Settings.Machinery;

    public string? SelectedMachine { get; set; }

    public FileUploadViewModel(IParaMeterClient apiClient, ILogger<FileUploadViewModel> logger, INavigationService navigationService)
        : base(navigationService)
    {
        _apiClient = apiClient;
        _logger = logger;
        // RegisterAll subscribes to both message types. The messenger holds this instance weakly,
        // and the container's singleton registration keeps it alive.
        WeakReferenceMessenger.Default.RegisterAll(this);
    }

    /// <summary>
    /// Every text but bring-to-front is a path from add-file; it may arrive on the pipe's thread.
    /// </summary>
    public void Receive(IpcDataReceivedMessage message)
    {
        // Dispatcher.Invoke moves the add onto the UI thread, where the collection bound to the
        // view is changed.
        if (message.Data != "bring-to-front")
            Application.Current.Dispatcher.Invoke(() => Items.Add(new UploadItem(message.Data)));
    }

    /// <summary>
    /// Removes that exact item; a second message for an item that is already gone does nothing.
    /// </summary>
    public void Receive(CancelUploadItemMessage message) => Items.Remove(message.Item);

    [RelayCommand]
    private void AddFiles()
    {
        var dialog = new OpenFileDialog { Multiselect = true };
        if (dialog.ShowDialog() == true)
            foreach (var file in dialog.FileNames)
                Items.Add(new UploadItem(file));
    }

    [RelayCommand]
    private void AddFolder()
    {
        var dialog = new OpenFolderDialog { Multiselect = true };
        if (dialog.ShowDialog() == true)
            foreach (var folder in dialog.FolderNames)
                Items.Add(new UploadItem(folder));
    }

    [RelayCommand]
    private async Task Upload()
    {
        if (SelectedMachine == null)
        {
            MessageBox.Show("Please choose the machine to upload to.");
            return;
        }

        // The building is fetched once per upload, and every item's verifier checks against it.
        var response = await _apiClient.GetBuilding(App.CurrentBuildingId);
        if (!response.IsSuccessful)
        {
            MessageBox.Show("Could not retrieve project information from server!");
            return;
        }

        var remoteFolder = App.Settings.MachineryFilePaths[SelectedMachine];
        // Loops over a copy because successful items are removed from Items during the loop.
        foreach (var item in Items.ToList())
        {
            // A folder with a CDT subfolder is a CDT project and takes the project checks.
            UploadVerifier verifier = Directory.Exists(Path.Combine(item.Path, "CDT"))
                ? new CdtProjectUploadVerifier()
                : new BasicUploadVerifier();
            // A failed check leaves the item queued with the verifier's message. On a pass, the
            // message shows until the upload removes the item or replaces the message with an
            // error.
            var result = await verifier.Verify(item, response.Content!);
            item.Message = result.Message;
            if (!result.Success)
                continue;

            try
            {
                // Task.Run keeps the blocking SFTP calls off the UI thread, and the await resumes
                // on it before Items.Remove.
                await Task.Run(() => Send(item, remoteFolder));
                Items.Remove(item);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Could not upload {Path}.", item.Path);
                // The item stays queued with the error text, so the next Upload tries it again.
                item.Message = ex.Message;
            }
        }

        // The wizard moves on only when the queue is empty: every item was sent, or there were
        // none to begin with.
        if (Items.Count == 0)
            WeakReferenceMessenger.Default.Send(new NextPageMessage());
    }

    private static void Send(UploadItem item, string remoteFolder)
    {
        using var client = Connect();
        // The remote path joins the machine folder and the item's name with '/': for example,
        // /data and C:\jobs\A\ give /data/A.
        SendEntry(client, item.Path, remoteFolder + "/" + item.Name);
    }

    /// <summary>
    /// Sends a file, or a folder with all it holds.
    /// </summary>
    private static void SendEntry(SftpClient client, string localPath, string remotePath)
    {
        // Anything that is not a directory is sent as a file, and an existing remote file of that
        // name is overwritten.
        if (!Directory.Exists(localPath))
        {
            using var stream = File.OpenRead(localPath);
            client.UploadFile(stream, remotePath, true);
            return;
        }

        // A remote folder is created only when missing; then each entry, file or subfolder, is
        // sent by recursion.
        if (!client.Exists(remotePath))
            client.CreateDirectory(remotePath);
        foreach (var entry in Directory.EnumerateFileSystemEntries(localPath))
            SendEntry(client, entry, remotePath + "/" + Path.GetFileName(entry));
    }

    /// <summary>
    /// Connects to the VPN address when VPN mode is forced or the server's hostname can't be reached.
    /// </summary>
    private static SftpClient Connect()
    {
        var settings = App.Settings;
        // Only a socket error or an SSH timeout falls back to the VPN address; other failures,
        // such as an authentication error, propagate to Upload.
        if (!settings.ForceVpnMode)
        {
            try
            {
                return Open(settings.GatekeeperServerHostname);
            }
            catch (Exception ex) when (ex is SocketException or SshOperationTimeoutException)
            {
            }
        }
        return Open(settings.GatekeeperVpnIp);

        SftpClient Open(string? host)
        {
            var client = new SftpClient(host!, settings.FileTransferUsername!, settings.FileTransferPassword!);
            try
            {
                client.Connect();
                return client;
            }
            catch
            {
                // A client whose Connect throws is disposed before the exception goes on, so the
                // fallback starts with a new client.
                client.Dispose();
                throw;
            }
        }
    }
}
