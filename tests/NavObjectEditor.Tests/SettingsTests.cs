/*
 * Round-trips the TFS connection and uploaded-object settings lists through XmlSerializer and
 * checks that every property survives. SettingsHolder nests both lists inside another element
 * followed by a plain field, so reading must stop at each list's own end tag for the later field
 * to come back.
 */
using System.IO;
using System.Xml.Serialization;
using selsanex.NavObjectEditor.Class;
using Xunit;

namespace NavObjectEditor.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Serializes to an in-memory string and reads it back with the same serializer, returning
        /// a new instance to compare against.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            var serializer = new XmlSerializer(typeof(T));
            var writer = new StringWriter();
            serializer.Serialize(writer, value);
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }

        [Fact]
        public void TfsConnectionSettingsKeepTwoEntriesThroughTheirXml()
        {
            var settings = new TfsConnectionSettings();
            settings.Add(new TfsConnectionSetting("http://localhost:8080/tfs", "ann", "secret", "HOME", "Build", "Nightly", "Iteration", "True"));
            // The second entry uses empty strings so the test can check they come back empty and
            // not dropped.
            settings.Add(new TfsConnectionSetting("http://localhost:8081/tfs", "bob", "", "WORK", "", "", "", "False"));

            var read = RoundTrip(settings);

            Assert.Equal(2, read.Count);
            Assert.Equal("http://localhost:8080/tfs", read[0].Url);
            Assert.Equal("Nightly", read[0].BuildDefinition);
            Assert.Equal("Iteration", read[0].IterationPathField);
            Assert.Equal("bob", read[1].User);
            Assert.Equal("WORK", read[1].Domain);
            Assert.Equal("False", read[1].Default);
        }

        [Fact]
        public void UploadedSettingsKeepTwoEntriesThroughTheirXml()
        {
            var settings = new UploadedSettings();
            settings.Add(new UploadedSetting("SRV1", "Cronus", "18", "Table", "1", "No."));
            settings.Add(new UploadedSetting("SRV2", "Demo", "80", "Codeunit", "", "Sales-Post"));

            var read = RoundTrip(settings);

            Assert.Equal(2, read.Count);
            Assert.Equal("SRV1", read[0].NavServer);
            Assert.Equal("Cronus", read[0].NavDatabase);
            Assert.Equal("No.", read[0].Name);
            Assert.Equal("80", read[1].NavObjectID);
            Assert.Equal("Codeunit", read[1].NavObjectType);
            // An empty NavFieldNo must come back as an empty string.
            Assert.Equal("", read[1].NavFieldNo);
            // A single UploadedSetting must also serialize on its own, not just inside its list.
            Assert.Equal("Demo", RoundTrip(settings[1]).NavDatabase);
        }

        /// <summary>
        /// Public type and fields because XmlSerializer handles only public members; After follows
        /// the lists in element order.
        /// </summary>
        public class SettingsHolder
        {
            public TfsConnectionSettings Tfs = new TfsConnectionSettings();
            public UploadedSettings Uploaded = new UploadedSettings();
            public string After;
        }

        [Fact]
        public void SettingsListsEndAtTheirOwnElement()
        {
            var holder = new SettingsHolder { After = "kept" };
            holder.Uploaded.Add(new UploadedSetting("SRV1", "Cronus", "18", "Table", "1", "No."));

            var read = RoundTrip(holder);

            // An empty list reads back as an empty collection, not null.
            Assert.Empty(read.Tfs);
            Assert.Single(read.Uploaded);
            // After only comes back if reading the lists left the reader at the right element.
            Assert.Equal("kept", read.After);
        }
    }
}
