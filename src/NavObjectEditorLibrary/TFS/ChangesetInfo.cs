using System.Collections.Generic;

namespace selsanex.NavObjectEditorLibrary.TFS
{
    /// <summary>A changeset as the history sees it: its number and the fields of the object it changed.</summary>
    public class ChangesetInfo
    {
        public int ChangesetID { get; set; }

        /// <summary>Numbers of the fields the changeset added, changed or deleted.</summary>
        public List<int> ChangedFields { get; set; } = new List<int>();
    }
}
