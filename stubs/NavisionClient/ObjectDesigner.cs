// Stand-in for a running Dynamics NAV client and the object designer it offers over COM. It is a
// plain local stand-in: it knows the clients started on this machine (in this process), each with
// its server, database, company and the text of its objects, and answers from them. No network.
// It also knows one client per object text file in the folder that the environment variable
// NAVCLIENT_STANDIN names: a file "server_database_company.txt" is a client opened on those.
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
        private static readonly HashSet<string> startedFiles = new HashSet<string>();

        private readonly string objectText;

        public IntPtr Handle { get; private set; }

        public string ServerName { get; private set; }

        public string DatabaseName { get; private set; }

        public string CompanyName { get; private set; }

        /// <summary>True once the client's window was brought to the front, until another client's is.</summary>
        public bool IsInFront { get; private set; }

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
            StartFolderClients();
            lock (runningClients)
                return runningClients.ToList();
        }

        /// <summary>Starts a client for each object text file of the NAVCLIENT_STANDIN folder, once a file.</summary>
        private static void StartFolderClients()
        {
            var folder = Environment.GetEnvironmentVariable("NAVCLIENT_STANDIN");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            lock (startedFiles)
                foreach (var file in Directory.GetFiles(folder, "*.txt"))
                {
                    var names = Path.GetFileNameWithoutExtension(file).Split(new[] { '_' }, 3);
                    if (names.Length == 3 && startedFiles.Add(file))
                        Start(names[0], names[1], names[2], File.ReadAllText(file, Encoding.Default));
                }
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

        /// <summary>Brings the client's window to the front.</summary>
        public void Activate()
        {
            lock (runningClients)
                runningClients.ForEach(client => client.IsInFront = client == this);
        }

        /// <summary>Compiles one of the client's objects; false when the client holds no such object.</summary>
        public bool CompileObject(string objectType, int objectNo)
        {
            var header = "OBJECT " + objectType + " " + objectNo + " ";
            return objectText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).Any(line => line.StartsWith(header, StringComparison.OrdinalIgnoreCase));
        }
    }
}
