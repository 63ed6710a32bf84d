/*
 * A ComboBox that re-marks every preview mouse-up as unhandled so later handlers still receive it,
 * and on initialization takes a new style based on the ComboBox style found in its resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace IXNEREN.Controls
{
    public class ComboBoxExt : ComboBox
    {
        public ComboBoxExt()
        {
            // Registered with handledEventsToo set to true, so this runs even after another
            // handler has marked the event handled.
            AddHandler(PreviewMouseUpEvent, new MouseButtonEventHandler(PreviewMouseUpHandler), true);

            Initialized += ComboBoxExt_Initialized;
        }

        private void ComboBoxExt_Initialized(object sender, EventArgs e)
        {
            Style = new Style(typeof(ComboBox), (Style)FindResource(typeof(ComboBox)));
        }


        private void PreviewMouseUpHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
    }
}
