namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>Type and number of an object, all a clipboard entry needs to find it again.</summary>
    public class SimpleNavObject
    {
        public NavObjectType Type { get; set; }

        public int ObjectNo { get; set; }
    }
}
