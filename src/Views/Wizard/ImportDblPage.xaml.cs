/*
 * Binds to an ImportDblViewModel from the container. It is registered as transient, so each page
 * instance starts with an empty message list.
 */
namespace Gatekeeper.Views.Wizard;

using Gatekeeper.ViewModels.Wizard;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Controls;

public partial class ImportDblPage : Page
{
    public ImportDblPage()
    {
        InitializeComponent();
        DataContext = App.Services.GetRequiredService<ImportDblViewModel>();
    }
}
