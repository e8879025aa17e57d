/*
 * Wizard page code-behind that only loads its markup and sets no data context itself.
 */
namespace Gatekeeper.Views.Wizard;

using System.Windows.Controls;

public partial class NewDevelopmentPage : Page
{
    public NewDevelopmentPage()
    {
        InitializeComponent();
    }
}
