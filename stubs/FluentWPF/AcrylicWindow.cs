// Stand-in for the FluentWPF package, which is not served: AcrylicWindow is a plain Window,
// without the acrylic effect.
namespace SourceChord.FluentWPF;

public class AcrylicWindow : System.Windows.Window
{
}
