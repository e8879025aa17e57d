using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Gatekeeper.Messages;
using Paradigm.Desktop.WPF.Mvvm.Services;

namespace Gatekeeper.ViewModels.Wizard;

/// <summary>
/// The base of the wizard steps' view models.
/// </summary>
public abstract class BaseWizardViewModel(INavigationService navigationService) : ObservableObject
{
    /// <summary>
    /// Moves the wizard on to the step after the current page.
    /// </summary>
    public static IRelayCommand NextPageCommand { get; } =
        new RelayCommand(() => WeakReferenceMessenger.Default.Send(new NextPageMessage()));

    public INavigationService NavigationService { get; } = navigationService;
}
