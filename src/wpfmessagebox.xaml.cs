/*
 * Message dialog without standard window chrome. Both buttons hide it and record in a static flag
 * whether OK was pressed, for the caller to read afterwards. Pressing the mouse in the top 30
 * pixels drags the window.
 */
using System.Windows;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;

namespace Launcher
{
    /// <summary>
    /// Interaction logic for WPFMessageBox.xaml
    /// </summary>
    public partial class WPFMessageBox : ChromelessWindow
    {
        public WPFMessageBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Static, so it holds the choice from the most recent click of any instance.
        /// </summary>
        public static bool okButtonClicked;

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
            okButtonClicked = true;
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Hide();
            okButtonClicked = false;
        }
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Point point = Mouse.GetPosition(sender as Window);
            // Only the top 30 pixels act as a title bar; a press lower down does nothing.
            if ((int)point.Y <= 30)
            {
                DragMove();
            }

        }
    }
}
