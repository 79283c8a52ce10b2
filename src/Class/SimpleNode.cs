/*
 * Plain data classes for a tree. A data source holds a sequence of root nodes, and each node
 * carries display text, a server item string, an expanded flag and a list of child nodes, which
 * lets a hierarchical view bind to the roots and recurse through Children.
 */
namespace selsanex.NavObjectEditor.Class
{
    using System.Collections.Generic;

    public class SimpleNodeDataSource : BaseViewModel
    {
        private IEnumerable<SimpleNode> simpleNodes;
        /// <summary>
        /// Null after the parameterless constructor until a caller assigns a sequence.
        /// </summary>
        public IEnumerable<SimpleNode> SimpleNodes
        {
            get { return simpleNodes; }
            set { simpleNodes = value; }
        }


        public SimpleNodeDataSource()
        {
        }
    }

    public class SimpleNode : BaseViewModel
    {
        private string text;
        private List<SimpleNode> nodes;
        private bool expanded;
        private string serverItem;

        public bool IsExpanded
        {
            get { return expanded; }
            set { expanded = value; }
        }

        /// <summary>
        /// Null until a caller assigns a list; the class never creates one itself.
        /// </summary>
        public List<SimpleNode> Children
        {
            get { return nodes; }
            set { nodes = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string ServerItem
        {
            get { return serverItem; }
            set { serverItem = value; }
        }
    }
}
