using System.Collections.Generic;
using System.Windows;

namespace selsanex.NavObjectEditorLibrary.ObjectDesignerClasses
{
    /// <summary>
    /// One section of an object's text (FIELDS, KEYS, CODE, ...): its name and its rows. The editor
    /// sizes its row list by Count.
    /// </summary>
    public class Section : DependencyObject
    {
        public string Name { get; set; }

        public List<string> Rows { get; private set; }

        public int Count
        {
            get { return Rows.Count; }
        }

        public Section(string name)
        {
            Name = name;
            Rows = new List<string>();
        }
    }
}
