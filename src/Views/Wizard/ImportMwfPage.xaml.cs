/*
 * Wizard page code-behind that loads its markup and binds it to an injected view model.
 */
namespace Gatekeeper.Views.Wizard;

using Gatekeeper.ViewModels.Wizard;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Controls;

public partial class ImportMwfPage : Page
{
    public ImportMwfPage()
    {
        InitializeComponent();
        // GetRequiredService throws if this view model type is not registered.
        DataContext = App.Services.GetRequiredService<ImportMwfViewModel>();
    }
}
