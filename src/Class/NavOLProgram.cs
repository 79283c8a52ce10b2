namespace selsanex.NavObjectEditor.Class
{
    /// <summary>
    /// The programs that can run this code; NavObjectEditor, this program, is 0 and the default.
    /// </summary>
    public enum NavOLProgram
    {
        NavObjectEditor,
        CustomerOnlinePortal
    }
}
