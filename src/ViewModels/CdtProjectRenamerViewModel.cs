/*
 * Backs the CDT project renamer window: Browse picks a folder, and Rename passes that folder, the
 * new name and a progress reporter to Core.CdtProjectRenamer.RenameProject, listing each reported
 * line or the exception's message.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using System.Collections.ObjectModel;

namespace Gatekeeper.ViewModels;

/// <summary>
/// Renames a CDT project folder and lists the renamer's progress.
/// </summary>
public partial class CdtProjectRenamerViewModel : ObservableObject
{
    [ObservableProperty]
    private string _folderPath = string.Empty;

    public string NewName { get; set; } = string.Empty;

    public ObservableCollection<string> Progress { get; } = [];

    [RelayCommand]
    private void Browse()
    {
        var dialog = new OpenFolderDialog();
        if (dialog.ShowDialog() == true)
            FolderPath = dialog.FolderName;
    }

    [RelayCommand]
    private async Task Rename()
    {
        Progress.Clear();
        try
        {
            // The Progress<string> is created on the UI thread, so its reports run Progress.Add
            // there. FolderPath takes the returned path, and it stays unchanged if the call
            // throws.
            FolderPath = await Core.CdtProjectRenamer.RenameProject(FolderPath, NewName, new Progress<string>(Progress.Add));
        }
        catch (Exception ex)
        {
            Progress.Add(ex.Message);
        }
    }
}
