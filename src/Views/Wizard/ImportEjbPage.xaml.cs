/*
 * Binds to an ImportEjbViewModel from the container. It is registered as transient, so each page
 * instance starts with an empty message list.
 */
namespace Gatekeeper.Views.Wizard;

using Gatekeeper.ViewModels.Wizard;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Controls;

public partial class ImportEjbPage : Page
{
    public ImportEjbPage()
    {
        InitializeComponent();
        DataContext = App.Services.GetRequiredService<ImportEjbViewModel>();
    }
}
