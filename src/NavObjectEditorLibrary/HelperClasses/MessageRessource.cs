namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>Texts of the messages the windows show.</summary>
    public static class MessageRessource
    {
        public const string BranchCreationNotPossible = "The branch can not be created: enter a branch name and a comment.";

        /// <summary>Followed by the path of the file.</summary>
        public const string FileIsNotExisting = "The file does not exist: ";

        public const string FileNotFoundTitle = "File not found";
    }
}
