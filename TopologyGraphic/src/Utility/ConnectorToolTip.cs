/*
 * Builds WPF tooltips for connectors, choosing the Opened handler by tooltip type and attaching
 * one shared Closed handler. Each call returns a new ToolTip. A type value that matches neither
 * case returns null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TopologyGraphic.Utility
{
    internal static class ConnectorToolTip
    {
        public static ToolTip AddToolTip(ConnectorToolTipType type)
        {
            ToolTip tt = null;

            switch (type)
            {
                case ConnectorToolTipType.PowerSupply:
                    tt = new ToolTip();
                    // The handlers are static, so they reach the tooltip only through the sender
                    // argument.
                    tt.Opened += new RoutedEventHandler(tt_OpenedPowerSupply);
                    tt.Closed += new RoutedEventHandler(tt_Closed);
                    break;

                case ConnectorToolTipType.IO:
                    tt = new ToolTip();
                    tt.Opened += new RoutedEventHandler(tt_OpenedIO);
                    tt.Closed += new RoutedEventHandler(tt_Closed);
                    break;
            }

            return tt;
        }

        private static void tt_OpenedPowerSupply(object sender, RoutedEventArgs e)
        {
            // Walks five parents up from the tooltip; GetParent rejects a null argument, so the
            // visual chain above the tooltip must be at least that deep.
            var ancestor = VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(VisualTreeHelper.GetParent((DependencyObject)sender)))));
        }

        private static void tt_OpenedIO(object sender, RoutedEventArgs e)
        {
        }		

        private static void tt_Closed(object sender, RoutedEventArgs e)
        {
        }
    }
}
