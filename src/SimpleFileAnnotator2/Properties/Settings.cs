using System.Configuration;

namespace SimpleFileAnnotator2.Properties
{
    /// <summary>
    /// The user's settings, kept between runs; each default applies until Save stores a change.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// "auto" follows the system's culture; any other value gives English.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("auto")]
        public string Language
        {
            get { return (string)this["Language"]; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("13")]
        public double NotesFontSize
        {
            get { return (double)this["NotesFontSize"]; }
            set { this["NotesFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastFolder
        {
            get { return (string)this["LastFolder"]; }
            set { this["LastFolder"] = value; }
        }

        /// <summary>
        /// Pasted raw into the saved index's XML, so it holds no angle bracket or ampersand.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue(
            "body { font-family: Segoe UI, Arial, sans-serif; font-size: 10pt; } "
            + "#bodycontainer { margin: 10px; } "
            + ".tab { border-collapse: collapse; width: 100%; } "
            + ".tabheader { background-color: #dddddd; } "
            + ".tabheadername, .tabheadernotes { text-align: left; padding: 4px; } "
            + ".tabheadername { width: 30%; } "
            + ".tabcell, .tabcellnotes { border: 1px solid #cccccc; padding: 4px; vertical-align: top; } "
            + ".tabcelldiv { font-weight: bold; } "
            + ".tabcellnotesdiv { white-space: normal; }")]
        public string CssSheet
        {
            get { return (string)this["CssSheet"]; }
        }
    }
}
