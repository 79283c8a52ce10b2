using System.IO;
using selsanex.NavObjectEditor.Properties;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    public static class FileConverter
    {
        /// <summary>The full path of a file; a relative path is taken in the files folder of the settings.</summary>
        public static string GetFullPath(string filePath)
        {
            return Path.GetFullPath(Path.Combine(Settings.Default.filesFolderPath, filePath));
        }
    }
}
