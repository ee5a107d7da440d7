/*
 * Holds a serializable tree of Treenode items under a version and a page link, and searches it by
 * node name in two ways. FindNode walks depth-first, parent before children, and returns the first
 * match. DeepFindNodeByName walks the whole given collection, tracking depth and the latest hit in
 * a shared NodeSearch object, and returns the last match in that order.
 */
using System;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class Treenodes
    {
        private NodeSearch nodeSearch;

        public Treenodes()
        {
            // Defaults: version "0.0.0", an empty page link, an empty top-level list and a new
            // search state.
            version = "0.0.0";
            this.pageLink = string.Empty;
            this.Items = new TreenodeCollection();
            this.nodeSearch = new NodeSearch();
        }

        private string version;
        private string pageLink;

        [System.Xml.Serialization.XmlAttribute]
        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string PageLink
        {
            get { return this.pageLink; }
            set { this.pageLink = value; }
        }

        /// <summary>
        /// A public field rather than a property; XmlSerializer writes it as an array whose
        /// elements are Treenode.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem(typeof(Treenode))]
        public TreenodeCollection Items;

        /// <summary>
        /// Example: top-level A with child B named "X", followed by top-level C named "X".
        /// FindNode("X") returns B; DeepFindNodeByName("X", Items) returns C.
        /// </summary>
        public Treenode FindNode(string name)
        {
            foreach (Treenode item in this.Items)
            {
                Treenode foundNode = findNode(item, name);
                if (foundNode != null)
                {
                    return foundNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks the node before its children, so a parent wins over a same-named descendant, and
        /// an earlier sibling's subtree is searched before a later sibling.
        /// </summary>
        private Treenode findNode(Treenode tn, string name)
        {
            if (tn.Name == name)
            {
                return tn;
            }

            foreach (Treenode item in tn.Items)
            {
                Treenode foundNode = findNode(item, name);
                if (foundNode != null)
                {
                    return foundNode;
                }
            }

            return null;
        }

        public Treenode DeepFindNodeByName(string nodeName, TreenodeCollection rootNode)
        {
            // A new state resets Level to 0 and FoundState to false; the recursion relies on Level
            // 0 to know it is back at the top. Any collection can be passed as rootNode, not only
            // Items.
            this.nodeSearch = new NodeSearch();
            return RecursivFindNodeByName(nodeName, rootNode);
        }

        /// <summary>
        /// Every match overwrites FoundNode and the loop keeps going, so the node returned is the
        /// last match in parent-before-children order. Nested calls run at Level above 0 and always
        /// return null, so only the outermost call reports the result.
        /// </summary>
        private Treenode RecursivFindNodeByName(string nodeName, TreenodeCollection rootNode)
        {
            foreach (Treenode treenode in rootNode)
            {
                if (treenode.Name == nodeName)
                {
                    // found a node
                    this.nodeSearch.FoundNode = treenode;
                    this.nodeSearch.FoundState = true;
                }

                if (treenode.Items.Count > 0)
                {
                    // but there are more items!
                    this.nodeSearch.Level++;
                    // This call's return value is discarded on purpose: a match found deeper is
                    // kept in nodeSearch.FoundNode.
                    RecursivFindNodeByName(nodeName, treenode.Items);
                    this.nodeSearch.Level--;
                }
            }

            if (this.nodeSearch.Level == 0)
            {
                // if back on top
                if (this.nodeSearch.FoundState)
                {
                    this.nodeSearch.FoundState = false;
                    return this.nodeSearch.FoundNode;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }

    public class NodeSearch
    {
        private bool foundState;
        private Treenode foundNode;
        private int level;
        private string parentName;

        public NodeSearch()
        {
            this.foundState = false;
            this.foundNode = null;
            this.parentName = string.Empty;
        }

        public bool FoundState
        {
            get { return foundState; }
            set { foundState = value; }
        }

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public Treenode FoundNode
        {
            get { return foundNode; }
            set { foundNode = value; }
        }

        public string ParentName
        {
            get { return parentName; }
            set { parentName = value; }
        }
    }

    public class TreenodeCollection : NamedItemList<Treenode>
    {
        /// <summary>
        /// Checks only the items directly in this collection, not their children. Returns the
        /// LabelId of the first item whose PageName equals page, or null.
        /// </summary>
        public string GetItemByPage(string page)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].PageName == page)
                {
                    return this[i].LabelId;
                }
            }
            return null;
        }
    }
}
