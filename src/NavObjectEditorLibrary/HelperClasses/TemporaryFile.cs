using System;
using System.IO;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// A file in the NavObjectEditor folder of the documents folder, holding a text; it is deleted
    /// when disposed unless DeleteOnDispose is turned off.
    /// </summary>
    public class TemporaryFile : IDisposable
    {
        private readonly string filePath;

        /// <summary>Writes the text to a new file named after its type.</summary>
        public TemporaryFile(FileType fileType, string text)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "NavObjectEditor");
            Directory.CreateDirectory(folder);
            filePath = Path.Combine(folder, fileType + "_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(filePath, text);
            DeleteOnDispose = true;
        }

        public bool DeleteOnDispose { get; set; }

        /// <summary>The path of the file.</summary>
        public string FilePath
        {
            get { return filePath; }
        }

        /// <summary>The changeset the text comes from; 0 until it is set.</summary>
        public int ChangesetID { get; set; }

        public string ReadAllText()
        {
            return File.ReadAllText(filePath);
        }

        public void Dispose()
        {
            if (DeleteOnDispose)
                File.Delete(filePath);
        }
    }
}
