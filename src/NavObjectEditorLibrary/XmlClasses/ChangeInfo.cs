namespace selsanex.NavObjectEditorLibrary.XmlClasses
{
    /// <summary>What a change node of a history item document holds.</summary>
    public class ChangeInfo
    {
        public int ID { get; set; }
    }
}
