namespace selsanex.NavObjectEditor.Class
{
    using selsanex.NavObjectEditor.UserControls;
    using selsanex.NavObjectEditorLibrary.NavObjectClasses;

    /// <summary>
    /// Functions the dialogs share on NAV objects and the grids that show them.
    /// </summary>
    public static class ClassFunctions
    {
        /// <summary>
        /// Which version of its object a function was taken from, e.g. "Function Post: version
        /// NAVW17.00 of 2014-01-01 12:00:00". isCurrentVersion is true when the function is from
        /// the object as it is now.
        /// </summary>
        public static string GetFunctionsVersionsText(NavObjectFunction navObjectFunction, bool isCurrentVersion)
        {
            return "Function " + navObjectFunction.Name + ": " + (isCurrentVersion ? "current version" : GetVersionText(navObjectFunction.OldObject));
        }

        /// <summary>
        /// Which version an object is, e.g. "T:18: version NAVW17.00 of 2014-01-01 12:00:00".
        /// </summary>
        public static string GetFunctionsVersionsText(NavObject navObject, bool isCurrentVersion)
        {
            return navObject.ObjectTypeAbbreviation + ":" + navObject.ObjectNo + ": " + (isCurrentVersion ? "current version" : GetVersionText(navObject));
        }

        /// <summary>
        /// Shows the object in the grid again: it takes the place of the grid's object with the
        /// same Id. With setModified the object is marked as modified first.
        /// </summary>
        public static void RefreshDetails(NavisionGrid navisionGrid, NavObject navObject, bool setModified = true)
        {
            if (setModified)
                navObject.Modified = true;

            var navObjects = navisionGrid.NavObjectCollection;
            for (var index = 0; index < navObjects.Count; index++)
            {
                if (navObjects[index].Id == navObject.Id)
                    navObjects[index] = navObject;
            }
        }

        private static string GetVersionText(NavObject navObject)
        {
            return "version " + navObject.VersionList + " of " + navObject.LastDate.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
