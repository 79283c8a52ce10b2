using Infragistics.Windows.DataPresenter;

namespace selsanex.NavObjectEditor.UserControls
{
    /// <summary>
    /// The grid field a FieldFilter row stands for.
    /// </summary>
    public class FilterField
    {
        private readonly Field field;

        public FilterField(Field field)
        {
            this.field = field;
        }

        public Field GetField()
        {
            return field;
        }
    }
}
