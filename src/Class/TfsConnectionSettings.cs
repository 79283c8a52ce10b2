/*
 * Holds a typed list of connection setting entries on top of CollectionBase's untyped List, and
 * reads and writes it as XML through IXmlSerializable. Each entry becomes one child element named
 * TfsConnectionSetting with eight string attributes. ReadXml and WriteXml use the same element and
 * attribute names, so a name changed in one must be changed in the other.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace selsanex.NavObjectEditor.Class {
  [Serializable]
  public class TfsConnectionSettings : System.Collections.CollectionBase, System.Xml.Serialization.IXmlSerializable {

    #region IXmlSerializable Members

    /// <summary>
    /// Returns null, so no schema is supplied to the serializer.
    /// </summary>
    public System.Xml.Schema.XmlSchema GetSchema() {
      return (null);
    }

    /// <summary>
    /// Only child elements named TfsConnectionSetting that carry attributes become entries. Any
    /// attribute missing from an element comes through as null, and all other nodes are skipped.
    /// </summary>
    public void ReadXml(System.Xml.XmlReader r) {
      // An empty list has no end element to read up to.
      var isEmpty = r.IsEmptyElement;
      while (!isEmpty && r.Read())
      {
        // The first end element is taken as the list's closing tag. Entries written by WriteXml
        // carry attributes only and no content, so none of their own end tags appear.
        if (r.NodeType == System.Xml.XmlNodeType.EndElement)
          break;
        if (r.Name == "TfsConnectionSetting" && r.HasAttributes)
        {
          Add(new TfsConnectionSetting(
            r.GetAttribute("Url"),
            r.GetAttribute("User"),
            r.GetAttribute("Password"),
            r.GetAttribute("Domain"),
            r.GetAttribute("BuildNumberField"),
            r.GetAttribute("BuildDefinition"),
            r.GetAttribute("IterationPathField"),
            r.GetAttribute("Default")
          ));
          continue;
        }
      }
      // Steps past the list's own end element, so what follows it is read next.
      r.Read();
    }

    /// <summary>
    /// Writes one element per item in index order, so reading the output back restores the same
    /// order.
    /// </summary>
    public void WriteXml(System.Xml.XmlWriter writer) {
      for (int i = 0; i < Count; i++)
      {
        writer.WriteStartElement("TfsConnectionSetting");
        writer.WriteAttributeString("Url", this[i].Url);
        writer.WriteAttributeString("User", this[i].User);
        writer.WriteAttributeString("Password", this[i].Password);
        writer.WriteAttributeString("Domain", this[i].Domain);
        writer.WriteAttributeString("BuildNumberField", this[i].BuildNumberField);
        writer.WriteAttributeString("BuildDefinition", this[i].BuildDefinition);
        writer.WriteAttributeString("IterationPathField", this[i].IterationPathField);
        writer.WriteAttributeString("Default", this[i].Default);
        writer.WriteEndElement();
      }
    }
    #endregion

    public int Add(TfsConnectionSetting value) {
      return List.Add(value);
    }

    public TfsConnectionSetting this[int index] {
      get {
        return (TfsConnectionSetting)List[index];
      }
      set {
        List[index] = value;
      }
    }

    /// <summary>
    /// A value not in the list is ignored; if the value occurs more than once, only its first match
    /// is removed.
    /// </summary>
    public void Remove(TfsConnectionSetting value) {
      if (base.List.Contains(value))
        base.List.Remove(value);
    }
  }
}
