/*
 * An exception for the editor that passes its message to _ErrorException.
 */
namespace selsanex.NavObjectEditor.Class
{
    public class NavObjectEditorException : _ErrorException
    {
        public NavObjectEditorException(string errorMessage)
            : base(errorMessage)
        {
        }
    }
}
