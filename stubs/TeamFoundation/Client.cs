// Stand-in for the Team Foundation Server client connection (Microsoft.TeamFoundation.Client): a
// project collection at a server address hands out the version control server kept for that
// address in this process (see VersionControl.cs). No network.
using System;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace Microsoft.TeamFoundation.Client
{
    /// <summary>The connection to the project collection at one server address.</summary>
    public class TfsTeamProjectCollection : IDisposable
    {
        public TfsTeamProjectCollection(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }

        /// <summary>The version control server of this address.</summary>
        public T GetService<T>() where T : class
        {
            return VersionControlServer.Open(Uri) as T;
        }

        public void Dispose()
        {
        }
    }
}
