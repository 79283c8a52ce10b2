/*
 * Six modes for a grid chooser; Single is 0, the default value.
 */
using System;

namespace selsanex.NavObjectEditor.Class
{
    public enum NavisionGridChooserMode
    {
        Single,
        Copy,
        Compare,
        Merge,
        BusinessCentralEntity,
        ToolGrids
    }
}
