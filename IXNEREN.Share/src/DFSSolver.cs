using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Share
{
    /// <summary>
    /// Этот класс позволяет выполнить обход графа J(G).
    /// </summary>
    public class DFSSolver
    {
        /// <summary>
        /// Список вершин.
        /// </summary>
        private List<INode> Nodes;

        /// <summary>
        /// Список ребер.
        /// </summary>
        private List<IEdge> Edges;

        /// <summary>
        /// Путь или цикл.
        /// </summary>
        private List<INode> bestWay = new List<INode>();

        /// <summary>
        /// Конструктор класса DFSSolver для обхода графа
        /// </summary>
        /// <param name="graphNodes">Граф вершин</param>
        /// <param name="graphEdges">Граф ребер</param>
        public DFSSolver(List<INode> graphNodes, List<IEdge> graphEdges)
        {
            Nodes = graphNodes;
            Edges = graphEdges;
        }

        /// <summary>
        /// Метод в котором происходит обход графа и выводится цепь
        /// или цикл с максимальной длиной.
        /// </summary>
        /// <returns>Список вершин, цепи или цикла</returns>
        public List<INode> MaxCircle()
        {
            // The solver stores the lists it was given by reference, not copies. Graph passes its
            // own lists, so changes to the graph are seen here.
            bestWay.Clear();
            SetStateAll(State.Fresh); //подготовка вершин и ребер
            // All states are reset after every start node. So each node is tried as a start, and
            // the Where runs again for each one. The cost grows exponentially with graph size.
            foreach (INode node in Nodes.Where(x => x.State == State.Fresh))
            {
                List<INode> way = new List<INode>
                {
                    node
                };
                // A graph with one node and no edges still gives a path of that single node. An
                // empty node list gives an empty result.
                if (bestWay.Count == 0)
                    bestWay.Add(node);
                Expand(way); //обход всех вершин
                SetStateAll(State.Fresh);
            }

            return bestWay;
        }

        /// <summary>
        /// Метод реализующий обход вершин и ребер и поиск цепоченых путей.
        /// </summary>
        /// <param name="way">Цепь вершин</param>
        private void Expand(List<INode> way)
        {
            INode node = way.Last();
            node.State = State.Open;
            // Once any cycle is found, plain paths never replace it, however long they are. Cycles
            // are always preferred over paths.
            if (!IsRing(bestWay) && bestWay.Count < way.Count)
            {
                List<INode> intermediate = new List<INode>(way);
                bestWay.Clear();
                bestWay.AddRange(intermediate);
            }

            // An edge can be followed from its Head. It can also be followed from its Tail, but
            // only when it is not oriented. Closed edges are skipped.
            List<IEdge> toExpand = Edges.Where(x => (x.Head == node || (!x.Orientation && x.Tail == node)) &&
                                                    x.State != State.Close).ToList();
            toExpand.All(x =>
            {
                x.State = State.Open;
                return true;
            });

            foreach (IEdge edge in toExpand)
            {
                INode neighbor = edge.GetNeighbor(node);
                // Each edge is closed before going deeper, so it is used at most once on a branch.
                // This stops the walk from going back along the edge it came in on.
                edge.State = State.Close;
                if (neighbor != null &&
                    neighbor.State == State.Fresh)
                {
                    List<INode> wayCopy = new List<INode>(way);
                    wayCopy.Add(neighbor);
                    Expand(wayCopy);
                    neighbor.State = State.Close;
                }
                else
                {
                    // The neighbour was already visited, so this path ends here. If the neighbour
                    // is the start node, the path becomes a ring. Example: A-B-C-A gives a ring of
                    // 4 entries.
                    List<INode> wayCopy = new List<INode>(way);
                    wayCopy.Add(neighbor);
                    if (IsRing(wayCopy))
                    {
                        if (bestWay.Count < wayCopy.Count || !IsRing(bestWay))
                        {
                            bestWay.Clear();
                            bestWay.AddRange(wayCopy);
                        }
                    }
                    else
                    {
                        if (!IsRing(bestWay) && bestWay.Count < wayCopy.Count)
                        {
                            bestWay.Clear();
                            bestWay.AddRange(wayCopy);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод определения циклов.
        /// </summary>
        /// <param name="way">Список вершин</param>
        /// <returns>True - ресли цикл и False -
        /// если не цикл</returns>
        private bool IsRing(List<INode> way)
        {
            // A ring is a path whose first and last entries are the same node, with a length of at
            // least 2.
            return way.Count > 1 && way.First() == way.Last();
        }

        /// <summary>
        /// Метод устанавливающий всем вершинам и ребрам
        /// определенное состояние.
        /// </summary>
        /// <param name="state">Состояние</param>
        private void SetStateAll(State state)
        {
            foreach (INode node in Nodes)
                node.State = state;
            foreach (IEdge edge in Edges)
                edge.State = state;
        }
    }
}
