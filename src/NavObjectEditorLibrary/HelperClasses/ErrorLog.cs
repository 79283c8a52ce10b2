using System;
using System.IO;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// Appends errors to ErrorLog.txt in the program's folder.
    /// </summary>
    public static class ErrorLog
    {
        /// <summary>
        /// Appends one entry with the time and the exception: its full text with stack trace and
        /// inner exceptions when withStackTrace is true, its message only otherwise.
        /// </summary>
        public static void WriteException(Exception ex, bool withStackTrace)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt");
            File.AppendAllText(path, DateTime.Now + ": " + (withStackTrace ? ex.ToString() : ex.Message) + Environment.NewLine);
        }
    }
}
