// Stand-in for a running Dynamics NAV client and the object designer it offers over COM. It is a
// plain local stand-in: it knows the clients started on this machine (in this process), each with
// its server, database, company and the text of its objects, and answers from them. No network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NavisionClient
{
    /// <summary>The object designer of one running NAV client.</summary>
    public class ObjectDesigner
    {
        private static readonly List<ObjectDesigner> runningClients = new List<ObjectDesigner>();
        private static int lastHandle = 0x1000;

        private readonly string objectText;

        public IntPtr Handle { get; private set; }

        public string ServerName { get; private set; }

        public string DatabaseName { get; private set; }

        public string CompanyName { get; private set; }

        private ObjectDesigner(string serverName, string databaseName, string companyName, string objectText)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
            CompanyName = companyName;
            this.objectText = objectText ?? "";
        }

        /// <summary>Starts a client on this machine, opened on the given database and company.</summary>
        public static ObjectDesigner Start(string serverName, string databaseName, string companyName, string objectText)
        {
            var client = new ObjectDesigner(serverName, databaseName, companyName, objectText);
            lock (runningClients)
            {
                lastHandle += 4;
                client.Handle = new IntPtr(lastHandle);
                runningClients.Add(client);
            }
            return client;
        }

        /// <summary>The clients running on this machine.</summary>
        public static List<ObjectDesigner> GetRunningClients()
        {
            lock (runningClients)
                return runningClients.ToList();
        }

        /// <summary>The running client whose window has this handle; null when there is none.</summary>
        public static ObjectDesigner Attach(IntPtr handle)
        {
            lock (runningClients)
                return runningClients.FirstOrDefault(c => c.Handle == handle);
        }

        /// <summary>
        /// Writes the text of the client's objects of one type ("Table", "Codeunit", ...) to the
        /// stream; an empty type writes all of them.
        /// </summary>
        public void ReadObjects(string objectType, Stream output)
        {
            var text = new StringBuilder();
            var include = false;
            foreach (var line in objectText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                var words = line.Split(' ');
                if (words.Length > 2 && words[0] == "OBJECT")
                    include = string.IsNullOrEmpty(objectType) || string.Equals(words[1], objectType, StringComparison.OrdinalIgnoreCase);
                if (include)
                    text.AppendLine(line);
            }
            var bytes = Encoding.UTF8.GetBytes(text.ToString());
            output.Write(bytes, 0, bytes.Length);
        }
    }
}
