namespace selsanex.NavObjectEditor.UserControls
{
    using System.Collections.Generic;

    using selsanex.NavObjectEditorLibrary.NavObjectClasses;
    using selsanex.NavObjectEditorLibrary.ObjectDesignerClasses;

    public partial class NavisionGrid
    {
        /// <summary>
        /// Numbers of the fields that the shown version of an object changed; the history dialog
        /// fills it.
        /// </summary>
        public List<int> ChangedFields { get; set; } = new List<int>();

        /// <summary>The type a header line of object text names; All for any other line.</summary>
        public NavObjectType CheckNavObjectTypeSimple(string line)
        {
            return NavObject.GetObjectType(line);
        }

        /// <summary>Shows the rows of one section of an object, e.g. the version picked in the history.</summary>
        public void UpdateDataSource(Section section)
        {
            navisionGrid.DataSource = section.Rows;
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
