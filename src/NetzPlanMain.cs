using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Netzplan
{
    public partial class NetzPlanMain
    {
        public Dictionary<string, Node> allNodes = new Dictionary<string, Node>();
        public XDocument currDoc;

        public void xmlToDict(string path)
        {
            // The document is kept in currDoc so the loaded file stays reachable after parsing.
            currDoc = XDocument.Load(path);
            // Reads every "Vorgang" element one level below the root. queryWithZielvorgang
            // keeps only those that have a "Zielvorgang" child.
            var queryVorgaenge = from root in currDoc.Elements()
                                 from vorgang in root.Elements("Vorgang")
                                 select vorgang;

            var queryWithZielvorgang = from root in currDoc.Elements()
                                       from vorgang in root.Elements("Vorgang")
                                       where vorgang.Element("Zielvorgang") != null
                                       select vorgang;

            // All nodes are created before any edge is added, so both ends of every link can be
            // looked up in allNodes. A repeated Name replaces the earlier node. A task without
            // "Dauer" lasts 0.
            foreach (var x in queryVorgaenge)
            {
                if (x.Attribute("Name") != null)
                {
                    Node node = new Node(x.Attribute("Name").Value, Convert.ToInt32((string)x.Attribute("Dauer")), new List<Node>(), new List<Node>(), 0, 0, 0, 0);
                    allNodes[x.Attribute("Name").Value] = node;
                }
            }

            // The task named in "Zielvorgang" becomes the parent and the enclosing task the child.
            // If either name was never created, the lookup throws KeyNotFoundException.
            foreach (XElement y in queryWithZielvorgang)
            {
                string par = y.Element("Zielvorgang").Attribute("Name").Value;
                string kind = y.Attribute("Name").Value;
                allNodes[kind].parents.Add(allNodes[par]);
                allNodes[par].children.Add(allNodes[kind]);
            }
        }

        /// <summary>
        /// Earliest start is the largest earliest end among the parents, or 0 with no parents. For
        /// example, parents ending at 3 and 5 give start 5, and with duration 2 the end is 7.
        /// </summary>
        public void calcFruehStart(string[] nodes)
        {
            List<string> children = new List<string>();
            foreach (string s in nodes)
            {
                foreach (Node n in allNodes[s].children)
                {
                    children.Add(n.name);
                }
                int maxStart = 0;
                foreach (Node nodeParent in allNodes[s].parents)
                {
                    if (nodeParent.fruehEnd > maxStart)
                    {
                        maxStart = nodeParent.fruehEnd;
                    }
                }
                allNodes[s].fruehStart = maxStart;
                allNodes[s].fruehEnd = allNodes[s].fruehStart + allNodes[s].duration;
            }
            // Goes on with each distinct child once, so a child reached again after a later parent
            // is computed anew.
            if (children.Count > 0)
            {
                calcFruehStart(children.Distinct().ToArray());
            }
        }

        /// <summary>
        /// The project's late end is the latest earliest end of any task. Late times are then
        /// pushed backwards from the task named by project.
        /// </summary>
        public void calcSpaetStart(string project)
        {
            int projectDuration = allNodes.Values.Max(node => node.fruehEnd);
            allNodes[project].spaetStart = 0;
            allNodes[project].spaetEnd = projectDuration;
            HashSet<string> visited = new HashSet<string>();
            calcSpaetStartHelper(visited, project, projectDuration);
        }

        /// <summary>
        /// visited holds the parents already reached. Such a parent is recursed into again only when
        /// its late end is lowered, so its predecessors follow.
        /// </summary>
        private void calcSpaetStartHelper(HashSet<string> visited, string name, int spaetEnd)
        {
            allNodes[name].spaetEnd = spaetEnd;
            allNodes[name].spaetStart = spaetEnd - allNodes[name].duration;
            foreach (var parent in allNodes[name].parents)
            {
                // For a parent already visited, its spaetEnd is only lowered to this node's
                // spaetStart, never raised.
                if (visited.Contains(parent.name))
                {
                    if (parent.spaetEnd > allNodes[name].spaetStart)
                    {
                        calcSpaetStartHelper(visited, parent.name, allNodes[name].spaetStart);
                    }
                    continue;
                }
                visited.Add(parent.name);
                // On a first visit the parent's late end is this node's spaetStart.
                calcSpaetStartHelper(visited, parent.name, allNodes[name].spaetStart);
            }
        }


        public void calcPuffer()
        {
            foreach (Node node in allNodes.Values)
            {
                // Total slack is late start minus early start. For example, a task with early
                // start 4 and late start 7 has slack 3.
                node.gesamtPuffer = node.spaetStart - node.fruehStart;
                if (node.children.Count > 0)
                {
                    // Free slack is the earliest child start minus this node's early end. For
                    // example, children starting at 9 and 10 after an early end of 6 give 3.
                    node.freierPuffer = node.children.Min(child => child.fruehStart) - node.fruehEnd;
                }
                else
                {
                    node.freierPuffer = node.spaetEnd - node.fruehEnd;
                }
                if (node.parents.Count > 0)
                {
                    node.freierRPuffer = node.spaetStart - node.parents.Max(par => par.spaetEnd);
                }
                else
                {
                    node.freierRPuffer = node.spaetStart;
                }
                // The end task takes its own spaetEnd for its children, a start task 0 for its parents.
                int minChild = node.children.Count > 0 ? node.children.Min(child => child.fruehStart) : node.spaetEnd;
                int maxParent = node.parents.Count > 0 ? node.parents.Max(par => par.spaetEnd) : 0;
                // Never below 0.
                node.unabhaengPuffer = Math.Max(minChild - maxParent - node.duration, 0);
            }
        }
    }
}
