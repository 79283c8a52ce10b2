using System;

namespace selsanex.NavObjectEditor.Class
{
    /// <summary>
    /// Object is 0 and is the default. Undo tells that the where-used dialog was rolled back.
    /// </summary>
    public enum WhereUsedType
    {
        Object,
        Function,
        Field,
        Undo
    }
}
