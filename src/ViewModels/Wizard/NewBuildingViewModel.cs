/*
 * Creates a building from the entered name, project number and design software through the API
 * client, then returns to the building chooser; on failure it shows the error and stays on the
 * page.
 */
using CommunityToolkit.Mvvm.Input;
using Paradigm.Desktop.WPF.Mvvm.Services;
using Paradigm.ParaMeter.API.Client;
using Paradigm.ParaMeter.API.Models.Requests;
using Paradigm.ParaMeter.Common;
using System.Windows;

namespace Gatekeeper.ViewModels.Wizard;

public partial class NewBuildingViewModel(IParaMeterClient apiClient, INavigationService navigationService)
    : BaseWizardViewModel(navigationService)
{
    public string Name { get; set; } = string.Empty;
    public string ProjectNumber { get; set; } = string.Empty;
    public DesignSoftware DesignSoftware { get; set; }

    /// <summary>
    /// Every value of DesignSoftware, offered as the view's choices.
    /// </summary>
    public DesignSoftware[] DesignSoftwareOptions { get; } = Enum.GetValues<DesignSoftware>();

    [RelayCommand]
    private async Task Create()
    {
        var response = await apiClient.CreateBuilding(new CreateBuildingRequest(Name, ProjectNumber, DesignSoftware));
        if (!response.IsSuccessful)
        {
            MessageBox.Show("Could not create the building: " + response.Error?.Message);
            return;
        }
        NavigationService.NavigateTo<ChooseBuildingViewModel>();
    }
}
