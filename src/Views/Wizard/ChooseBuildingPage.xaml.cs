namespace Gatekeeper.Views.Wizard;

using System.Windows.Controls;

public partial class ChooseBuildingPage : Page
{
    public ChooseBuildingPage()
    {
        // Loads the XAML layout; named controls stay null until this call returns.
        InitializeComponent();
    }
}
