using System.Collections.Generic;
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

        /// <summary>The objects of the drop in progress, gathered by Dropped(NavObject).</summary>
        public List<NavObject> DroppedNavObjects { get; } = new List<NavObject>();

        /// <summary>Gathers one object dropped on the grid; Dropped(Point) ends the drop.</summary>
        public void Dropped(NavObject navObject)
        {
            DroppedNavObjects.Add(navObject);
        }

        /// <summary>Ends a drop at this point: raises OnDrop, whose handlers read DroppedNavObjects, then empties them.</summary>
        public void Dropped(Point dropPoint)
        {
            OnDrop?.Invoke(dropPoint);
            DroppedNavObjects.Clear();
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
