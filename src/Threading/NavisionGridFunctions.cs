/*
 * Operations a grid can be asked to run, grouped by blank lines: None, then client, search and
 * export tasks, then reload, edit, compile, marking and TFS tasks, then loads for grids one to
 * four, then a table read, with Other last.
 */
namespace selsanex.NavObjectEditor.Threading
{
    public enum NavisionGridFunctions
    {
        /// <summary>
        /// None is 0, so a field of this type that is never set reads as no function.
        /// </summary>
        None,

        ActivateClient,
        FindAndMarkUnusedObjects,
        FindAndMarkAllReferencesToSelected,
        ExportSelectedToTempFile,
        ExportSelectedTfsToTempFile,

        ReloadSelected,
        ReloadSelectedFromClient,
        ReloadSelectedNotChanged,
        ReloadMarked,
        SelectObjects,
        Search,
        StartTextLoader,
        Replace,
        Update,
        SetNavObjectType,
        WhereUsed,
        MarkNavObjectsFromClient,
        SaveChanges,
        CompileSelected,
        SaveRollback,
        FindAndMarkTableRelationError,
        FindAndMarkLookupFormIDError,
        FindAndMarkDrillDownFormIDError,
        FindAndMarkRunObjectError,
        MarkObjects,
        TfsUpdate,
        TfsGetLatest,
        TfsUploadToClient,
        TfsHistory,
        TfsBranching,
        TfsAdd,
        /// <summary>
        /// Most TFS actions come in pairs: a plain value and a FromClient value.
        /// </summary>
        TfsAddFromClient,
        TfsRemove,
        TfsRemoveFromClient,
        TfsCheckin,
        TfsCheckinFromClient,
        TfsCheckOut,
        TfsCheckOutFromClient,
        TfsUndo,
        TfsUndoFromClient,
        TfsLabels,
        TfsConnect,
        TfsDisconnect,
        TfsGetChangeset,

        /// <summary>
        /// One load value per numbered grid; a fifth grid would need its own member here.
        /// </summary>
        LoadNavisionGrid1FromClient,
        LoadNavisionGrid2FromClient,
        LoadNavisionGrid3FromClient,
        LoadNavisionGrid4FromClient,

        GetRecordDataFromTable,

        Other
    }
}
