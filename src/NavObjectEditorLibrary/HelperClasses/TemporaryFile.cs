namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>A file in the temporary folder that is deleted when disposed.</summary>
    public class TemporaryFile
    {
    }
}
