using System;
using System.Collections.Generic;

namespace Netzplan
{
    /// <summary>
    /// Holds one task of the network plan: its name, its duration, its links to parent and child
    /// tasks, its early and late start and end, and four buffer values. NetzPlanMain.xmlToDict
    /// creates each node with empty lists and zero times and links the nodes both ways.
    /// calcFruehStart, calcSpaetStart and calcPuffer then write the other fields.
    /// </summary>
    public class Node : IEquatable<Node>
    {
        public string name;
        public int duration;
        public List<Node> parents = new List<Node>();
        public List<Node> children = new List<Node>();
        public int fruehStart;
        public int fruehEnd;
        public int spaetStart;
        public int spaetEnd;
        public int gesamtPuffer;
        public int freierPuffer;
        public int freierRPuffer;
        public int unabhaengPuffer;

        public Node(string name, int duration, List<Node> parents, List<Node> children, int fruehStart, int fruehEnd, int spaetStart, int spaetEnd)
        {
            this.name = name;
            this.duration = duration;
            // The lists passed in are stored as they are and replace the field initializers, so
            // the caller and the node share them.
            this.parents = parents;
            this.children = children;
            this.fruehStart = fruehStart;
            this.fruehEnd = fruehEnd;
            this.spaetStart = spaetStart;
            this.spaetEnd = spaetEnd;
        }

        public override string ToString()
        {
            string parentNames = "";
            string childNames = "";
            foreach (var x in parents)
            {
                parentNames = parentNames + x.name + " ";
            }
            foreach (var x in children)
            {
                childNames = childNames + x.name + " ";
            }
            // Fields are joined by semicolons, and each linked name is followed by a space. Task A
            // lasting 3, with no parents and child B, gives "A;3;0;3;0;3;;B " with a trailing
            // space.
            return "" + name + ";" + duration + ";" + fruehStart + ";" + fruehEnd + ";" + spaetStart + ";" + spaetEnd + ";" + parentNames + ";" + childNames;
        }

        public string getParents()
        {
            string names = "";
            foreach (var x in this.parents)
            {
                names = names + x.name + " ";
            }
            return names;
        }

        public string getChildren()
        {
            string names = "";
            foreach (var y in this.children)
            {
                names = names + y.name + " ";
            }
            return names;
        }
        public bool Equals(Node other)
        {
            // Parents and children are compared by reference, so nodes whose links hold the same
            // names in separate lists are not equal.
            bool test = (this.name == other.name) && (this.parents == other.parents) && (this.children == other.children) && (this.duration == other.duration);
            return test;
        }
    }
}
