/*
 * Results a background job can report, from None (0, the default) and Cancel through message,
 * upload, compile, save, marking, export, reload and source-control outcomes, ending with Timeout
 * and DataExported.
 */
using selsanex.NavObjectEditor.Class;

namespace selsanex.NavObjectEditor.Threading
{
    public enum BackgroundWorkerResult
    {
        None,
        Cancel,
        ShowMessage,
        ShowInfoMessage,
        Uploaded,
        UploadFailed,
        Compiled,
        CompileFailed,
        Saved,
        Updated,
        SelectNavObjectType,
        MarkNavObjectsFromClient,
        /// <summary>
        /// The three marking values are kept apart, so a receiver can tell the plain, no-clear and
        /// global variants apart.
        /// </summary>
        MarkList,
        MarkListNoClear,
        MarkListGlobal,
        OnExportEvent,
        /// <summary>
        /// Export has one general value and one for each TFS export kind.
        /// </summary>
        OnExportTfsViewEvent,
        OnExportTfsCompareEvent,
        TfsAdd,
        TfsRemove,
        TfsUndo,
        TfsCheckIn,
        TfsCheckOut,
        TfsGetLatest,
        TfsGetChangeSet,
        TfsUploadClient,
        TfsHistory,
        TfsLabel,
        TfsBranching,
        TfsConnected,
        TfsDisconnected,
        TfsUpdated,
        ReloadedSelected,
        ReloadedMarkedGlobal,
        ObjectsSelected,
        WhereUsed,
        CheckOutNewerObjects,
        CheckInNotCompiled,
        MarkChanged,
        Timeout,
        DataExported
    }
}
