namespace selsanex.NavObjectEditor.Class
{
    /// <summary>
    /// Where a grid loads its objects from. None is 0, the mode of a grid that is not connected.
    /// </summary>
    public enum NavisionGridLoadingMode
    {
        None,
        LoadObjectsFromFile,
        LoadObjectsFromClient
    }
}
