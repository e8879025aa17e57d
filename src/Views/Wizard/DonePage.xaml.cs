/*
 * Page with no view model; its code only loads its XAML.
 */
namespace Gatekeeper.Views.Wizard;

using System.Windows.Controls;

public partial class DonePage : Page
{
    public DonePage()
    {
        InitializeComponent();
    }
}
