/*
 * Keeps a typed list of UploadedSetting items with hand-written XML: ReadXml adds an item for each
 * UploadedSetting element that has attributes and lets the item read itself, and WriteXml wraps
 * each item's output in an UploadedSetting element.
 */
using System;

namespace selsanex.NavObjectEditor.Class {
  [Serializable]
  public class UploadedSettings : System.Collections.CollectionBase, System.Xml.Serialization.IXmlSerializable {

    #region IXmlSerializable Members

    public System.Xml.Schema.XmlSchema GetSchema() {
      return (null);
    }

    public void ReadXml(System.Xml.XmlReader r) {
      // An empty list has no end element to read up to.
      var isEmpty = r.IsEmptyElement;
      while (!isEmpty && r.Read())
      {
        if (r.NodeType == System.Xml.XmlNodeType.EndElement)
          break;
        // Other elements, and UploadedSetting elements without attributes, are skipped.
        if (r.Name == "UploadedSetting" && r.HasAttributes)
        {
          // Created with all six values null, then handed the reader while it stands on the
          // element.
          var setting = new UploadedSetting(null, null, null, null, null, null);
          setting.ReadXml(r);
          Add(setting);
        }
      }
      // Steps past the list's own end element, so what follows it is read next.
      r.Read();
    }

    public void WriteXml(System.Xml.XmlWriter writer) {
      for (int i = 0; i < Count; i++)
      {
        writer.WriteStartElement("UploadedSetting");
        this[i].WriteXml(writer);
        writer.WriteEndElement();
      }
    }
    #endregion

    public int Add(UploadedSetting value) {
      return List.Add(value);
    }

    public UploadedSetting this[int index] {
      get {
        return (UploadedSetting)List[index];
      }
      set {
        List[index] = value;
      }
    }

    public void Remove(UploadedSetting value) {
      // A value not in the list is ignored instead of being passed to List.Remove.
      if (base.List.Contains(value))
        base.List.Remove(value);
    }
  }
}
