/*
 * Keeps the editor's user-scoped settings through ApplicationSettingsBase, reached by one shared
 * synchronized instance, with NavEditorScaleFactor read and written by its key.
 */
using System.Configuration;

namespace selsanex.NavObjectEditorLibrary.ObjectDesignerClasses
{
    /// <summary>User settings of the object editor.</summary>
    public sealed class ApplicationSettings : ApplicationSettingsBase
    {
        private static readonly ApplicationSettings defaultInstance = (ApplicationSettings)Synchronized(new ApplicationSettings());

        public static ApplicationSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>Scale of the editor in percent.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int NavEditorScaleFactor
        {
            // The key must match the property name, since the settings base finds the setting and
            // its default of 100 by that name.
            get { return (int)this["NavEditorScaleFactor"]; }
            set { this["NavEditorScaleFactor"] = value; }
        }
    }
}
