using System.Collections.Generic;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.NavObjectEditorLibrary.TFS;
using selsanex.NavObjectEditorLibrary.XmlClasses;

namespace selsanex.NavObjectListEditorLibrary
{
    /// <summary>Brings a NAV object from an older to a newer version of its history.</summary>
    public class NavObjectProcessor
    {
        private readonly NavObject navObject;

        public NavObjectProcessor(NavObject navObject)
        {
            this.navObject = navObject;
        }

        /// <summary>
        /// Numbers of the fields of the older version that the newer one no longer has; none when
        /// the filter does not list the newer version's changeset.
        /// </summary>
        public List<int> ProcessDeletedFields(NavXmlDocumentReader oldDocument, NavXmlDocumentReader newDocument, ChangesetFilterList changesList)
        {
            var newFields = getFieldNumbers(newDocument);
            var deletedFieldIDs = new List<int>();
            if (isListed(newDocument, changesList))
                deletedFieldIDs = getFieldNumbers(oldDocument).FindAll(fieldNo => !newFields.Contains(fieldNo));
            return deletedFieldIDs;
        }

        /// <summary>
        /// Gives the NAV object the text of the newer version and marks in its head changeset the
        /// deleted fields and the fields the newer version added or changed (name or data type),
        /// when the filter lists the newer version's changeset.
        /// </summary>
        public void ProcessNavFields(NavXmlDocumentReader oldDocument, NavXmlDocumentReader newDocument, ChangesetFilterList changesList, List<int> deletedFieldIDs)
        {
            var oldObject = oldDocument.ReadNavObject();
            var newObject = newDocument.ReadNavObject();
            if (newObject != null)
            {
                navObject.Type = newObject.Type;
                navObject.ObjectNo = newObject.ObjectNo;
                navObject.ObjectName = newObject.ObjectName;
                navObject.Date = newObject.Date;
                navObject.Time = newObject.Time;
                navObject.Modified = newObject.Modified;
                navObject.VersionList = newObject.VersionList;
                navObject.ObjectText = newObject.ObjectText;
            }
            if (!isListed(newDocument, changesList))
                return;
            var changedFields = new List<int>(deletedFieldIDs);
            if (newObject != null)
                foreach (var field in newObject.Fields)
                    if (oldObject == null || !oldObject.Fields.Exists(oldField => oldField.FieldNo == field.FieldNo && oldField.Name == field.Name && oldField.DataType == field.DataType))
                        changedFields.Add(field.FieldNo);
            navObject.HeadChangeset.ChangedFields = changedFields;
        }

        private static List<int> getFieldNumbers(NavXmlDocumentReader document)
        {
            var navObject = document.ReadNavObject();
            return navObject == null ? new List<int>() : navObject.Fields.ConvertAll(field => field.FieldNo);
        }

        /// <summary>True when the filter lists no changesets or the changeset of the document.</summary>
        private static bool isListed(NavXmlDocumentReader document, ChangesetFilterList changesList)
        {
            var changesetID = document.GetChangeInfo(NodeChanges.ChangesetNode).ID;
            return changesList.ChangesetInfoList.Count == 0 || changesList.ChangesetInfoList.Exists(info => info.ChangesetID == changesetID);
        }
    }
}
