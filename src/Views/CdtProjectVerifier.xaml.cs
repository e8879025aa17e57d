using Gatekeeper.ViewModels;
using System.Windows;

namespace Gatekeeper.Views;

/// <summary>
/// Shows a CDT project's files for the user to accept (true) or cancel (false).
/// </summary>
public partial class CdtProjectVerifier : Window
{
    public CdtProjectVerifierViewModel ViewModel { get; } = new();

    public CdtProjectVerifier()
    {
        InitializeComponent();
        DataContext = ViewModel;
    }

    private void Accept_Click(object sender, RoutedEventArgs e) => DialogResult = true;
}
