using System.Collections.Generic;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.Class
{
    /// <summary>The object types a grid has loaded so far.</summary>
    public class NavisionGridTypeLoaded
    {
        private readonly HashSet<NavObjectType> loadedTypes = new HashSet<NavObjectType>();

        /// <summary>True when the type, or every type through All, is loaded.</summary>
        public bool IsLoaded(NavObjectType navObjectType)
        {
            return loadedTypes.Contains(navObjectType) || loadedTypes.Contains(NavObjectType.All);
        }

        public void SetLoaded(NavObjectType navObjectType)
        {
            loadedTypes.Add(navObjectType);
        }

        public void Clear()
        {
            loadedTypes.Clear();
        }
    }
}
