/*
 * Binds the page to the container's single FileUploadViewModel, so every visit shows the same
 * queue, including paths that arrived earlier.
 */
namespace Gatekeeper.Views.Wizard;

using Gatekeeper.ViewModels.Wizard;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Controls;

public partial class FileUploadPage : Page
{
    public FileUploadPage()
    {
        InitializeComponent();
        DataContext = App.Services.GetRequiredService<FileUploadViewModel>();
    }
}
