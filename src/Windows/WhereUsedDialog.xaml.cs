using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using selsanex.NavObjectEditor.Class;
using selsanex.NavObjectEditor.UserControls;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// Interaction logic for WhereUsedDialog.xaml
    /// </summary>
    public partial class WhereUsedDialog
    {
        #region Properties

        /// <summary>
        /// Public fields that back the read-only properties below: the constructor sets them to the
        /// first function and the first field of the lists it takes (null for an empty list).
        /// </summary>
        public NavObjectField _navObjectField = null;
        public NavObjectFunction _navObjectFunction = null;

        public NavObjectField NavObjectField
        {
            get { return _navObjectField; }
        }

        public NavObjectFunction NavObjectFunction
        {
            get { return _navObjectFunction; }
        }

        /// <summary>
        /// Get the state of the dialog after closing it
        /// </summary>
        public WhereUsedType WhereUsedType
        {
            // The constructor sets Function when there is a function, else Field when there is a
            // field; Rollback sets Undo.
            get { return _whereUsedType; }
        }

        #endregion

        #region Variables

        private WhereUsedType _whereUsedType;
        private readonly NavObject _originalNavObject;
        private readonly NavisionGrid _navisionGrid;
        private NavObject _navObject;
        private IEnumerable<NavObjectFunction> _navObjectFunctions;
        private IEnumerable<NavObjectField> _navObjectFields;
        bool _saveChanges;

        #endregion

        #region Constructor

        public WhereUsedDialog(NavisionGrid navisionGrid, NavObject originalObject, NavObject navObject, IEnumerable<NavObjectFunction> navObjectFunctions, IEnumerable<NavObjectField> navObjectFields)
        {
            // Required to initialize variables
            InitializeComponent();

            // Set Variables
            _navisionGrid = navisionGrid;
            _originalNavObject = originalObject;
            _navObject = navObject;
            _navObjectFunctions = navObjectFunctions;
            _navObjectFields = navObjectFields;
            _navObjectFunction = _navObjectFunctions.FirstOrDefault();
            _navObjectField = _navObjectFields.FirstOrDefault();
            _whereUsedType = NavObjectFunction != null ? WhereUsedType.Function : NavObjectField != null ? WhereUsedType.Field : WhereUsedType.Object;

            // Load the NAV Functions and NAV Fields
            LoadNavObjectReferences();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Runs from the constructor, so it sees the selection fields as they are at that moment.
        /// </summary>
        private void LoadNavObjectReferences() {

            // With abbreviation "T", ObjectNo 18 and function "Post", this gives " T:18.POST"
            // after ToUpper, and a title of "Where Used T:18.POST".
            var functionLabel = NavObjectFunction == null ? "" : " " + _navObject.ObjectTypeAbbreviation + ":" + _navObject.ObjectNo + "." + NavObjectFunction.Name;
            var fieldLabel = NavObjectField == null ? "" : " " + _navObject.ObjectTypeAbbreviation + ":" + _navObject.ObjectNo + "." + NavObjectField.FieldNo;

            Title = "Where Used" + functionLabel.ToUpper() + fieldLabel.ToUpper();

            tbAttention.Inlines.Clear();

            labelNavObject.Content = _navObject.ObjectTypeAbbreviation + ":";
            tbNavObject.Text = _navObject.ObjectNo + " - " + _navObject.ObjectName + " - " + _navObject.LastDate.ToString("yyyy-MM-dd HH:mm:ss");
            tbNavObject.Tag = _navObject.Id;

            // Reset both rows to normal first so only the rows that carry a selection end up bold.
            labelFunction.FontWeight = cbNavFunctions.FontWeight = FontWeights.Normal;
            labelField.FontWeight = cbNavFields.FontWeight = FontWeights.Normal;

            if (NavObjectFunction != null)
            {
                labelFunction.Content = _navObject.ObjectTypeAbbreviation + ":";
                cbNavFunctions.Text = NavObjectFunction.Name;
                cbNavFunctions.Tag = NavObjectFunction.Id;
                labelFunction.FontWeight = cbNavFunctions.FontWeight = FontWeights.Bold;

                // The Function type builds the text from the function, and the Field type from the
                // object. The flag is true when the function has no OldObject.
                if (WhereUsedType == WhereUsedType.Function)
                    tbAttention.Inlines.Add(ClassFunctions.GetFunctionsVersionsText(NavObjectFunction, NavObjectFunction.OldObject == null));
                else if (WhereUsedType == WhereUsedType.Field)
                    tbAttention.Inlines.Add(ClassFunctions.GetFunctionsVersionsText(_navObject, NavObjectFunction.OldObject == null));
            }

            if (NavObjectField != null)
            {
                labelField.Content = _navObject.ObjectTypeAbbreviation + ":";
                cbNavFields.Text = NavObjectField.Name;
                cbNavFields.Tag = NavObjectField.Id;

                labelField.FontWeight = cbNavFields.FontWeight = FontWeights.Bold;
            }
        }

        #endregion

        #region Dropdown event handlers

        /// <summary>
        /// Wired to the combo's Loaded, so the list is filled once. The items are in the order of
        /// _originalNavObject.Functions, so SelectedIndex addresses the same entry in that list
        /// when saving; the entry of the shown function's name is selected.
        /// </summary>
        private void cbxFunctions_dropDownOpened(object sender, RoutedEventArgs e)
        {
            var collection = new List<ComboBoxItem>();
            foreach (var function in _originalNavObject.Functions)
                collection.Add(new ComboBoxItem { Content = function.Name, Tag = function.Id });

            cbNavFunctions.ItemsSource = collection;
            cbNavFunctions.SelectedIndex = _originalNavObject.Functions.FindIndex(function => NavObjectFunction != null && function.Name == NavObjectFunction.Name);
        }

        /// <summary>
        /// Same as the function list: item order follows _originalNavObject.Fields.
        /// </summary>
        private void cbxFields_dropDownOpened(object sender, RoutedEventArgs e)
        {
            var collection = new List<ComboBoxItem>();
            foreach (var field in _originalNavObject.Fields)
                collection.Add(new ComboBoxItem { Content = field.Name, Tag = field.Id });

            cbNavFields.ItemsSource = collection;
            cbNavFields.SelectedIndex = _originalNavObject.Fields.FindIndex(field => NavObjectField != null && field.Name == NavObjectField.Name);
        }

        #endregion

        #region BUTTON: Save

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (NavObjectFunction !=null)
            {
                if (WhereUsedType == WhereUsedType.Function)
                {
                    // Relies on the combo order matching Functions. SelectedIndex is -1 when
                    // nothing is selected, and then no function is replaced.
                    if (cbNavFunctions.SelectedIndex >= 0)
                        _originalNavObject.Functions[cbNavFunctions.SelectedIndex] = NavObjectFunction;
                }
                else
                {
                    (NavObjectFunction).CopyParentId.Add(_navObject.Id);
                }
            }

            // The grid is refreshed in both branches. The field is written back only when one is
            // set and an entry is selected in the field combo.
            if (NavObjectField == null)
            {
                // Refresh Details function
                ClassFunctions.RefreshDetails(_navisionGrid, _originalNavObject);
            }
            else
            {
                var fields = _originalNavObject.Fields;

                if (cbNavFields.SelectedIndex >= 0)
                    fields[cbNavFields.SelectedIndex] = NavObjectField;

                // Refresh Details function
                ClassFunctions.RefreshDetails(_navisionGrid, _originalNavObject);
            }

            _saveChanges = true;
            Close();
        }

        #endregion

        #region Events

        #region BUTTON: Rollback

        private void btnRollback_Click(object sender, RoutedEventArgs e)
        {
            ClassFunctions.RefreshDetails(_navisionGrid, _originalNavObject, false);

            // Lets the caller tell a rollback apart after the dialog closes.
            _whereUsedType = WhereUsedType.Undo;

            Close();
        }

        #endregion
        #endregion
    }
}
