using System.IO;
using System.Linq;
using System.Xml.Linq;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.TFSConnector;

namespace selsanex.NavObjectEditorLibrary.XmlClasses
{
    /// <summary>
    /// Reads a history item document, as TfsConnector.GetHistoryItem writes it: a HistoryItem
    /// element with a ChangesetNode (attribute ID) and the ObjectText of one NAV object.
    /// </summary>
    public class NavXmlDocumentReader
    {
        private readonly XDocument document;

        private readonly bool isNewObject;

        private NavObject navObject;

        public NavXmlDocumentReader(TemporaryFile file) : this(file, false, null)
        {
        }

        /// <summary>For a new object the document is the side before it existed, so it gives no object.</summary>
        public NavXmlDocumentReader(TemporaryFile file, bool isNewObject, TfsConnector tfsConnector)
        {
            document = XDocument.Parse(file.ReadAllText());
            this.isNewObject = isNewObject;
        }

        /// <summary>The object text of a history item document; empty when the item did not exist.</summary>
        public static string GetObjectText(string historyItem)
        {
            return (string)XDocument.Parse(historyItem).Root.Element("ObjectText");
        }

        public ChangeInfo GetChangeInfo(NodeChanges node)
        {
            return new ChangeInfo { ID = (int)document.Root.Element(node.ToString()).Attribute("ID") };
        }

        /// <summary>The NAV object of the document, read on first use; null when it holds none.</summary>
        public NavObject ReadNavObject()
        {
            if (isNewObject)
                return null;
            if (navObject == null)
                navObject = NavObject.ReadObjects(new StringReader((string)document.Root.Element("ObjectText"))).FirstOrDefault();
            return navObject;
        }
    }
}
