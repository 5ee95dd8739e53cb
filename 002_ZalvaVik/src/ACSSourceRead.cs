/*
 * Builds a tree of parsed entries. A base keeps an ordered list of child nodes and finds them by
 * text and ID. A level adds begin, end and next tokens plus named groups. A node takes its text,
 * ID and comment from a string array. A group writes its bracketed name into the ID of each node
 * added to it.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalvaVik
{
    class ACSBase_Read
    {
        public List<ACSNode_Read> Nodes;

        internal ACSBase_Read()
        {
            this.Nodes = new List<ACSNode_Read>();
        }

        internal virtual ACSNode_Read Add(string[] source)
        {
            var newNode = new ACSNode_Read(source);
            this.Nodes.Add(newNode);
            return newNode;
        }
        internal virtual void Add(ACSNode_Read node)
        {
            this.Nodes.Add(node);
        }

        /// <summary>
        /// Copies only references, so each node then sits in both lists and an edit through one
        /// list shows in the other.
        /// </summary>
        internal void AddRange(ACSBase_Read node)
        {
            foreach (var n in node.Nodes)
            {
                this.Nodes.Add(n);
            }
        }

        /// <summary>
        /// Returns the first node whose text and ID both match, or null if none does.
        /// </summary>
        internal ACSNode_Read this[string name, string id]
        {
            get
            {
                var toReturn = this.Nodes.FirstOrDefault((n) => n.Text == name && n.ID == id);
                return toReturn;
            }
        }
        /// <summary>
        /// The IDs are tried in the order they are passed, and the first ID with any match wins.
        /// With ids ("a", "b") and nodes [b, a], the node with ID "a" is returned.
        /// </summary>
        internal ACSNode_Read this[string name, params string[] id]
        {
            get
            {
                ACSNode_Read toReturn = null;
                var arrayed = this.Nodes.Where((n) => n.Text == name).ToArray();
                foreach (var i in id)
                {
                    toReturn = arrayed.FirstOrDefault((n) => n.ID == i);
                    if (toReturn != null)
                    {
                        return toReturn;
                    }
                }
                return null;
            }
        }
    }

    class ACSLevel_Read : ACSBase_Read
    {
        public string BeginToken;
        public string EndToken;
        public string NextToken;
        public List<ACSGroup_Read> Groups;

        internal ACSLevel_Read() : base()
        {
            this.Groups = new List<ACSGroup_Read>();
        }

        internal ACSGroup_Read GetGroup(string name)
        {
            return this.Groups.FirstOrDefault((g) => g.Name == name);
        }
    }

    class ACSNode_Read : ACSBase_Read
    {
        public string Text;
        public string Prefix;
        public string Suffix;
        public string After;
        public string ChildAfter;
        public string NextAfter;
        public string Comment;
        public string ID;
        public ACSNode Fixed;

        /// <summary>
        /// The base constructor has already created Nodes. A null or empty array returns early and
        /// leaves Text, ID and Comment null.
        /// </summary>
        internal ACSNode_Read(string[] source)
        {
            if (source == null || source.Length <= 0)
            {
                return;
            }
            this.Text = source[0];
            // Three or more items are read as text, ID and comment, and any extra items are
            // ignored. Two items are read as text and comment with an empty ID.
            if (source.Length >= 3)
            {
                this.ID = source[1];
                this.Comment = source[2];
            }
            else
            {
                if (source.Length >= 2)
                {
                    this.ID = "";
                    this.Comment = source[1];
                }
                else
                {
                    this.ID = "";
                    this.Comment = "";
                }
            }
        }

        internal ACSNode_Read(string text, string id, string comment)
        {
            this.Text = text;
            this.ID = id;
            this.Comment = comment;
            this.Nodes = new List<ACSNode_Read>();
        }

        internal void Fix()
        {
            this.Fixed = new ACSNode(this);
        }

        public override string ToString()
        {
            return this.Text + " " + this.ID;
        }
    }


    class ACSGroup_Read : ACSBase_Read
    {
        public string Name;

        internal ACSGroup_Read(string name) : base()
        {
            this.Name = name;
        }

        /// <summary>
        /// Overwrites the ID after the base Add has stored the node. For name "x" the ID becomes
        /// "[x]", so the indexers find group nodes only with that bracketed ID.
        /// </summary>
        internal override ACSNode_Read Add(string[] source)
        {
            var node = base.Add(source);
            node.ID = "[" + this.Name + "]";
            return node;
        }
        internal override void Add(ACSNode_Read node)
        {
            node.ID = "[" + this.Name + "]";
            base.Add(node);
        }

        public override string ToString()
        {
            return "[" + this.Name + "]";
        }

    }
}
