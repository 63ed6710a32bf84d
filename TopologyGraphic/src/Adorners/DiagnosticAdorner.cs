/*
 * Draws a bold line of text just above the top-left corner of a WPF element in the adorner layer.
 * Callers set Text, which builds a new FormattedText for the FormattedString dependency property
 * that OnRender draws. It handles no mouse input. It is redrawn by a 20 ms timer that every layout
 * pass of the adorned element starts.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.Globalization;
using IXNEREN.Share;
using System.Windows.Controls;

namespace TopologyGraphic.Adorners
{
    public class DiagnosticAdorner : Adorner
    {
        static List<DescriptionAdorner> selectedAdorners = new List<DescriptionAdorner>();
        bool IsSelected;

        #region constructors
        public DiagnosticAdorner(FrameworkElement adornedElement) : base(adornedElement)
        {
            // The tick handler is attached before the layout subscription below can start the
            // timer.
            InitTimer(delayedLayoutUpdateTimer);

            AdornedElement.LayoutUpdated += DescriptionAdorner_LayoutUpdated;
        }

        Point startDragPoint;
        int repeatLayoutUpdateCounter = 0;
        private DispatcherTimer delayedLayoutUpdateTimer = new DispatcherTimer();
        private void dt_Tick(object sender, EventArgs e)
        {
            // Stopping on the tick makes each start produce a single redraw.
            delayedLayoutUpdateTimer.Stop();

            this.InvalidateVisual();
            this.UpdateLayout();
        }

        /// <summary>
        /// OnRender reads the element's DesiredSize, so the text is redrawn after the element's
        /// layout changes; the redraw itself runs on the timer tick.
        /// </summary>
        private void DescriptionAdorner_LayoutUpdated(object sender, EventArgs e)
        {
            delayedLayoutUpdateTimer.Start();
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
            Rect adornedElementRect = new Rect(AdornedElement.DesiredSize);

            Point pTextLocation = new Point(adornedElementRect.TopLeft.X, adornedElementRect.TopLeft.Y);
            
            // The text's bottom edge sits on the element's top edge. Example: text 14 high on an
            // element whose rect starts at (0,0) is drawn at (0,-14).
            pTextLocation = new Point(adornedElementRect.Left, adornedElementRect.Top - FormattedString.Height);

            SolidColorBrush renderBrush = new SolidColorBrush(Colors.Transparent);
            renderBrush.Opacity = 0;
            Pen pen = new Pen();
            drawingContext.DrawText(FormattedString, pTextLocation);


        }
        #endregion methods

        #region properties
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
        public string Text
        {
            // Reads back the plain string held by the current FormattedString.
            get { return FormattedString.Text; }
            set
            {
                // Each assignment replaces the FormattedText with a new black Verdana object of
                // size 11, using the shared culture setting. The property has no render-affecting
                // flag, so the change shows when the adorner is next rendered, such as on a timer
                // tick.
                FormattedString = new FormattedText(value, C_ShareGlobal.CurrentCultureInfo,
                    System.Windows.FlowDirection.LeftToRight,
                    new System.Windows.Media.Typeface("Verdana"),
                    11.0,
                    System.Windows.Media.Brushes.Black);
                // Bold is applied to the whole text, because no start index or length is given.
                FormattedString.SetFontWeight(System.Windows.FontWeights.Bold);
            }
        }
        private static FormattedText _defaultText = new FormattedText("",
            CultureInfo.CurrentCulture,
            System.Windows.FlowDirection.LeftToRight,
                    new System.Windows.Media.Typeface("Verdana"),
                    11.0,
                    System.Windows.Media.Brushes.Black);
        /// <summary>
        /// Public, so callers can bind to or set it directly. Its default is an empty text, which
        /// draws nothing.
        /// </summary>
        public static readonly DependencyProperty FormattedStringProperty =  
            DependencyProperty.Register( "FormattedString",typeof(FormattedText),typeof(DiagnosticAdorner),    
            new UIPropertyMetadata (new FormattedText("",
            CultureInfo.CurrentCulture,
            System.Windows.FlowDirection.LeftToRight,
                    new System.Windows.Media.Typeface("Verdana"),
                    11.0,
                    System.Windows.Media.Brushes.Black)));  

         #endregion get nd set  LineDescriptionDependency
      #endregion properties
   }
}
