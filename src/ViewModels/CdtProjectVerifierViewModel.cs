/*
 * Lists the .cdt files in a folder's CDT subfolder, with each file's project identifier. The list
 * is rebuilt on every FolderPath change, whether the path was typed or chosen with Browse.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Meteion.LibCDT;
using Microsoft.Win32;

namespace Gatekeeper.ViewModels;

public record CdtFileEntry(string Name, string ProjectIdentifier);

/// <summary>
/// Lists the CDT files in the CDT subfolder of a project folder, with the project of each.
/// </summary>
public partial class CdtProjectVerifierViewModel : ObservableObject
{
    [ObservableProperty]
    private string _folderPath = string.Empty;

    [ObservableProperty]
    private bool _enableBrowseButton = true;

    [ObservableProperty]
    private List<CdtFileEntry> _files = [];

    /// <summary>
    /// A path with no CDT subfolder, including an empty path, gives an empty list rather than an
    /// error.
    /// </summary>
    partial void OnFolderPathChanged(string value)
    {
        var cdtFolder = Path.Combine(value, "CDT");
        Files = Directory.Exists(cdtFolder) ? Directory.GetFiles(cdtFolder, "*.cdt").Select(ReadEntry).ToList() : [];
    }

    /// <summary>
    /// A file that fails to parse still gets a row, with the exception's message where the
    /// identifier would be, so one bad file doesn't empty the list.
    /// </summary>
    private static CdtFileEntry ReadEntry(string file)
    {
        try
        {
            return new CdtFileEntry(Path.GetFileName(file), CDTFile.Parse(file).ProjectIdentifier);
        }
        catch (Exception ex)
        {
            return new CdtFileEntry(Path.GetFileName(file), ex.Message);
        }
    }

    [RelayCommand]
    private void Browse()
    {
        var dialog = new OpenFolderDialog();
        if (dialog.ShowDialog() == true)
            FolderPath = dialog.FolderName;
    }
}
