using System;

namespace selsanex.TFSConnector
{
    /// <summary>Connection to the TFS version store for one grid.</summary>
    public class TfsConnector : IDisposable
    {
        /// <summary>Window handle of the NAV client whose objects are kept in TFS.</summary>
        public IntPtr NavisionClientHandle { get; set; }

        public void Dispose()
        {
        }
    }
}
