using System.Diagnostics;
using System.IO;
using selsanex.NavObjectEditor.Properties;
using selsanex.NavObjectEditorLibrary.XmlClasses;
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
            CompareText(NavXmlDocumentReader.GetObjectText(oldVersionText), NavXmlDocumentReader.GetObjectText(newVersionText), filePath);
        }

        /// <summary>Opens two object texts in the external comparer, written as in CompareVersion.</summary>
        public static void CompareText(string oldObjectText, string newObjectText, string filePath)
        {
            var oldFile = Path.Combine(Path.GetTempPath(), "old_" + Path.GetFileName(filePath));
            var newFile = Path.Combine(Path.GetTempPath(), "new_" + Path.GetFileName(filePath));
            File.WriteAllText(oldFile, oldObjectText);
            File.WriteAllText(newFile, newObjectText);
            StartExternal(Settings.Default.externalComparer, Settings.Default.externalComparerParameter, oldFile, newFile);
        }

        /// <summary>Starts an external program with its parameters, %1, %2, ... replaced by the files.</summary>
        public static void StartExternal(string program, string parameter, params string[] files)
        {
            for (int i = 0; i < files.Length; i++)
                parameter = parameter.Replace("%" + (i + 1), "\"" + files[i] + "\"");
            Process.Start(program, parameter);
        }
    }
}
