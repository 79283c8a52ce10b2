using System;

namespace selsanex.NavObjectEditor.Class
{
    /// <summary>
    /// Object is 0 and is the default. The trailing comma after Field is legal and adds no member.
    /// </summary>
    public enum WhereUsedType
    {
        Object,
        Function,
        Field,
    }
}
