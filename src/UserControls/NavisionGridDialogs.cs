namespace selsanex.NavObjectEditor.UserControls
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using selsanex.NavObjectEditor.Class;
    using selsanex.NavObjectEditor.Windows;
    using selsanex.NavObjectEditorLibrary.NavObjectClasses;

    /// <summary>The grid's functions that work with the other grids of the main window, and search and replace.</summary>
    public partial class NavisionGrid
    {
        /// <summary>The grids of the main window.</summary>
        private static List<NavisionGrid> NavisionGrids
        {
            get { return ((MainWindow)Application.Current.MainWindow).NavisionGrids; }
        }

        /// <summary>Asks for grids in the chooser of that mode; the chosen grids, or null when it is cancelled.</summary>
        private List<NavisionGrid> ChooseGrids(NavisionGridChooserMode mode)
        {
            var chooser = new NavisionGridChooser(mode, 0) { Owner = Window.GetWindow(this) };
            return chooser.ShowDialog() == true ? chooser.SelectionRows.Select(row => NavisionGrids[row.SelectedIndex]).ToList() : null;
        }

        /// <summary>Copies the selected objects into the grid chosen.</summary>
        private void CopyToGrid()
        {
            var grids = ChooseGrids(NavisionGridChooserMode.Copy);
            if (grids != null)
                grids[0].CopyNavObjects(GetSelectedNavObjects());
        }

        /// <summary>Compares the selection of the first grid chosen with the objects of the second.</summary>
        private void CompareWithGrid()
        {
            var grids = ChooseGrids(NavisionGridChooserMode.Compare);
            if (grids != null && !grids[1].CompareSelected(grids[0].GetSelectedNavObjects()))
                NavWindowMessages.ShowOk("Nothing to compare", "The second grid holds none of the objects selected in the first.", NavisionGridName);
        }

        /// <summary>
        /// Shows where the current object's functions and fields are used, against the object of
        /// the same type and number in the grid chosen.
        /// </summary>
        private void ShowWhereUsed()
        {
            NavObject navObject = null;
            GetSelectedNavObjects(ref navObject);
            var grids = navObject == null ? null : ChooseGrids(NavisionGridChooserMode.Single);
            if (grids == null)
                return;
            var originalObject = grids[0].NavObjectCollection.FindObject(navObject);
            if (originalObject == null)
                NavWindowMessages.ShowOk("Object not found", grids[0].NavisionGridName + " holds no " + navObject.Id + ".", NavisionGridName);
            else
                new WhereUsedDialog(grids[0], originalObject, navObject, navObject.Functions, navObject.Fields) { Owner = Window.GetWindow(this) }.ShowDialog();
        }

        /// <summary>
        /// Marks the objects the search expression matches; in replace mode it also sets the
        /// replace pairs on them and marks them Modified.
        /// </summary>
        private void SearchObjects(bool replace)
        {
            var dialog = new SearchDialog(replace) { Owner = Window.GetWindow(this) };
            if (dialog.ShowDialog() != true)
                return;
            foreach (var navObject in navObjects.Where(dialog.SearchExpression.Matches))
            {
                navObject.Marked = true;
                if (replace && dialog.ReplaceExpression != "")
                {
                    dialog.SearchExpression.Replace(navObject, dialog.ReplaceExpression);
                    navObject.Modified = true;
                }
            }
            navisionGrid.Items.Refresh();
        }
    }
}
