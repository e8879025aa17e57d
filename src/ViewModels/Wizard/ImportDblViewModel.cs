/*
 * Import step for .dbl design files: the shared ImportViewModel with its dialog filtered to that
 * extension.
 */
using Paradigm.Desktop.WPF.Mvvm.Services;
using Paradigm.ParaMeter.API.Client;

namespace Gatekeeper.ViewModels.Wizard;

public class ImportDblViewModel(IParaMeterClient apiClient, INavigationService navigationService)
    : ImportViewModel(apiClient, navigationService, ".dbl");
