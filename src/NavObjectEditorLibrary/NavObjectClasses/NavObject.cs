using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// One object of the object designer, read from exported object text: a header line
    /// "OBJECT &lt;Type&gt; &lt;No&gt; &lt;Name&gt;" and an OBJECT-PROPERTIES block with Date, Time,
    /// Modified and Version List. The whole text of the object is kept.
    /// </summary>
    public partial class NavObject
    {
        private static readonly Regex HeaderPattern = new Regex(@"^OBJECT\s+(\w+)\s+(\d+)\s+(.*)$");
        private static readonly Regex FieldPattern = new Regex(@"^\{\s*(\d+)\s*;[^;]*;([^;]*);([^;}\s]*)");
        private static readonly Regex FunctionPattern = new Regex(@"^(?:LOCAL\s+)?PROCEDURE\s+([^@(]+?)\s*(?:@\d+)?\s*\(");
        private static readonly string[] DateFormats = { "dd.MM.yy", "dd.MM.yyyy", "dd-MM-yy", "dd-MM-yyyy", "MM/dd/yy", "MM/dd/yyyy" };

        private List<NavObjectField> fields;
        private List<NavObjectFunction> functions;

        public NavObjectType Type { get; set; }

        public int ObjectNo { get; set; }

        public string ObjectName { get; set; }

        public string Date { get; set; }

        public string Time { get; set; }

        public bool Modified { get; set; }

        public string VersionList { get; set; }

        public bool Marked { get; set; }

        /// <summary>The object's exported text, header line included.</summary>
        public string ObjectText { get; set; }

        /// <summary>Type and number, e.g. "Table 18"; unique within one database.</summary>
        public string Id
        {
            get { return Type + " " + ObjectNo; }
        }

        /// <summary>First letter of the type, as the object designer abbreviates it ("T" for Table).</summary>
        public string ObjectTypeAbbreviation
        {
            get { return Type.ToString().Substring(0, 1); }
        }

        /// <summary>Date and Time of the object properties together; MinValue when Date is unreadable.</summary>
        public DateTime LastDate
        {
            get
            {
                DateTime date;
                if (!DateTime.TryParseExact(Date ?? "", DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return DateTime.MinValue;
                TimeSpan time;
                if (TimeSpan.TryParse((Time ?? "").Replace("[", "").Replace("]", ""), CultureInfo.InvariantCulture, out time))
                    date = date.Add(time);
                return date;
            }
        }

        /// <summary>The fields of the FIELDS section, read from the object text on first use.</summary>
        public List<NavObjectField> Fields
        {
            get
            {
                if (fields == null)
                    ReadFieldsAndFunctions();
                return fields;
            }
        }

        /// <summary>The functions of the CODE section, read from the object text on first use.</summary>
        public List<NavObjectFunction> Functions
        {
            get
            {
                if (functions == null)
                    ReadFieldsAndFunctions();
                return functions;
            }
        }

        /// <summary>The object text line by line.</summary>
        private string[] Lines
        {
            get { return (ObjectText ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None); }
        }

        /// <summary>
        /// The type a header line names, e.g. Table for "OBJECT Table 18 Customer"; All for any
        /// other line, OBJECT-PROPERTIES included.
        /// </summary>
        public static NavObjectType GetObjectType(string line)
        {
            NavObjectType type;
            var match = HeaderPattern.Match(line ?? "");
            if (match.Success && Enum.TryParse(match.Groups[1].Value, true, out type) && type != NavObjectType.All)
                return type;
            return NavObjectType.All;
        }

        /// <summary>
        /// Reads the objects of an object text one by one; lines before the first header are
        /// skipped.
        /// </summary>
        public static IEnumerable<NavObject> ReadObjects(TextReader reader)
        {
            NavObject current = null;
            var text = new StringBuilder();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var type = GetObjectType(line);
                if (type != NavObjectType.All)
                {
                    if (current != null)
                    {
                        current.ObjectText = text.ToString();
                        yield return current;
                    }
                    var match = HeaderPattern.Match(line);
                    current = new NavObject
                    {
                        Type = type,
                        ObjectNo = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture),
                        ObjectName = match.Groups[3].Value.Trim()
                    };
                    text.Clear();
                }
                if (current == null)
                    continue;
                text.AppendLine(line);
                current.ReadProperty(line.Trim());
            }
            if (current != null)
            {
                current.ObjectText = text.ToString();
                yield return current;
            }
        }

        /// <summary>Takes Date, Time, Modified and Version List from their OBJECT-PROPERTIES lines.</summary>
        private void ReadProperty(string line)
        {
            var separator = line.IndexOf('=');
            if (separator < 0 || !line.EndsWith(";"))
                return;
            var value = line.Substring(separator + 1, line.Length - separator - 2);
            switch (line.Substring(0, separator))
            {
                case "Date":
                    if (Date == null) Date = value;
                    break;
                case "Time":
                    if (Time == null) Time = value;
                    break;
                case "Modified":
                    Modified = value == "Yes";
                    break;
                case "Version List":
                    if (VersionList == null) VersionList = value;
                    break;
            }
        }

        private void ReadFieldsAndFunctions()
        {
            fields = new List<NavObjectField>();
            functions = new List<NavObjectFunction>();
            var section = "";
            foreach (var rawLine in Lines)
            {
                var line = rawLine.Trim();
                if (rawLine.StartsWith("  ") && !rawLine.StartsWith("   ") && line.Length > 0 && char.IsLetter(line[0]))
                    section = line;
                Match match;
                if (section == "FIELDS" && (match = FieldPattern.Match(line)).Success)
                {
                    var fieldNo = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                    fields.Add(new NavObjectField { FieldNo = fieldNo, Name = match.Groups[2].Value.Trim(), DataType = match.Groups[3].Value, Id = Id + "." + fieldNo });
                }
                else if (section == "CODE" && (match = FunctionPattern.Match(line)).Success)
                {
                    var name = match.Groups[1].Value.Trim();
                    functions.Add(new NavObjectFunction { Name = name, Id = Id + "." + name });
                }
            }
        }
    }
}
