/*
 * Window that creates and binds its own CdtProjectRenamerViewModel, a new one for each window.
 */
using Gatekeeper.ViewModels;
using System.Windows;

namespace Gatekeeper.Views;

public partial class CdtProjectRenamer : Window
{
    public CdtProjectRenamer()
    {
        InitializeComponent();
        DataContext = new CdtProjectRenamerViewModel();
    }
}
