namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// One operand of a search expression, as text, e.g. "Name=Sales".
    /// </summary>
    public class Query
    {
        public string QueryText { get; set; }
    }
}
