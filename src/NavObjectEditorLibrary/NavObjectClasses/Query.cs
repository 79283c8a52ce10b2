using System;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// One operand of a search expression, as text, e.g. "Name=Sales": a property of NavObject and
    /// a text; a replace pair has the same form.
    /// </summary>
    public class Query
    {
        public string QueryText { get; set; }

        /// <summary>The property name before the first "=".</summary>
        public string PropertyName
        {
            get { return QueryText.Split('=')[0]; }
        }

        /// <summary>The text after the first "="; empty when there is none.</summary>
        public string Value
        {
            get { return QueryText.IndexOf('=') < 0 ? "" : QueryText.Substring(QueryText.IndexOf('=') + 1); }
        }

        /// <summary>True when the object's property of this name, as text, contains the value, ignoring case.</summary>
        public bool Matches(NavObject navObject)
        {
            return Convert.ToString(typeof(NavObject).GetProperty(PropertyName).GetValue(navObject)).IndexOf(Value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>Sets the object's property of this name to the value, e.g. Type from "Table".</summary>
        public void SetOn(NavObject navObject)
        {
            var property = typeof(NavObject).GetProperty(PropertyName);
            property.SetValue(navObject, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, Value, true) : Convert.ChangeType(Value, property.PropertyType));
        }
    }
}
