namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// A choice of a list, known by its system name, e.g. the logical operator "And" or "Or".
    /// </summary>
    public class StringPropertyValue
    {
        public string SystemName { get; set; }
    }
}
