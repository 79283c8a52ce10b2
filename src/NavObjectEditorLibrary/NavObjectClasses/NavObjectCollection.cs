using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>The objects a grid shows.</summary>
    public class NavObjectCollection : ObservableCollection<NavObject>
    {
        /// <summary>
        /// Puts the objects of an object text into the collection: one of the same type and number
        /// is replaced, any other is added; with setModified each is marked Modified. False when
        /// the text holds no object.
        /// </summary>
        public bool SetObjectText(string objectText, bool setModified)
        {
            var newObjects = NavObject.ReadObjects(new StringReader(objectText)).ToList();
            foreach (var navObject in newObjects)
            {
                if (setModified)
                    navObject.Modified = true;
                var index = IndexOf(FindObject(navObject));
                if (index < 0)
                    Add(navObject);
                else
                    this[index] = navObject;
            }
            return newObjects.Count > 0;
        }

        /// <summary>The collection's object of the same type and number; null when it holds none.</summary>
        public NavObject FindObject(NavObject navObject)
        {
            return this.FirstOrDefault(o => o.Type == navObject.Type && o.ObjectNo == navObject.ObjectNo);
        }

        /// <summary>
        /// The lines between the start and the end marker in each object, each object's block
        /// headed by its type, number and name; empty when no object holds a marked block.
        /// </summary>
        public static string GetDocumentation(IEnumerable<NavObject> navObjects, string startMarker, string endMarker)
        {
            var text = new StringBuilder();
            foreach (var navObject in navObjects)
            {
                var lines = new List<string>();
                var inside = false;
                foreach (var line in (navObject.ObjectText ?? "").Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None))
                {
                    if (inside && line.Contains(endMarker))
                        inside = false;
                    else if (inside)
                        lines.Add(line);
                    else
                        inside = line.Contains(startMarker);
                }
                if (lines.Count == 0)
                    continue;
                text.AppendLine(navObject.Id + " " + navObject.ObjectName);
                lines.ForEach(line => text.AppendLine(line));
            }
            return text.ToString();
        }
    }
}
