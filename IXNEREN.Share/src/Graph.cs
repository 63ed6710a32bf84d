using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Share
{
    /// <summary>
    /// Этот класс содержит список вершин и ребер графа.
    /// Может добавлять и удалять вершины и ребра,
    /// рефакторить граф и вставлять вершину в любое место.
    /// </summary>
    public class Graph
    {
        /// <summary>
        /// Список вершин.
        /// </summary>
        public List<INode> Nodes { get; private set; }

        /// <summary>
        /// Список ребер.
        /// </summary>
        public List<IEdge> Edges { get; private set; }

        /// <summary>
        /// Решатель для поиска циклов и путей.
        /// </summary>
        public DFSSolver DFS;

        /// <summary>
        /// Конструктор который инициализирует всё
        /// пустыми списками.
        /// </summary>
        public Graph()
        {
            // These same list objects are shared with the DFSSolver, so Nodes and Edges must never
            // be replaced with new lists.
            Nodes = new List<INode>();
            Edges = new List<IEdge>();
            DFS = new DFSSolver(Nodes, Edges);
        }

        /// <summary>
        /// Метод добавления вершины в граф.
        /// </summary>
        /// <param name="node">Вершина графа</param>
        public void AddNode(INode node)
        {
            if (node == null)
                return;
            Nodes.Add(node);
            // Neighbour links are created only for edges whose two end nodes are both in the
            // graph. So an edge can be added before its nodes.
            foreach (var edge in Edges.Where(x => x.Head == node || x.Tail == node))
            {
                if (edge.Head != null && Nodes.Contains(edge.Head) &&
                    edge.Tail != null && Nodes.Contains(edge.Tail))
                {
                    edge.Head.Neighbors.Add(edge.Tail);
                    edge.Tail.Neighbors.Add(edge.Head);
                }
            }
        }

        /// <summary>
        /// Удаляет вершину из списка.
        /// </summary>
        /// <param name="remNode">Вершина для удаления</param>
        /// <returns>Вернет false, если в списке не было вершины.</returns>
        public bool RemoveNode(INode remNode)
        {
            bool success = Nodes.Remove(remNode);
            if (success)
            {
                // This form keeps the edges, which then point to a node that is no longer in the
                // graph.
                foreach (INode node in Nodes.Where(x => x.Neighbors.Contains(remNode)))
                {
                    node.Neighbors.Remove(remNode);
                }
            }

            return success;
        }

        /// <summary>
        /// Удаляет вершину из графа и все связанные с ним ребра
        /// </summary>
        /// <param name="remNode">Вершина для удаления</param>
        /// <param name="withEdges">Удаление ребра вместе с вершиной</param>
        /// <returns>true если вершина удалилась</returns>
        public bool RemoveNode(INode remNode, bool withEdges)
        {
            bool success = RemoveNode(remNode);
            if (success && withEdges)
            {
                // Edges whose Head or Tail is the removed node are dropped.
                foreach (IEdge edge in Edges.Where(x => Equals(x.Head, remNode) || Equals(x.Tail, remNode
                    )).ToArray())
                {
                    Edges.Remove(edge);
                }
            }

            return success;
        }

        /// <summary>
        /// Метод вставки вершины в граф.
        /// </summary>
        /// <param name="newNode">Вершина графа</param>
        /// <param name="place">Ребро к которому вершину нужно вставить</param>
        /// <returns>Ребра которым нужно назначить порты и состояния нового свича</returns>
        public IEdge[] InsertNode(INode newNode, IEdge place)
        {
            List<IEdge> result = new List<IEdge>();
            if (newNode == null || place == null)
            {
                return null;
            }

            // Any neighbour list the new node had before is thrown away.
            newNode.Neighbors = new List<INode>();

            AddNode(newNode);

            if (place.Head != null && place.Tail != null)
            {
                // The placed edge is split A-B into A-new and new-B. Both clones keep the old
                // ports on the far ends, and the port on the new node's side is cleared.
                IEdge edge1 = (IEdge)place.Clone();
                IEdge edge2 = (IEdge)place.Clone();
                edge1.Tail = newNode;
                edge1.TailPort = null;
                AddEdge(edge1);

                edge2.Head = newNode;
                edge2.HeadPort = null;
                AddEdge(edge2);
                result.Add(edge1);
                result.Add(edge2);
                // The old edge is removed last, so the links added for the clones are kept. Note
                // that Remove drops only one A-B entry from each neighbour list.
                RemoveEdge(place);
            }
            else if (place.Head != null)
            {
                place.Tail = newNode;
                place.Head.Neighbors.Add(newNode);
                newNode.Neighbors.Add(place.Head);
                result.Add(place);
            }
            else if (place.Tail != null)
            {
                place.Head = newNode;
                place.Tail.Neighbors.Add(newNode);
                newNode.Neighbors.Add(place.Tail);
                result.Add(place);
            }
            else
            {
                return null;
            }

            // When a full edge is split, the array that comes back holds the two new edges.
            return result.ToArray();
        }

        /// <summary>
        /// Метод добавления ребра в граф.
        /// </summary>
        /// <param name="edge">Ребро графа</param>
        public void AddEdge(IEdge edge)
        {
            if (edge != null)
            {
                Edges.Add(edge);
                if (edge.Head != null && Nodes.Contains(edge.Head) &&
                    edge.Tail != null && Nodes.Contains(edge.Tail))
                {
                    edge.Head.Neighbors.Add(edge.Tail);
                    edge.Tail.Neighbors.Add(edge.Head);
                }
            }
        }


        /// <summary>
        /// Метод удаления ребра из графа.
        /// </summary>
        /// <param name="remEdge">Ребро графа</param>
        /// <returns></returns>
        public bool RemoveEdge(IEdge remEdge)
        {
            if (remEdge == null)
                return false;
            if (Edges.Contains(remEdge))
            {
                try
                {
                    if (remEdge.Head != null && remEdge.Tail != null)
                    {
                        remEdge.Head.Neighbors.Remove(remEdge.Tail);
                        remEdge.Tail.Neighbors.Remove(remEdge.Head);
                    }

                    Edges.Remove(remEdge);
                    return true;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return false;
        }
    }
}
