/*
 * Holds six text values naming a server, database, object ID, object type, field number and name,
 * and stores them as attributes of one XML element through IXmlSerializable. WriteXml and ReadXml
 * use the same six attribute names, so written values read back into the matching properties.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace selsanex.NavObjectEditor.Class
{
	[Serializable]
	public class UploadedSetting : IXmlSerializable
	{
		public string NavServer
		{
			get;
			set;
		}
		public string NavDatabase
		{
			get;
			set;
		}
		public string NavObjectID
		{
			get;
			set;
		}
		public string NavObjectType
		{
			get;
			set;
		}
		public string NavFieldNo
		{
			get;
			set;
		}
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Lets the XML serializer create the setting before ReadXml fills it.
		/// </summary>
		public UploadedSetting()
		{
		}

		/// <summary>
		/// Copies each argument unchanged into its property, so nulls are kept as given.
		/// </summary>
		public UploadedSetting(string navServer, string navDatabase, string navObjectID, string navObjectType, string navFieldNo, string name)
		{
			NavServer = navServer;

			NavDatabase = navDatabase;

			NavObjectID = navObjectID;

			NavObjectType = navObjectType;

			NavFieldNo = navFieldNo;

			Name = name;
		}

		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			// No schema is supplied, so serialization relies on ReadXml and WriteXml alone.
			return null;
		}

		/// <summary>
		/// Reads the six values from the attributes of the element the reader stands on.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			// GetAttribute returns null for an attribute missing from the element, so that
			// property ends up null.
			NavServer = reader.GetAttribute("NavServer");
			NavDatabase = reader.GetAttribute("NavDatabase");
			NavObjectID = reader.GetAttribute("NavObjectID");
			NavObjectType = reader.GetAttribute("NavObjectType");
			NavFieldNo = reader.GetAttribute("NavFieldNo");
			Name = reader.GetAttribute("Name");
		}

		public void WriteXml(XmlWriter writer)
		{
			// Writes only attributes, with no child elements or text, onto the element the caller
			// has already opened.
			writer.WriteAttributeString("NavServer", NavServer);
			writer.WriteAttributeString("NavDatabase", NavDatabase);
			writer.WriteAttributeString("NavObjectID", NavObjectID);
			writer.WriteAttributeString("NavObjectType", NavObjectType);
			writer.WriteAttributeString("NavFieldNo", NavFieldNo);
			writer.WriteAttributeString("Name", Name);
		}
		#endregion
	}
}
