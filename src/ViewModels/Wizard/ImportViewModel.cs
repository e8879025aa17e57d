/*
 * Shared logic of the import steps. Import shows a file dialog filtered to the subclass's
 * extension and sends the chosen file to the API client for the current building. It then lists
 * the server's messages, or shows the error when the call fails.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using Paradigm.Desktop.WPF.Mvvm.Services;
using Paradigm.ParaMeter.API.Client;
using Paradigm.ParaMeter.API.Models.Responses;
using System.Collections.ObjectModel;
using System.Windows;

namespace Gatekeeper.ViewModels.Wizard;

/// <summary>
/// An import step: the user picks the chosen building's design file, which is imported into it,
/// and the server's messages are listed.
/// </summary>
public abstract partial class ImportViewModel(IParaMeterClient apiClient, INavigationService navigationService, string extension)
    : BaseWizardViewModel(navigationService)
{
    public string Extension { get; } = extension;

    public ObservableCollection<ImportDataResponse.Message> Messages { get; } = [];

    [RelayCommand]
    private async Task Import()
    {
        // With Extension ".dbl", the filter reads "Design file (*.dbl)|*.dbl".
        var dialog = new OpenFileDialog { Filter = $"Design file (*{Extension})|*{Extension}" };
        if (dialog.ShowDialog() != true)
            return;

        var response = await apiClient.ImportData(App.CurrentBuildingId, dialog.FileName);
        // The list is cleared only after the call returns, so a cancelled dialog keeps the last
        // messages, while a failed import empties them.
        Messages.Clear();
        if (!response.IsSuccessful)
        {
            MessageBox.Show("Could not import the file: " + response.Error?.Message);
            return;
        }
        foreach (var message in response.Content!.Messages)
            Messages.Add(message);
    }
}
