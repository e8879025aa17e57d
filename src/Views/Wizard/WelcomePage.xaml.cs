/*
 * Page with no view model; its code only loads its XAML.
 */
namespace Gatekeeper.Views.Wizard;

using System.Windows.Controls;

public partial class WelcomePage : Page
{
    public WelcomePage()
    {
        InitializeComponent();
    }
}
