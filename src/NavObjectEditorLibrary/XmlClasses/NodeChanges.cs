namespace selsanex.NavObjectEditorLibrary.XmlClasses
{
    /// <summary>The nodes of a history item document that tell of its change; each is named after its member.</summary>
    public enum NodeChanges
    {
        ChangesetNode
    }
}
