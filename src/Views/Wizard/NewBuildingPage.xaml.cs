namespace Gatekeeper.Views.Wizard;

using System.Windows.Controls;

public partial class NewBuildingPage : Page
{
    public NewBuildingPage()
    {
        // Loads the XAML layout; named controls stay null until this call returns.
        InitializeComponent();
    }
}
