using System.IO;
using selsanex.NavObjectEditorLibrary.ObjectDesignerClasses;
using selsanex.NavObjectEditorLibrary.TFS;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>What the TFS history keeps of a NAV object.</summary>
    public partial class NavObject
    {
        /// <summary>The changeset of the version the object has, with the fields it changed.</summary>
        public ChangesetInfo HeadChangeset { get; set; }

        /// <summary>The object's text line by line, as one section named after the object.</summary>
        public Section MainSection
        {
            get
            {
                var section = new Section(Id);
                section.Rows.AddRange(Lines);
                return section;
            }
        }

        /// <summary>The name of the object's file: its type's first three letters and its number, e.g. "tab18.txt".</summary>
        public string FileName
        {
            get { return Type.ToString().Substring(0, 3).ToLowerInvariant() + ObjectNo + ".txt"; }
        }

        /// <summary>The file the object is saved to.</summary>
        public string SavePath { get; set; }

        /// <summary>Writes the object's text to the file.</summary>
        public void ExportToFile(string path)
        {
            File.WriteAllText(path, ObjectText);
        }
    }
}
