namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>What a temporary file holds.</summary>
    public enum FileType
    {
        OldHistoryItemFile,
        NewHistoryItemFile,
        Documentation,
        TfsVersion,
        LocalVersion
    }
}
