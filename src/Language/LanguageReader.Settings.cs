using selsanex.NavObjectEditor.Properties;

namespace selsanex.NavObjectEditor.Language
{
    public partial class LanguageReader
    {
        /// <summary>
        /// Name of the language chosen in the settings, e.g. "English"; "" when none is set.
        /// </summary>
        public static string GetSettingsLanguage()
        {
            return Settings.Default.Language ?? "";
        }
    }
}
