using System.Collections.Generic;

namespace selsanex.NavObjectEditorLibrary.TFS
{
    /// <summary>
    /// The changesets a comparison of two versions covers: the ids of the older and the newer
    /// version, and the changesets whose changes count (an empty list lets every changeset count).
    /// </summary>
    public class ChangesetFilterList
    {
        public int OldChangesetID { get; set; }

        public int NewChangesetID { get; set; }

        public List<ChangesetInfo> ChangesetInfoList { get; private set; } = new List<ChangesetInfo>();
    }
}
