namespace Gatekeeper.Views.Wizard;

using System.Windows.Controls;

/// <summary>
/// The layout the import pages share; it shows the page's ImportViewModel.
/// </summary>
public partial class ImportView : UserControl
{
    public ImportView()
    {
        InitializeComponent();
    }
}
