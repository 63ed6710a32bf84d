/*
 * Draws a translucent green circle of radius 20 with a navy 1.5-wide outline, centred on the
 * bottom-right corner of the adorned element's desired size, so it overlaps that corner by half.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace TopologyGraphic.Adorners
{
    public class ExpandAdorner : Adorner
    {
        public ExpandAdorner(FrameworkElement adornedElement)
            : base(adornedElement){}
        protected override void OnRender(DrawingContext drawingContext)
        {
            Rect adornedElementRect = new Rect(AdornedElement.DesiredSize);
            SolidColorBrush renderBrush = new SolidColorBrush(Colors.Green);
            renderBrush.Opacity = 0.2;
            Pen renderPen = new Pen(new SolidColorBrush(Colors.Navy), 1.5);
            drawingContext.DrawEllipse(renderBrush,renderPen,adornedElementRect.BottomRight,20,20);
        }
    }
}
