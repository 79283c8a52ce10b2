/*
 * A serializable exception built from a message, optionally wrapping an inner exception, and the
 * base of the editor's own exception type.
 */
using System;
using System.Windows;

namespace selsanex.NavObjectEditor.Class
{
    [Serializable]
    public class _ErrorException : Exception
    {
        public string ErrorMessage
        {
            get 
            {
                // Callers get "" here instead of null.
                if (String.IsNullOrEmpty(this.Message))
                    return "";

                return this.Message;    
            }
        }

        public _ErrorException(string errorMessage)
            : base(errorMessage)
        {
        }

        public _ErrorException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {
        }
    }
}
