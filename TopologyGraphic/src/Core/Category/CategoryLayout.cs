/*
 * Fills and lays out the category diagram. AddBlocks accepts only the main diagram and skips
 * blocks that already have a node. It gives each new node a level, a context menu and double-click
 * action chosen by block type, and drag handlers, then puts it in both DiagramModel and Graphic.
 * LayoutRefresh runs a three-level tree layout while collection-change events are off. Line drag
 * handlers tint a line red while a node is dragged over it and restore the saved stroke
 * afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syncfusion.Windows.Diagram;
using TopologyGraphic.Enums;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.Global;
using TopologyGraphic.Utility;

namespace TopologyGraphic.Core.Category
{
    public class CategoryLayout : GraphicLayout
    {
        public CategoryLayout(Syncfusion.Windows.Diagram.DiagramView diagramView, CategoryGraphic category) : base(diagramView)
        {
            Graphic = category;
            IsDragOverLine = false;
        }
        protected override void LayoutRefresh()
        {
            // Collection-change handling is off so the node moves made by the tree layout do not
            // trigger its handlers; it is turned back on after the layout runs.
            DisableCollectionChangedEvents = true;

            new CategoryTreeLayout(DiagramModel, DiagramView)
            {
                // Each level gets one block type: Cfg_BlockDevMini on A, Cfg_BlockRing on B,
                // Cfg_BlockDevTemp on C.
                Level_A = { typeof(Cfg_BlockDevMini) },
                Level_B = { typeof(Cfg_BlockRing) },
                Level_C = { typeof(Cfg_BlockDevTemp) }
            }.RefreshLayout();
            DisableCollectionChangedEvents = false;
        }
        protected override void AddBlocks(IEnumerable<Cfg_Block> blocks, DiagramType type)
        {
            if (type.Equals(DiagramType.MainDiagram))
            {
                foreach (var block in blocks)
                {

                    // A block that already has a node in the model is skipped, so passing the same
                    // blocks twice adds nothing the second time.
                    var node = GraphicElement.FindNode(DiagramModel, block);

                    if (node == null)
                    {
                        node = CreateNode(block);

                        node.Level = 1;
                        if (block is Cfg_BlockDevMini)
                        {
                            node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.CategoryFrontpanel);
                            node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.CategoryFrontpanel);
                        }
                        else if (block is Cfg_BlockRing)
                        {
                            node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.CategoryRing);
                            node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.CategoryRing);
                        }
                        else if (block is Cfg_BlockDevTemp)
                        {
                            node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.TopologyTemp);
                            node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.TopologyTemp);
                        }
                        else if (block is Cfg_BlockRstp || block is Cfg_BlockTopology)
                        {
                            node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.CategoryRstp);
                            node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.CategoryRstp);
                        }
                        else
                        {
                            // An unmatched block type throws before its node is added, but nodes
                            // for blocks earlier in the same sequence stay in the model and
                            // graphic.
                            throw new NotImplementedException("Neni prirazena akce pri dvojkliku nebo vyvolani kontextove nabidky.");
                        }

                        // Handlers are attached once per newly created node, since existing nodes
                        // never reach this point.
                        node.DragEnter += Diagram_NodeDragEnter;
                        node.DragOver += Diagram_NodeDragOver;
                        node.DragLeave += Diagram_NodeDragLeave;
                        node.Loaded += node_Loaded;


                        DiagramModel.Nodes.Add(node);
                        Graphic.AddNode(node);
                    } 
                }
            }
            else
            {
                // Any diagram type other than MainDiagram is rejected; the message carries the
                // source file and position read from the current stack frame.
                throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
     
        }
        protected override Node CreateNode(Cfg_Block block)
        {
            // After the shared creation step, delete permission is set from the block and the
            // node's edge collection is watched.
            var node =  GraphicElement.CreateNode(block);
            SetAllowDelete(node, block);
            node.Edges.CollectionChanged += Edges_CollectionChanged;
            return node;
        }
        public bool IsDragOverLine { get; set; }
        private void Line_DragOver(object sender, DragEventArgs e)
        {
            // The effect starts at None and becomes Move only when the dragged data holds a Node;
            // marking the event handled keeps later handlers from changing it.
            e.Effects = DragDropEffects.None;
            if (e.Data.GetDataPresent(typeof(Node)))
            {
                e.Effects = DragDropEffects.Move;
            }
            e.Handled = true;
        }

        private void Line_DragEnter(object sender, DragEventArgs e)
        {
            var line = (IxnerenLineConnector) sender;
            if (line == null) return;
            if (e.Data.GetDataPresent(typeof(Node)))
            {
                // The current stroke is saved in er before recolouring so DragLeave can put it
                // back.
                er = line.LineStyle.Stroke;
                line.LineStyle.Stroke = Brushes.Red;
                line.HeadDecoratorStyle.Stroke = Brushes.Red;
                line.TailDecoratorStyle.Stroke = Brushes.Red;
                IsDragOverLine = true;
            }
        }

        private void Line_DragLeave(object sender, DragEventArgs e)
        {
            // er is only set by a DragEnter carrying a Node, so a leave without one changes
            // nothing; clearing er makes a second leave a no-op.
            if (er != null)
            {
                var line = (IxnerenLineConnector)sender;
                if (line == null) return;
                line.LineStyle.Stroke = er;
                line.HeadDecoratorStyle.Stroke = er;
                line.TailDecoratorStyle.Stroke = er;
                er = null;
                IsDragOverLine = false;
            }
        }


    }
}
