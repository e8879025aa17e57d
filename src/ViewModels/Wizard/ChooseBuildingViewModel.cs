/*
 * Drives the wizard step where the user picks a building. Refresh fills Buildings either from the
 * current development's project or from the full building list, and Next reloads the chosen
 * building from the server and moves to the next step. State tracks loading and errors for the
 * view, and every failure path passes RefreshCommand to State.SetError. Next writes
 * App.CurrentBuildingId, which later steps can read.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Gatekeeper.Views.Wizard;
using Microsoft.Extensions.Logging;
using Paradigm.Desktop.WPF.Models;
using Paradigm.Desktop.WPF.Mvvm.Services;
using Paradigm.ParaMeter.API.Client;
using Paradigm.ParaMeter.API.Models;
using Paradigm.ParaMeter.API.Models.Requests;
using Paradigm.ParaMeter.Common;
using System.Windows;
using MessageBox = System.Windows.MessageBox;

namespace Gatekeeper.ViewModels.Wizard;

public partial class ChooseBuildingViewModel : BaseWizardViewModel
{
    private readonly IParaMeterClient _apiClient;

    /// <summary>
    /// Next replaces this with the server's copy, so its fields match the server when Next picks a
    /// step.
    /// </summary>
    [ObservableProperty]
    private BasicBuildingModel _selectedBuilding;

    private ILogger<ChooseBuildingViewModel>? _log;

    public WpfObservableRangeCollection<BasicBuildingModel> Buildings { get; } = new();

    public StateModel State { get; } = new();

    public ChooseBuildingViewModel(
        IParaMeterClient apiClient,
        ILogger<ChooseBuildingViewModel> logger,
        INavigationService navigationService
        )
        : base(navigationService)
    { 
        _apiClient = apiClient;
        _log = logger;
    }

    [RelayCommand]
    public async Task Next()
    {
        // With nothing selected, Next returns without a message or navigation.
        if (SelectedBuilding == null)
        {
            return;
        }

        // This is set before the fetch, so it stays set even when the fetch fails and the user
        // stays on this page.
        App.CurrentBuildingId = SelectedBuilding.Id;
        var getResponse = await _apiClient.GetBuilding(SelectedBuilding.Id);

        // All three checks must pass, or a message is shown and navigation is skipped.
        if (getResponse.IsSuccessStatusCode && getResponse.Error == null && getResponse.Content != null)
        {
            SelectedBuilding = getResponse.Content;
        }
        else
        {
            MessageBox.Show("Could not retrieve project information from server!");
            return;
        }

        // An empty building goes to an import step chosen by its DesignSoftware, and Air uses the
        // same upload step as a non-empty building. None shows a message and stays here, and any
        // value not listed throws.
        if (SelectedBuilding.Empty)
        {
            if (SelectedBuilding.DesignSoftware == DesignSoftware.None)
            {
                MessageBox.Show("Design software not set in project; please set before continuing.");
            }
            else if (SelectedBuilding.DesignSoftware == DesignSoftware.Dbd)
            {
                NavigationService.NavigateTo<ImportDblViewModel>();
            }
            else if (SelectedBuilding.DesignSoftware == DesignSoftware.Ebd)
            {
                NavigationService.NavigateTo<ImportEjbViewModel>();
            }
            else if (SelectedBuilding.DesignSoftware == DesignSoftware.Air)
            {
                NavigationService.NavigateTo<FileUploadViewModel>();
            }
            else if (SelectedBuilding.DesignSoftware == DesignSoftware.Mwf)
            {
                NavigationService.NavigateTo<ImportMwfViewModel>();
            }
            else
            {
                throw new NotImplementedException();
            }

            return;
        }
        else
        {
            // A building that is not empty goes straight to file upload.
            NavigationService.NavigateTo<FileUploadViewModel>();
        }
    }

    [RelayCommand]
    public void NewBuilding()
    {
        NavigationService.NavigateTo<NewBuildingViewModel>();
    }

    [RelayCommand]
    public async Task Refresh()
    {
        // The list is cleared first, so a failed load leaves it empty. Loading is set back to
        // false only on success; the failure paths call State.SetError instead.
        State.Loading = true;
        Buildings.Clear();

        try
        {
            // With a development chosen, only that project's buildings are shown; otherwise all
            // buildings are listed in InProjectOrder order.
            if (App.CurrentDevelopmentId != null)
            {
                var response = await _apiClient.GetProject(App.CurrentDevelopmentId);

                if (response.IsSuccessful)
                {
                    Buildings.AddRange(response.Content!.Buildings);
                    State.Loading = false;
                }
                else
                {
                    State.SetError("Could not load information for Development.", response.Error!, RefreshCommand);
                    _log?.LogError(response.Error, "Could not fetch development.");
                }
            }
            else
            {
                var buildingsResponse = await _apiClient.ListBuildings(null, false);

                if (buildingsResponse.Error == null && buildingsResponse.IsSuccessStatusCode)
                {
                    Buildings.AddRange(buildingsResponse.Content.InProjectOrder());
                    State.Loading = false;
                }
                else
                {
                    State.SetError("Could not get projects.", buildingsResponse.Error!, RefreshCommand);
                    _log?.LogError(buildingsResponse.Error, "Could not refresh projects.");
                }
            }
        }
        catch (Exception ex)
        {
            // Catches exceptions from the client calls and reports them like a failed response.
            _log?.LogError(ex, "Could not refresh projects.");
            State.SetError("Could not get projects.", ex, RefreshCommand);
        }
    }
}
