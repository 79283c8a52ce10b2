using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NavisionClient;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.COMNavConnector.NavisionClasses
{
    /// <summary>The connection to one NAV client, with what the client says it is opened on.</summary>
    public class NavConnection
    {
        public NavisionClientInformation NavisionClientInfo { get; private set; }

        internal ObjectDesigner ObjectDesigner { get; private set; }

        internal NavConnection(ObjectDesigner objectDesigner)
        {
            ObjectDesigner = objectDesigner;
            NavisionClientInfo = ToClientInformation(objectDesigner);
        }

        internal static NavisionClientInformation ToClientInformation(ObjectDesigner objectDesigner)
        {
            return new NavisionClientInformation
            {
                Handle = objectDesigner.Handle,
                ServerName = objectDesigner.ServerName,
                DatabaseName = objectDesigner.DatabaseName,
                CompanyName = objectDesigner.CompanyName
            };
        }
    }

    /// <summary>Talks to a running NAV client through its object designer.</summary>
    public class NavConnector
    {
        private IntPtr navisionClientHandle;

        /// <summary>Null until a handle of a running client is set.</summary>
        public NavConnection Connection { get; private set; }

        /// <summary>Setting the handle connects to the client with that window.</summary>
        public IntPtr NavisionClientHandle
        {
            get { return navisionClientHandle; }
            set
            {
                navisionClientHandle = value;
                var objectDesigner = ObjectDesigner.Attach(value);
                Connection = objectDesigner == null ? null : new NavConnection(objectDesigner);
            }
        }

        /// <summary>The NAV clients running on this machine.</summary>
        public static List<NavisionClientInformation> GetNavisionClients()
        {
            return ObjectDesigner.GetRunningClients().ConvertAll(NavConnection.ToClientInformation);
        }

        /// <summary>The text of the connected client's objects of one type; All reads every type.</summary>
        public string ReadObjects(NavObjectType navObjectType)
        {
            using (var stream = new MemoryStream())
            {
                Connection.ObjectDesigner.ReadObjects(navObjectType == NavObjectType.All ? "" : navObjectType.ToString(), stream);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>Brings the connected client to the front.</summary>
        public void ActivateClient()
        {
            Connection.ObjectDesigner.Activate();
        }

        /// <summary>Compiles the objects in the connected client; gives the ones that failed.</summary>
        public List<NavObject> Compile(IEnumerable<NavObject> navObjects)
        {
            return navObjects.Where(navObject => !Connection.ObjectDesigner.CompileObject(navObject.Type.ToString(), navObject.ObjectNo)).ToList();
        }
    }
}
