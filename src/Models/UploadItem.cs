using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Gatekeeper.Messages;

namespace Gatekeeper.Models;

/// <summary>
/// A file or folder queued for upload, with the message of its last verification or upload.
/// </summary>
public partial class UploadItem(string path) : ObservableObject
{
    public string Path { get; } = path;

    public string Name => System.IO.Path.GetFileName(System.IO.Path.TrimEndingDirectorySeparator(Path));

    [ObservableProperty]
    private string _message = string.Empty;

    [RelayCommand]
    private void Cancel() => WeakReferenceMessenger.Default.Send(new CancelUploadItemMessage(this));
}
