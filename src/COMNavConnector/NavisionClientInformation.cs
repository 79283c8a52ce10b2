using System;

namespace selsanex.COMNavConnector.NavisionClasses
{
    /// <summary>A running NAV client: its window handle and the server, database and company it is opened on.</summary>
    public class NavisionClientInformation
    {
        public IntPtr Handle { get; set; }

        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        public string CompanyName { get; set; }
    }
}
