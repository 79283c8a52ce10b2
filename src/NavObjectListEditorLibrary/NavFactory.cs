using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.NavObjectEditorLibrary.TFS;
using selsanex.NavObjectEditorLibrary.XmlClasses;
using selsanex.TFSConnector;

namespace selsanex.NavObjectListEditorLibrary
{
    public static class NavFactory
    {
        /// <summary>
        /// The NAV object of a history item file, headed by the file's changeset. A new object
        /// starts empty, since the file is the side before it existed.
        /// </summary>
        public static NavObject CreateObject(TemporaryFile file, bool isNewObject, TfsConnector tfsConnector)
        {
            var document = new NavXmlDocumentReader(file, isNewObject, tfsConnector);
            var navObject = document.ReadNavObject() ?? new NavObject();
            navObject.HeadChangeset = new ChangesetInfo { ChangesetID = document.GetChangeInfo(NodeChanges.ChangesetNode).ID };
            return navObject;
        }
    }
}
