/*
 * Wizard page code-behind whose bindings come from a view model resolved through App.Services.
 */
namespace Gatekeeper.Views.Wizard;

using Gatekeeper.ViewModels.Wizard;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Controls;

public partial class NewBuildingPage : Page
{
    public NewBuildingPage()
    {
        InitializeComponent();
        // Resolution throws rather than returning null if the type is missing.
        DataContext = App.Services.GetRequiredService<NewBuildingViewModel>();
    }
}
