// Stand-in for the ModernWpfUI package, which is not served: its Frame is a plain WPF Frame under
// the package's XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.modernwpf.com/2019", "ModernWpf.Controls")]

namespace ModernWpf.Controls;

public class Frame : System.Windows.Controls.Frame
{
}
