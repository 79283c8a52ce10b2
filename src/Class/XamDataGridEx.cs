using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System.Windows.Controls;
using System.Windows.Resources;
using selsanex.NavObjectEditor.Class;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.NavObjectEditorLibrary;


namespace selsanex.NavObjectEditor.Class
{
    public class XamDataGridEx : XamDataGrid
    {
        public delegate void OnDropHandler(System.Windows.Point p);
        public event OnDropHandler OnDrop;

        public void Dropped(NavObject navObject)
        {
        }

        /// <summary>
        /// When a cell is activated while keyboard focus is still in a ColumnChooser, focus returns
        /// to the grid. Otherwise, keystrokes would keep going to the chooser.
        /// </summary>
        protected override void OnCellActivated(CellActivatedEventArgs e)
        {
            base.OnCellActivated(e);
            if (Keyboard.FocusedElement is ColumnChooser)
                this.Focus();
        }

    }
}
