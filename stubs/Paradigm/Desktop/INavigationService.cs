// Stand-in for Paradigm.Desktop.WPF, which is not served: the program implements the interface.
namespace Paradigm.Desktop.WPF.Mvvm.Services;

public interface INavigationService
{
    /// <summary>
    /// Shows the page of the given view model.
    /// </summary>
    void NavigateTo<TViewModel>();
}
