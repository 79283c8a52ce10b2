using System.Collections.Generic;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// One function of an object, as its PROCEDURE line gives it: "PROCEDURE Post@1(...);".
    /// </summary>
    public class NavObjectFunction
    {
        public string Name { get; set; }

        /// <summary>Object and function name, e.g. "Codeunit 80.Post".</summary>
        public string Id { get; set; }

        /// <summary>The object version this function was taken from; null for the current one.</summary>
        public NavObject OldObject { get; set; }

        /// <summary>Ids of the objects this function was copied into.</summary>
        public List<string> CopyParentId { get; private set; }

        public NavObjectFunction()
        {
            CopyParentId = new List<string>();
        }
    }
}
