/*
 * Picks the UI language once at startup and exposes it as CurrentLanguageUnit, which AboutWindow
 * uses as its DataContext. The choice is Polish only when the setting is "auto" and the culture is
 * pl-PL, and English otherwise.
 */
using System.Windows.Resources;
using System.Globalization;

namespace SimpleFileAnnotator2
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Null until AppStartup assigns it, and nothing here replaces it afterwards.
        /// </summary>
        private LanguageUnit _currentLanguageUnit;

        public LanguageUnit CurrentLanguageUnit
        {
            get
            {
                return _currentLanguageUnit;
            }
        }

        private void AppStartup(object sender, System.Windows.StartupEventArgs args)
        {
            // Any setting value other than "auto", whatever it is, selects English.
            if(SimpleFileAnnotator2.Properties.Settings.Default.Language != "auto")
            {
                _currentLanguageUnit = new EnglishLanguageUnit();
            }
            else
            {
                if(CultureInfo.CurrentCulture.Name == "pl-PL")
                {
                    _currentLanguageUnit = new PolishLanguageUnit();
                }
                else
                {
                    _currentLanguageUnit = new EnglishLanguageUnit();
                }
            }
        }
    }
}
