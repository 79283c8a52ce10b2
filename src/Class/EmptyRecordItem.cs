/*
 * Holds eight text values for one empty tree record, each behind a plain get/set property with no
 * checks or conversion.
 */
using System;
using Infragistics.Controls.Menus;

namespace selsanex.NavObjectEditor.Class
{
    /// <summary>
    /// Class describing empty record in the tree.
    /// </summary>
    public class EmptyRecordItem
    {
        /// <summary>
        /// All fields stay null until assigned; Date and Time are separate strings, so nothing here
        /// parses or validates them.
        /// </summary>
        private string _marked, _type, _id, _name, _modified, _versionList, _date, _time;

        public string Marked { get { return _marked; } set { _marked = value; } }
        public string Type { get { return _type; } set { _type = value; } }
        public string ID { get { return _id; } set { _id = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string Modified { get { return _modified; } set { _modified = value; } }
        public string VersionList { get { return _versionList; } set { _versionList = value; } }
        public string Date { get { return _date; } set { _date = value; } }
        public string Time { get { return _time; } set { _time = value; } }
    }
}
