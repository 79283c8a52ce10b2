namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// The object types of the object designer, numbered as NAV numbers them. All stands for every
    /// type at once, and for a line that names no type.
    /// </summary>
    public enum NavObjectType
    {
        All = 0,
        Table = 1,
        Form = 2,
        Report = 3,
        Dataport = 4,
        Codeunit = 5,
        Xmlport = 6,
        MenuSuite = 7,
        Page = 8,
        Query = 9
    }
}
