using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using selsanex.NavObjectEditor.Properties;
using selsanex.TFSConnector;

namespace selsanex.NavObjectListEditorLibrary
{
    public static class NavEditor
    {
        /// <summary>The server path of a file in the project of the connector's NAV client.</summary>
        public static string GetProjectPath(TfsConnector tfsConnector, string filePath)
        {
            return tfsConnector.ProjectPath + "/" + Path.GetFileName(filePath);
        }

        /// <summary>
        /// Writes the object text of both history items (as TfsConnector.GetHistoryItem gives them)
        /// next to each other in the temporary folder, named after the file, and opens them in the
        /// external comparer of the settings (%1 the older, %2 the newer).
        /// </summary>
        public static void CompareVersion(string oldVersionText, string newVersionText, string filePath)
        {
            var oldFile = Path.Combine(Path.GetTempPath(), "old_" + Path.GetFileName(filePath));
            var newFile = Path.Combine(Path.GetTempPath(), "new_" + Path.GetFileName(filePath));
            File.WriteAllText(oldFile, (string)XDocument.Parse(oldVersionText).Root.Element("ObjectText"));
            File.WriteAllText(newFile, (string)XDocument.Parse(newVersionText).Root.Element("ObjectText"));
            Process.Start(Settings.Default.externalComparer, Settings.Default.externalComparerParameter.Replace("%1", "\"" + oldFile + "\"").Replace("%2", "\"" + newFile + "\""));
        }
    }
}
