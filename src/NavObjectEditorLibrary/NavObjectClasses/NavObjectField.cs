namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// One field of a table, as its line in the FIELDS section gives it: "{ 1 ; ;No. ;Code20 }".
    /// </summary>
    public class NavObjectField
    {
        public int FieldNo { get; set; }

        public string Name { get; set; }

        public string DataType { get; set; }

        /// <summary>Object and field number, e.g. "Table 18.1".</summary>
        public string Id { get; set; }
    }
}
