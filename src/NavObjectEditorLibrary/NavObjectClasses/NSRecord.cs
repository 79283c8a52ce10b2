using System.Collections.Generic;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>One record of a table's data: field name to value.</summary>
    public class NSRecord
    {
        public Dictionary<string, string> Values { get; private set; }

        public NSRecord()
        {
            Values = new Dictionary<string, string>();
        }
    }
}
