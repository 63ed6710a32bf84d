/*
 * Snaps an UpDown control's value to the nearest multiple of its Step when it loses focus, and
 * re-reads the bound value whenever a limit-related property changes.
 */
using System;
using Syncfusion.Windows.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace IXNEREN.Controls
{
	public partial class Con_UIntVal : UserControl
	{
		public Con_UIntVal()
		{
			this.InitializeComponent();
		}

        void UpDown_LostFocus(object sender, RoutedEventArgs e)
        {
            double? value;
            if (sender is UpDown)
            {
                value = (sender as UpDown).Value;
                if (value == null) return;
            }
            else return;

            // A step of 1 needs no snapping. Otherwise Math.Round rounds halves to even: value 10
            // with step 4 gives 2.5, which rounds to 2 and is stored as 8.
            if ((sender as UpDown).Step == 1) return;
            (sender as UpDown).Value = (uint)(Math.Round((double)((sender as UpDown).Value / (sender as UpDown).Step)) * (sender as UpDown).Step);
        }
        void UpDown_LimitValueChanged(System.Windows.DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpDown ud = d as UpDown;
            // Pulls the current source value of the Value binding back into the control.
            System.Windows.Data.BindingExpression expression = BindingOperations.GetBindingExpression(ud, UpDown.ValueProperty);
            expression.UpdateTarget();
        }
    }
}
