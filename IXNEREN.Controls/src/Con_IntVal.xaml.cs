/*
 * Code-behind for an integer-entry control built on a Syncfusion UpDown. When focus is lost, the
 * value is snapped to the nearest multiple of Step. If snapping changed it, the enclosing
 * device-config view model is told to abort its write, an error dialog lists the limits built by
 * GetValueRangeInfo, and the snapped value is written back. On load and on each value change, a
 * multi-range step table attached to the UpDown selects the step for the range holding the value.
 * Inside ranges that have a successor, and in the last range, the value is also trimmed down to a
 * multiple of that step.
 */
using IXNEREN.Share;
using IXNEREN.Translates;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_IntVal.xaml
    /// </summary>
    public partial class Con_IntVal : UserControl
    {
        public Con_IntVal ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns early if the sender is not an UpDown or has no value.
        /// </summary>
        private void UpDown_LostFocus (object sender, RoutedEventArgs e)
        {
            if (!(sender is Syncfusion.Windows.Shared.UpDown) || (sender as Syncfusion.Windows.Shared.UpDown).Value == null) { return; }

            Syncfusion.Windows.Shared.UpDown upDown = sender as Syncfusion.Windows.Shared.UpDown;
            // With Step 1 no snapping happens, so the typed value stays as it is.
            if (upDown.Step == 1)
                return;

            int value;
            double? x = upDown.Value;
            double? y = upDown.Step;
            // Value 17 with Step 5 gives 3.4, which rounds to 3, so the result is 15. Math.Round
            // uses round-half-to-even by default, so Value 25 with Step 10 gives 2.5, which rounds
            // to 2, so the result is 20 rather than 30.
            double? value_multiplo_step = x / y;
            value = (int)(System.Math.Round(value_multiplo_step.Value) * upDown.Step); // Es el número entero más próximo a k*Step

            // The dialog and the correction happen only when snapping moved the value.
            if (value != upDown.Value)
            {

                // The abort flag is raised before the modal dialog opens, so it is already set
                // while the dialog blocks.
                Con_DeviceConfig control = upDown.FindAncestor<Con_DeviceConfig>();
                if (control != null)
                {
                    Projects.VM_DeviceConfig vm = control.DataContext as Projects.VM_DeviceConfig;
                    if (vm != null)
                    {
                        vm.AbortWriteOperationInProgress = true;
                    }
                }

                // Informamos al usuario.
                string message = TM_Text.GivenValueIsNotValid + ".\n";
                // Bounds left at int.MinValue or int.MaxValue are left out of the message.
                message += GetValueRangeInfo((int)upDown.MinValue, (int)upDown.MaxValue, upDown.Step);
                // The value is corrected only after the user closes this modal dialog.
                Share.MessageBox.WPFMessageBox.Show(Application.Current.MainWindow,message, TM_Text.InvalidValue, Share.MessageBox.MessageBoxButton.OK, MessageBoxImage.Error);

                // Corregimos el valor del control UserField
                upDown.Value = value;
            }
        }

        private void UpDown_LimitValueChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Update the value property when the field_def is reloaded as this update durint the first time.
            var binding_Expression_Value = System.Windows.Data.BindingOperations.GetBindingExpression(d, Syncfusion.Windows.Shared.UpDown.ValueProperty);
            // Reads Value again from its binding source after a limit changes.
            binding_Expression_Value.UpdateTarget();
        }

        /// <summary>
        /// Builds a sentence from the limits that are actually set, such as "Min: 0, max: 100,
        /// step: 5.". Only the first part starts with a capital letter. A bound equal to
        /// int.MinValue or int.MaxValue, or a step of exactly 1, is left out. If nothing is set, an
        /// empty string is returned with no period.
        /// </summary>
        public static string GetValueRangeInfo (int minValue, int maxValue, double stepValue)
        {
            // Informamos al usuario de los límites (mínimo, máximo y stepValue )
            string rangeInfo = "";
            // Records whether an earlier part was written, which decides both the ", " separator
            // and which label gets capitalised.
            bool comaNeeded = false;
            if (minValue != int.MinValue)
            {
                string minString = TM_Text.MinimalValue;
                minString = char.ToUpper(minString[0]) + minString.Substring(1);
                rangeInfo += string.Format("{0}: {1}", minString, minValue);
                comaNeeded = true;
            }
            if (maxValue != int.MaxValue)
            {
                if (comaNeeded)
                {
                    rangeInfo += ", ";
                    rangeInfo += string.Format("{0}: {1}", TM_Text.MaximalValue, maxValue);
                }
                else
                {
                    string minString = TM_Text.MaximalValue;
                    minString = char.ToUpper(minString[0]) + minString.Substring(1);
                    rangeInfo += string.Format("{0}: {1}", minString, maxValue);
                }
                comaNeeded = true;
            }
            if (stepValue != 1)
            {
                if (comaNeeded)
                {
                    rangeInfo += ", ";
                    rangeInfo += string.Format("{0}: {1}", TM_Text.StepValue, stepValue);
                }
                else
                {
                    string stepString = TM_Text.StepValue;
                    stepString = char.ToUpper(stepString[0]) + stepString.Substring(1);
                    rangeInfo += string.Format("{0}: {1}", stepString, stepValue);
                }
                comaNeeded = true;
            }
            // The period is added only when at least one part was written.
            if (comaNeeded)
            {
                rangeInfo += ".";
            }
            return rangeInfo;
        }

        /// <summary>
        /// Utilidad para cuando el 'stepValue' tiene decimales.
        /// </summary>
        public static string GetValueRangeInfo (int minValue, int maxValue, double stepValue, int numberDecimalDigits)
        {
            // Informamos al usuario de los límites (mínimo, máximo y stepValue )
            string rangeInfo = "";
            bool comaNeeded = false;

            // Builds the display format, so two decimal digits gives "0.00".
            string format = "0";
            if (numberDecimalDigits > 0)
                format = format + "." + new string('0', numberDecimalDigits);

            if (minValue != int.MinValue)
            {
                // Inputs are scaled integers: a minimum of 1250 with two decimal digits is shown
                // as 12.50, using the current culture's decimal separator.
                double minValueAdjusted = minValue / System.Math.Pow(10, numberDecimalDigits);
                string minString = TM_Text.MinimalValue;
                minString = char.ToUpper(minString[0]) + minString.Substring(1);
                rangeInfo += string.Format("{0}: {1}", minString, minValueAdjusted.ToString(format));
                comaNeeded = true;
            }
            if (maxValue != int.MaxValue)
            {
                if (comaNeeded)
                {
                    rangeInfo += ", ";
                    rangeInfo += string.Format("{0}: {1}", TM_Text.MaximalValue, (maxValue / System.Math.Pow(10, numberDecimalDigits)).ToString(format));
                }
                else
                {
                    string minString = TM_Text.MaximalValue;
                    minString = char.ToUpper(minString[0]) + minString.Substring(1);
                    rangeInfo += string.Format("{0}: {1}", minString, (maxValue / System.Math.Pow(10, numberDecimalDigits)).ToString(format));
                }
                comaNeeded = true;
            }
            // The test uses the unscaled step, so a raw step of 1 (0.01 at two digits) is omitted,
            // while a raw step of 5 is shown as 0.05.
            if (stepValue != 1)
            {
                if (comaNeeded)
                {
                    rangeInfo += ", ";
                    rangeInfo += string.Format("{0}: {1}", TM_Text.StepValue, (stepValue / System.Math.Pow(10, numberDecimalDigits)).ToString(format));
                }
                else
                {
                    string stepString = TM_Text.StepValue;
                    stepString = char.ToUpper(stepString[0]) + stepString.Substring(1);
                    rangeInfo += string.Format("{0}: {1}", stepString, (stepValue / System.Math.Pow(10, numberDecimalDigits)).ToString(format));
                }
                comaNeeded = true;
            }
            if (comaNeeded)
            {
                rangeInfo += ".";
            }
            return rangeInfo;
        }

        /// <summary>
        /// Selects the step for the range that holds the current value, then writes both Step and
        /// Value back. Matching stops at the first range that fits. A null value fails every
        /// comparison, so it is written back unchanged.
        /// </summary>
        private void UpDown_ValueChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is Syncfusion.Windows.Shared.UpDown)) { return; }

            Syncfusion.Windows.Shared.UpDown upDown = d as Syncfusion.Windows.Shared.UpDown;
            double? value = upDown.Value;
            double stepValue = upDown.Step;

            // Buscamos el rango de valores que corresponde a la UserField.
            Share.MultiRangesStep<double> ranges = MultiStep.GetRanges(d);
            if (ranges == null)
            {
                return;
            }

            System.Collections.Generic.IEnumerable<Share.Range<double>> rangesEnumerable = ranges.GetRanges();
            // With no table, or only one range, the control keeps a single step.
            if (rangesEnumerable == null || rangesEnumerable.Count() <= 1)
            {
                return;
            }

            // The first range is checked separately. Example: the first range ends at 100 with
            // step 1, and the next range uses step 10. Stepping down from 100 by 10 gives 90,
            // which equals 100 − 10. Because 100 % 1 is 0, the value becomes 90 + (10 − 1) = 99,
            // the last step-1 value below the boundary. No remainder trim is applied in this
            // branch.
            Share.Range<double> currentRange = rangesEnumerable.First();
            Share.Range<double> nextRange = ranges.GetNextRange(currentRange);
            double currentModifiedStepValue = ranges.GetStepValue(currentRange);
            double nextModifiedStepValue = ranges.GetStepValue(nextRange);
            if (value < currentRange.Maximum && stepValue != currentModifiedStepValue)
            {
                // Caso: valor en el rango del primer elemento de la colección pero stepValue no es el del primer elemento.

                // Comprobamos si el valor correspondiente al stepValue asociado al siguiente elemento
                if (stepValue == nextModifiedStepValue && value == currentRange.Maximum - nextModifiedStepValue)
                {
                    // Ajustamos el valor de manera que es multiplo de la resolución del primer elemento de la colección.
                    if (currentRange.Maximum % currentModifiedStepValue != 0)
                        value = (int)(currentRange.Maximum / currentModifiedStepValue) * currentModifiedStepValue;
                    else
                        value = value + (stepValue - currentModifiedStepValue);
                }

                stepValue = currentModifiedStepValue;
            }
            else
            {
                // Later ranges are matched as half-open intervals [Minimum, Maximum). The last
                // range, which has no successor, is open-ended above its Minimum.
                for (int i = 1; i < rangesEnumerable.Count(); i++)
                {
                    currentRange = rangesEnumerable.ElementAt(i);
                    nextRange = ranges.GetNextRange(currentRange);
                    currentModifiedStepValue = ranges.GetStepValue(currentRange);
                    nextModifiedStepValue = ranges.GetStepValue(nextRange);
                    if (nextRange != null)
                    {
                        if (value >= currentRange.Minimum && value < currentRange.Maximum && stepValue != currentModifiedStepValue)
                        {
                            // Caso: valor está en un rango pero stepValue no es el stepValue de este rango.

                            // Comprobamos si el valor correspondiente al stepValue asociado al siguiente elemento
                            if (stepValue == nextModifiedStepValue && value == currentRange.Maximum - nextModifiedStepValue)
                            {
                                // Ajustamos el valor de manera que es multiplo de la resolución del rango actual.
                                if (currentRange.Maximum % currentModifiedStepValue != 0)
                                    value = (int)(currentRange.Maximum / currentModifiedStepValue) * currentModifiedStepValue;
                                else
                                    value = value + (stepValue - currentModifiedStepValue);
                            }

                            stepValue = currentModifiedStepValue;
                            // Trims the value down to a multiple of the range step. For example,
                            // 105 with step 10 gives a remainder of 5, so the value becomes 100.
                            double restoDivision = (double)value % currentModifiedStepValue;
                            if (restoDivision != 0)
                            {
                                value -= restoDivision;
                            }
                            break;
                        }
                    }
                    else
                    {
                        // The last range has no boundary adjustment and only switches the step and
                        // trims the value.
                        if (value >= currentRange.Minimum && stepValue != currentModifiedStepValue)
                        {
                            stepValue = currentModifiedStepValue;
                            double restoDivision = (double)value % currentModifiedStepValue;
                            if (restoDivision != 0)
                            {
                                value -= restoDivision;
                            }
                            break;
                        }
                    }
                }
            }

            // Step is assigned before Value.
            upDown.Step = stepValue;
            upDown.Value = value;
        }
        /// <summary>
        /// Runs the range logic once on load, with the old and new value equal, so the starting
        /// step matches the range of the starting value.
        /// </summary>
        private void UpDown_Loaded (object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.Shared.UpDown upDown = sender as Syncfusion.Windows.Shared.UpDown;
            if (upDown == null)
                return;

            // Actualizamos el valor del control afectado en función del valor de los parámetros asociados al control Field_UserField
            UpDown_ValueChanged(upDown, new DependencyPropertyChangedEventArgs(Syncfusion.Windows.Shared.UpDown.ValueProperty, upDown.Value, upDown.Value));
        }
    }
}
