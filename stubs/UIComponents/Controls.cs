// Stand-in for the vendor's UI controls, which are not available here: a plain window and a plain
// busy indicator, enough for the launcher's windows to build and open.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]

namespace Syncfusion.Windows.Tools.Controls
{
    public class ChromelessWindow : Window
    {
    }

    public class BusyIndicator : Control
    {
        public bool IsBusy { get; set; }
    }
}
