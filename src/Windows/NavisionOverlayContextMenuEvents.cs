using System;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>The overlay menu opened (true) or closed (false).</summary>
    public delegate void OnNavisionMenuActiveHandler(bool active);

    /// <summary>The NAV client window with this handle is to be brought to the front.</summary>
    public delegate void OnActivateClientHandler(IntPtr navisionHandle);
}
