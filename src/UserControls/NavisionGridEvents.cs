using selsanex.NavObjectEditor.Threading;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.UserControls
{
    /// <summary>The objects were exported to a temporary file.</summary>
    public delegate void OnExportedTempfileHandler(NavisionGrid sender, string fileName);

    /// <summary>The TFS version of the objects was exported to a temporary file to view.</summary>
    public delegate void OnExportedTempfileTfsViewHandler(NavisionGrid sender, string fileName);

    /// <summary>The TFS and local versions of the objects were exported to compare them.</summary>
    public delegate void OnExportedTempfileTfsCompareHandler(NavisionGrid sender, string tfsFileName, string localFileName);

    public delegate void OnReloadedHandler(NavisionGrid sender);

    /// <summary>Table data was exported to a file.</summary>
    public delegate void OnDataExportedHandler(NavisionGrid sender, string fileName);

    /// <summary>A grid function started (true) or stopped (false) on the function worker.</summary>
    public delegate void OnFunctionWorkerStartStopHandler(NavisionGrid sender, NavisionGridFunctions function, bool started);

    public delegate void OnNavObjectChooserChangedHandler(NavisionGrid sender, NavObjectType navObjectType, NavObjectType oldNavObjectType);

    public delegate void OnNavisionGridConnected(NavisionGrid sender);

    /// <summary>The grid's connected info (file or database and company) changed.</summary>
    public delegate void OnNavisionGridInfoChangedEventHandler(NavisionGrid sender, string connectedInfo);
}
