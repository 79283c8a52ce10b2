namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// A field that can be searched or replaced: the name shown for it and the property name
    /// the query text is built from.
    /// </summary>
    public class SearchObject
    {
        public string DisplayName { get; set; }

        public string PropertyName { get; set; }
    }
}
