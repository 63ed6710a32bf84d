/*
 * Category-view graphic that adds nothing to GraphicGraphic: its only constructor runs the base
 * constructor, so every behaviour is inherited.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Syncfusion.Windows.Diagram;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.Global;

namespace TopologyGraphic.Core.Category
{
    public class CategoryGraphic : GraphicGraphic
    {
        public CategoryGraphic():base()
        { 
        }
    }
}
