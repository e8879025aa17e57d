using CommunityToolkit.Mvvm.Messaging;
using Gatekeeper.Messages;
using Paradigm.Desktop.WPF.Mvvm.Services;

namespace Gatekeeper.Services;

/// <summary>
/// Shows the page of a view model (ViewModels.Wizard.FooViewModel: Views.Wizard.FooPage) by asking
/// the main window's view model, which owns the frame.
/// </summary>
public class NavigationService : INavigationService
{
    public void NavigateTo<TViewModel>()
    {
        var pageName = typeof(TViewModel).FullName!.Replace(".ViewModels.", ".Views.").Replace("ViewModel", "Page");
        var pageType = Type.GetType(pageName) ?? throw new InvalidOperationException("No page " + pageName);
        WeakReferenceMessenger.Default.Send(new NavigateToPageMessage(pageType));
    }
}
