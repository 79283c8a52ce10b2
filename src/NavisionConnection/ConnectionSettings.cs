/*
 * Wraps a Navision client description as an item for the client list. The server, database and
 * company names are read once, at construction, so later changes to the wrapped object do not show
 * up in these properties.
 */
namespace NavisionConnection
{
    using selsanex.COMNavConnector.NavisionClasses;

    internal class ConnectionSettings
    {
        public NavisionClientInformation NavisionClientInformation { get; private set; }
        public string ServerName { get; private set; }
        public string DatabaseName { get; private set; }
        public string Company { get; private set; }
        internal ConnectionSettings(NavisionClientInformation navisionClientInformation)
        {
            this.NavisionClientInformation = navisionClientInformation;
            this.ServerName = navisionClientInformation.ServerName;
            this.DatabaseName = navisionClientInformation.DatabaseName;
            this.Company = navisionClientInformation.CompanyName;
        }
    }
}
