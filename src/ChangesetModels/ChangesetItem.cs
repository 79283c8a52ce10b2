using Microsoft.TeamFoundation.VersionControl.Client;

namespace ChangesetModels
{
    /// <summary>Entry of the changeset list in the history dialog.</summary>
    internal class ChangesetItem
    {
        /// <summary>The changeset.</summary>
        private Changeset _changeset;

        /// <summary>The creating date.</summary>
        private string _creatingDate;

        /// <summary>The changeset id.</summary>
        private string _changesetID;

        /// <summary>The committer.</summary>
        private string _committer;

        /// <summary>The comment.</summary>
        private string _comment;

        /// <summary>The change type.</summary>
        private string _changeType;

        /// <summary>The changeset.</summary>
        public Changeset Changeset
        {
            get { return _changeset; }
            private set { _changeset = value; }
        }

        /// <summary>The creating date.</summary>
        public string CreatingDate
        {
            get { return _creatingDate; }
            private set { _creatingDate = value; }
        }

        /// <summary>The changeset id.</summary>
        public string ChangesetID
        {
            get { return _changesetID; }
            private set { _changesetID = value; }
        }

        /// <summary>The committer.</summary>
        public string Committer
        {
            get { return _committer; }
            private set { _committer = value; }
        }

        /// <summary>The comment.</summary>
        public string Comment
        {
            get { return _comment; }
            private set { _comment = value; }
        }

        /// <summary>The change type.</summary>
        public string ChangeType
        {
            get { return _changeType; }
            private set { _changeType = value; }
        }

        /// <summary>Initializes a new instance of the <see cref="ChangesetItem" /> class.</summary>
        internal ChangesetItem(Changeset changeset)
        {
            // Kept so the dialog can read the id and changes of the chosen entry; the other
            // properties are display text fixed at construction.
            Changeset = changeset;
            // Formatted once with the culture current at construction.
            CreatingDate = changeset.CreationDate.ToString();
            ChangesetID = changeset.ChangesetId.ToString();
            Committer = changeset.Committer;
            Comment = changeset.Comment;
            // Only the first change is shown; a changeset with a null or empty change array gets
            // an empty string.
            ChangeType = changeset.Changes != null && changeset.Changes.Length > 0 ? changeset.Changes[0].ChangeType.ToString() : string.Empty;
        }
    }
}
