/*
 * Draws a movable text label next to a WPF element in the adorner layer. The constructor binds the
 * text and the offset to the element's Tag when the Tag is an IFormattedLabel, so dragging the
 * label writes back to the Tag's RelativePosition. A click toggles selection. A static list shared
 * by every instance keeps at most one label selected, and a selected label is drawn with a box and
 * a dashed leader line and can be dragged. Each layout pass of the adorned element starts a short
 * timer whose tick re-renders the label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Threading;
using System.Globalization;
using IXNEREN.Share;
using System.Windows.Controls;

namespace TopologyGraphic.Adorners
{
    public class DescriptionAdorner : Adorner
    {
        /// <summary>
        /// Shared by all DescriptionAdorner instances. UnselectAll empties it before a new entry is
        /// added, so it holds at most one adorner.
        /// </summary>
        static List<DescriptionAdorner> selectedAdorners = new List<DescriptionAdorner>();
        /// <summary>
        /// Per-instance flag. OnRender uses it to draw the selection box and leader line, and it
        /// gates dragging and event forwarding.
        /// </summary>
        bool IsSelected;

        #region constructors
        public DescriptionAdorner(FrameworkElement adornedElement) : base(adornedElement)
        {
            // Without an IFormattedLabel Tag nothing is bound, so the label shows the fixed
            // invalid-object text at the default offset.
            if (adornedElement.Tag is ShareIxneren.Interfaces.IFormattedLabel)
            {
                //Formated text binding
                var binding = new Binding() { Path = new PropertyPath("FormattedString"), Source = adornedElement.Tag };
                BindingOperations.SetBinding(this, FormattedStringProperty, binding);
                // TwoWay, so MoveVect changes made while dragging are written back to the Tag's
                // RelativePosition, and changes to RelativePosition move the label.
                binding = new Binding() { Path = new PropertyPath("RelativePosition"), Source = adornedElement.Tag, Mode = BindingMode.TwoWay };
                BindingOperations.SetBinding(this, MoveVectProperty, binding);
            }
            else
                FormattedString = _invalidText;

            // The tick handler is attached once here, before the LayoutUpdated subscription below
            // can start the timer.
            InitTimer(delayedLayoutUpdateTimer);

            // OnRender places the label from the element's DesiredSize, so the label must be
            // redrawn after the element's layout changes. The handler only starts the timer, and
            // the redraw happens on the tick.
            AdornedElement.LayoutUpdated += DescriptionAdorner_LayoutUpdated;
            this.MouseLeftButtonDown += DescriptionAdorner_MouseLeftButtonDown;
            this.MouseLeftButtonUp += DescriptionAdorner_MouseLeftButtonUp;
            this.MouseMove += DescriptionAdorner_MouseMove;
        }

        private void DescriptionAdorner_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging needs a selected label and a pressed left button. startDragPoint is only
            // set by a press made while already selected, so the click that selects a label does
            // not move it.
            if(IsSelected && e.LeftButton == MouseButtonState.Pressed)
            {
                Mouse.SetCursor(Cursors.SizeAll);
                Point curPoint = e.GetPosition(AdornedElement);
                // Adds only the movement since the previous event, then resets the start point.
                // Example: start (10,10), mouse at (15,12): MoveVect (40,5) becomes (45,7), and
                // the next delta is measured from (15,12).
                MoveVect += curPoint - startDragPoint;
                startDragPoint = curPoint;
                this.InvalidateVisual();
                this.UpdateLayout();
            }
        }

        Point startDragPoint;
        private void DescriptionAdorner_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A label centred on its element cannot be selected: the release is marked handled, so
            // the toggle below is skipped.
            if (this.HorizontalAlignment == HorizontalAlignment.Center && this.VerticalAlignment == VerticalAlignment.Center)
                e.Handled = true;
            if (!e.Handled)
            {
                IsSelected = !IsSelected;
                if (IsSelected)
                {
                    // Every other selection is cleared first so only one label is selected at a
                    // time. This adorner is not in the list yet, so the loop does not touch it.
                    UnselectAll();
                    selectedAdorners.Add(this);
                }
                else
                {
                    selectedAdorners.Remove(this);
                    Mouse.SetCursor(Cursors.Arrow);
                }

                this.InvalidateVisual();
                this.UpdateLayout();
                e.Handled = true;
            }
        }

        private void DescriptionAdorner_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to the adorned element, the same frame MouseMove uses,
            // so the deltas match.
            if(IsSelected)
                startDragPoint = e.GetPosition(AdornedElement);
        }

        int repeatLayoutUpdateCounter = 0;
        private DispatcherTimer delayedLayoutUpdateTimer = new DispatcherTimer();
        private void dt_Tick(object sender, EventArgs e)
        {
            // Stopped first so each start of the timer produces one redraw instead of one every 20
            // ms.
            delayedLayoutUpdateTimer.Stop();

            this.InvalidateVisual();
            this.UpdateLayout();
        }

        private void DescriptionAdorner_LayoutUpdated(object sender, EventArgs e)
        {
            delayedLayoutUpdateTimer.Start();
        }

        /// <summary>
        /// Public handler that re-raises the received routed event on this adorner, but only while
        /// it is selected.
        /// </summary>
        public void Adorner_AnyEvent(object sender, RoutedEventArgs e)
        {
            if (IsSelected)
                this.RaiseEvent(e);
        }

        void UnselectAll()
        {
            // Iterates over a copy because the loop removes items from the list.
            foreach (DescriptionAdorner a in selectedAdorners.ToArray())
            {
                a.IsSelected = false;
                selectedAdorners.Remove(a);
                a.InvalidateVisual();
                a.UpdateLayout();
            }
        }
        #endregion constructors

        #region methods
        private void InitTimer(DispatcherTimer dt)
        {
            dt.Tick += new EventHandler(dt_Tick);
            dt.Interval = new TimeSpan(0, 0, 0, 0, 20);
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Only the element's size is used, so the rect starts at (0,0) in the element's
            // coordinates, where the adorner draws.
            Rect adornedElementRect = new Rect(AdornedElement.DesiredSize);

            SolidColorBrush renderBrush;
            Pen pen;

            // Default placement: the text's top-left corner is the element's bottom-left corner
            // plus MoveVect. Example: a 100x50 element with the default MoveVect (40,5) puts the
            // text at (40,55).
            Point pTextLocation = new Point(adornedElementRect.BottomLeft.X + MoveVect.X, adornedElementRect.BottomLeft.Y + MoveVect.Y);
            if (this.HorizontalAlignment == HorizontalAlignment.Center && this.VerticalAlignment == VerticalAlignment.Center)
            {
                // Sets TextAlignment on the FormattedText object itself, so the X coordinate
                // becomes the text's horizontal centre; MoveVect is ignored here. Example: a
                // 100x50 element and a text 14 high give (50,18).
                FormattedString.TextAlignment = TextAlignment.Center;
                pTextLocation = new Point(adornedElementRect.Left + adornedElementRect.Width / 2, adornedElementRect.Top + adornedElementRect.Height / 2 - FormattedString.Height / 2);
            }
            else if (this.HorizontalAlignment == HorizontalAlignment.Left && this.VerticalAlignment == VerticalAlignment.Top)
            {
                // Top-left alignment puts the text just above the element, flush with its left
                // edge, and also ignores MoveVect.
                pTextLocation = new Point(adornedElementRect.Left, adornedElementRect.Top - FormattedString.Height);
            }
            Point pTextEndLocation = new Point(pTextLocation.X + FormattedString.Width, pTextLocation.Y + FormattedString.Height);

            Rect adornerRect = new Rect(pTextLocation, pTextEndLocation);

            if (IsSelected)
            {
                // Midpoint of the label rectangle. The dashed leader line runs from here to the
                // element's midpoint, pOrig.
                Point pElem = new Point(adornerRect.BottomLeft.X + (adornerRect.BottomRight.X - adornerRect.BottomLeft.X) / 2,
                    adornerRect.TopLeft.Y + (adornerRect.BottomLeft.Y - adornerRect.TopLeft.Y) / 2);
                Point pOrig = new Point(adornedElementRect.BottomLeft.X + (adornedElementRect.BottomRight.X - adornedElementRect.BottomLeft.X) / 2,
                    adornedElementRect.TopLeft.Y + (adornedElementRect.BottomLeft.Y - adornedElementRect.TopLeft.Y) / 2);

                renderBrush = new SolidColorBrush(Colors.WhiteSmoke);
                renderBrush.Opacity = 0.6;
                pen = new Pen(new SolidColorBrush(Colors.Black), 0.8);
                pen.DashStyle = new DashStyle(new double[] { 5 }, 5);
                drawingContext.DrawLine(pen, pElem, pOrig);

                pen = new Pen(new SolidColorBrush(Colors.Black), 0.3);
                drawingContext.DrawRectangle(renderBrush, pen, adornerRect);
            }


            // The invisible filled rectangle covers the whole text area, so clicks between glyphs
            // still reach the mouse handlers.
            renderBrush = new SolidColorBrush(Colors.Transparent);
            renderBrush.Opacity = 0;
            pen = new Pen();
            drawingContext.DrawText(FormattedString, pTextLocation);
            drawingContext.DrawRectangle(renderBrush, pen, adornerRect);
        }
        #endregion methods

        #region properties
        #region get nd set Vect
        public Vector MoveVect
        {
            get
            {
                return (Vector)GetValue(MoveVectProperty);
            }
            set
            {
                SetValue(MoveVectProperty, value);
            }
        }

        /// <summary>
        /// With the default offset (40,5), an unbound label sits 40 to the right of and 5 below the
        /// element's bottom-left corner.
        /// </summary>
        public static readonly DependencyProperty MoveVectProperty =
            DependencyProperty.Register("MoveVect", typeof(Vector), typeof(DescriptionAdorner),
            new PropertyMetadata(new Vector(40, 5)));
        #endregion get nd set Vect

        #region get nd set  LineDescriptionDependency
        public FormattedText FormattedString
        {
            get
            {
                return (FormattedText)GetValue(FormattedStringProperty);
            }
            set
            {
                SetValue(FormattedStringProperty, value);
            }
        }

        /// <summary>
        /// Default value of FormattedString, shown while no value has been set or bound.
        /// </summary>
        private static FormattedText _defaultText = new FormattedText("Unknown",
            CultureInfo.CurrentCulture,
            System.Windows.FlowDirection.LeftToRight,
                    new System.Windows.Media.Typeface("Verdana"),
                    11.0,
                    System.Windows.Media.Brushes.Black);
        private static readonly DependencyProperty FormattedStringProperty = DependencyProperty.Register("FormattedString", typeof(FormattedText), typeof(DescriptionAdorner),
            new PropertyMetadata(_defaultText));
        /// <summary>
        /// Assigned in the constructor when the Tag is not an IFormattedLabel. It is static, so all
        /// such adorners share one object.
        /// </summary>
        private static FormattedText _invalidText = new FormattedText("Object does not implement IDisplayedFormattedText.",
            CultureInfo.CurrentCulture,
            System.Windows.FlowDirection.LeftToRight,
                    new System.Windows.Media.Typeface("Verdana"),
                    11.0,
                    System.Windows.Media.Brushes.Black);
        #endregion get nd set  LineDescriptionDependency
        #endregion properties
    }
}
