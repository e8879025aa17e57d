/*
 * Wizard page code-behind that binds to a view model taken from the app's service container.
 */
namespace Gatekeeper.Views.Wizard;

using Gatekeeper.ViewModels.Wizard;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Controls;

public partial class ChooseBuildingPage : Page
{
    public ChooseBuildingPage()
    {
        InitializeComponent();
        // The view model is held in a local so the Loaded handler refreshes this same instance.
        var viewModel = App.Services.GetRequiredService<ChooseBuildingViewModel>();
        DataContext = viewModel;
        // The list loads each time the page opens.
        Loaded += (_, _) => viewModel.RefreshCommand.Execute(null);
    }
}
