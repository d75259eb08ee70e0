using System.Windows;
using System.Windows.Controls;

namespace SimpleFileAnnotator2
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        /// <summary>
        /// Builds the about window's controls from AboutWindow.xaml; the OK button's Click is wired
        /// there to btnOk_Click, and the texts are bound to the language chosen at start.
        /// </summary>
        public AboutWindow()
        {
            InitializeComponent();
            DataContext = ((App)Application.Current).CurrentLanguageUnit;
        }

        /// <summary>
        /// Closing is the only action of the OK button, so the window keeps no state that would
        /// need saving.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
