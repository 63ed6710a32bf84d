/*
 * Code-behind for a WPF control that edits a double through a Syncfusion UpDown, keeping its value
 * and step in line with range rules. When keyboard focus leaves, the current value is stored in
 * _inputValue; on LostFocus it is passed to VM_DoubleVal.ValidateValue, and if validation changes
 * it, the enclosing Con_DeviceConfig view model is told to abort the write in progress. On each
 * value change, and once on Loaded, the step is chosen from the MultiStep ranges and the value may
 * be snapped to that step. Two static helpers build the localized "min, max, step" hint text.
 */
using Syncfusion.Windows.Shared;
using IXNEREN.Projects;
using IXNEREN.Share;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IXNEREN.Translates;
using System.Windows.Data;
using System.Linq;
using System;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_DoubleVal.xaml
    /// </summary>
    public partial class Con_DoubleVal : UserControl
    {
        /// <summary>
        /// Vstupní hodnota pro validaci Up/Down při opuštění ovládacího prvku
        /// </summary>
        /// <remarks>
        /// Hodnota se uloží při ztrátě fokusu klávesnice a při opuštění ovládacího prvku se zvaliduje.
        /// </remarks>
        private double?_inputValue;

        public Con_DoubleVal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Při opuštění ovládacího prvku je potřeba od změnit hodnotu na správný násobek STEPu
        /// </summary>
        private void UpDown_LostFocus(object sender, RoutedEventArgs e)
        {
            // Handles only a Syncfusion UpDown whose Value is not null; any other sender, or an
            // empty value, ends here.
            if (!(sender is Syncfusion.Windows.Shared.UpDown && (sender as Syncfusion.Windows.Shared.UpDown).Value.HasValue))
                return;

            var _upDown = sender as Syncfusion.Windows.Shared.UpDown;
            double? tempVal = null;
            //Pokud je zadána vstupní hodnota, provede se její validace
            if (_inputValue != null)
            {
                // Keeps the value from before validation, so a change made by ValidateValue can be
                // detected below.
                tempVal = _inputValue;
                var vmUpDown = _upDown.DataContext as VM_DoubleVal;
                _inputValue = vmUpDown.ValidateValue((double)_inputValue);

            }
            // Both sides are null when nothing was stored, so the abort path runs only when
            // validation returned a different number.
            if (tempVal != _inputValue)
            {
                // Without an enclosing Con_DeviceConfig, or when its DataContext is not a
                // VM_DeviceConfig, a changed value is not reported anywhere.
                Con_DeviceConfig deviceConfigCon = _upDown.FindAncestor<Con_DeviceConfig>();
                if (deviceConfigCon != null)
                {
                    if (deviceConfigCon.DataContext is VM_DeviceConfig deviceConfigVM)
                    {
                        //Pokud validace hodnotu změnila, přeruší se probíhající zápis
                        deviceConfigVM.AbortWriteOperationInProgress = true;
                    }

                }
            }
        }

        /// <summary>
        /// Při změně MinValue nebo MaxValue se aktualizuje hodnota Up/Down
        /// </summary>
        private void UpDown_LimitValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Makes the binding re-read Value from its source, so the displayed value is refreshed
            // against the new MinValue or MaxValue.
            BindingOperations.GetBindingExpression(d, UpDown.ValueProperty).UpdateTarget();
        }
        /// <summary>
        /// Vrací textový popis rozsahu hodnoty (minimální a maximální hodnota a krok)
        /// </summary>
        public static string GetValueRangeInfo(double minValue, double maxValue, double stepValue, double scale, double DecPoint)
        {
            string resultStringR = "";

            bool finished = false;

            // A limit equal to the type's extreme times scale counts as unbounded and is left out.
            // A step of 1 is likewise treated as the default.
            if (minValue != double.MinValue * scale)
            {
                string finalString = TM_Text.MinimalValue;
                // Only the first part printed starts with a capital letter; later parts keep the
                // text as it is and follow a ", ".
                finalString = char.ToUpper(finalString[0]) + finalString.Substring(1);
                // DecPoint becomes the number of decimals in an "F" format. For example, min 0,
                // max 100, step 0.5 and DecPoint 1 give "<Min>: 0.0, <max>: 100.0, <step>: 0.5.".
                resultStringR += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", finalString, minValue);
                finished = true;
            }
            if (maxValue != double.MaxValue * scale)
            {
                if (finished)
                {
                    resultStringR += ", ";
                    resultStringR += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", TM_Text.MaximalValue, maxValue);
                }
                else
                {
                    string finalString = TM_Text.MaximalValue;
                    finalString = char.ToUpper(finalString[0]) + finalString.Substring(1);
                    resultStringR += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", finalString, maxValue);
                }
                finished = true;
            }
            if (stepValue != 1)
            {
                if (finished)
                {
                    resultStringR += ", ";
                    resultStringR += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", TM_Text.StepValue, stepValue);
                }
                else
                {
                    string finalString = TM_Text.StepValue;
                    finalString = char.ToUpper(finalString[0]) + finalString.Substring(1);
                    resultStringR += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", finalString, stepValue);
                }

                finished = true;
            }

            // The period is added only if at least one part was written; with no limits and step 1
            // the result is an empty string.
            if (finished)
                resultStringR += ".";

            return resultStringR;
        }
        /// <summary>
        /// This overload takes raw scaled values, with int.MinValue and int.MaxValue meaning no
        /// limit. Each value is divided by 10^numberDecimalDigits before it is printed.
        /// </summary>
        public static string GetValueRangeInfo(double minValue, double maxValue, double stepValue, int numberDecimalDigits)
        {
            string resultStringR = "";
            bool finished = false;

            // The format pattern is "0" for no decimals, or "0.00" when numberDecimalDigits is 2.
            string sufix = "0";
            if (numberDecimalDigits > 0)
            {
                sufix += "." + new string('0', numberDecimalDigits);
            }

            if (minValue != int.MinValue)
            {
                // For example, minValue -500 with 2 digits gives -5.00.
                double valCon = (double)minValue / Math.Pow(10, numberDecimalDigits);
                string finalString = TM_Text.MinimalValue;
                finalString = char.ToUpper(finalString[0]) + finalString.Substring(1);
                resultStringR += string.Format("{0}: {1}", finalString, valCon.ToString(sufix));
                finished = true;
            }
            if (maxValue != int.MaxValue)
            {
                if (finished)
                {
                    resultStringR += ", ";
                    resultStringR += string.Format("{0}: {1}", TM_Text.MaximalValue, ((double)maxValue / Math.Pow(10, numberDecimalDigits)).ToString(sufix));
                }
                else
                {
                    string finalString = TM_Text.MaximalValue;
                    finalString = char.ToUpper(finalString[0]) + finalString.Substring(1);
                    resultStringR += string.Format("{0}: {1}", finalString, ((double)maxValue / Math.Pow(10, numberDecimalDigits)).ToString(sufix));
                }
                finished = true;
            }
            if (stepValue != 1)
            {
                if (finished)
                {
                    resultStringR += ", ";
                    resultStringR += string.Format("{0}: {1}", TM_Text.StepValue, ((double)stepValue / Math.Pow(10, numberDecimalDigits)).ToString(sufix));
                }
                else
                {
                    string finalString = TM_Text.StepValue;
                    finalString = char.ToUpper(finalString[0]) + finalString.Substring(1);
                    resultStringR += string.Format("{0}: {1}", finalString, ((double)stepValue / Math.Pow(10, numberDecimalDigits)).ToString(sufix));
                }
                finished = true;
            }

            if (finished)
                resultStringR += ".";

            return resultStringR;
        }
        /// <summary>
        /// Při odchodu z ovládacího prvku se uloží zadaná hodnota pro pozdější validaci
        /// </summary>
        private void UpDown_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the transition to "no focus inside" matters; it stores the value the user left
            // behind, which LostFocus later validates.
            bool hasFocus = (bool)e.NewValue;
            var _upDown = sender as Syncfusion.Windows.Shared.UpDown;
            if (!hasFocus)
            {
                _inputValue = _upDown.Value;
            }
        }
        private void UpDown_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next element instead of staying in the editor, which
            // triggers the focus-loss handling and validation.
            if (e.Key == Key.Return)
            {
                var _UpDown = Keyboard.FocusedElement as UIElement;
                _UpDown?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        /// <summary>
        /// Při změně hodnoty nastaví krok Up/Down podle rozsahu, do kterého hodnota patří
        /// </summary>
        private void UpDown_ValueChanged(DependencyObject sendingUpDown, DependencyPropertyChangedEventArgs e)
        {
            var upDown = sendingUpDown as Syncfusion.Windows.Shared.UpDown;

            // Read as a nullable value. When it is null, every range comparison below is false, so
            // only the current step is written back.
            double? newValue = sendingUpDown?.GetValue(Syncfusion.Windows.Shared.UpDown.ValueProperty) as double?;
            double newStep = upDown.Step;

            var rangesStep = MultiStep.GetRanges(sendingUpDown);
            // Without an attached MultiStep set, the step is left as it is.
            if (rangesStep == null) return;
            var ranges = rangesStep.GetRanges();
            // With a single range there is nothing to switch, so the step is kept.
            if (ranges != null && ranges.Count() > 1)
            {
                var firstRange = ranges.First();
                var nextRange = rangesStep.GetNextRange(firstRange);
                var firstStep = rangesStep.GetStepValue(firstRange);
                var nextStep = rangesStep.GetStepValue(nextRange);
                //Menší krok není možný
                if (newValue < firstRange.Maximum && newStep != firstStep)
                {
                    if (newStep == nextStep)
                    {
                        //Jde o hodnotu na přechodu
                        if (newValue == firstRange.Maximum - nextStep)
                        {
                            if (firstRange.Maximum % firstStep != 0)
                            {
                                // If the boundary is not a multiple of the small step, the value
                                // goes to the largest multiple below it. For example, max 10 and
                                // step 3 give 9.
                                newValue = (int)(firstRange.Maximum / firstStep) * firstStep;
                            }
                            else
                            {
                                newValue = newValue + (newStep - firstStep);
                            }
                        }
                    }
                    newStep = firstStep;
                }
                else
                {
                    // Looks through the remaining ranges in order and stops at the first one that
                    // contains the value and needs a different step.
                    for (int i = 1; i < ranges.Count(); i++)
                    {
                        firstRange = ranges.ElementAt(i);
                        nextRange = rangesStep.GetNextRange(firstRange);
                        firstStep = rangesStep.GetStepValue(firstRange);
                        nextStep = rangesStep.GetStepValue(nextRange);

                        // A range with a following range is bounded by [Minimum, Maximum). The
                        // last range has no upper bound.
                        if (nextRange != null)
                        {
                            if (newValue >= firstRange.Minimum
                                && newValue < firstRange.Maximum && newStep != firstStep)
                            {
                                if (newStep == nextStep)
                                {
                                    //Jde o hodnotu na přechodu
                                    if (newValue == firstRange.Maximum - nextStep)
                                    {
                                        if (firstRange.Maximum % firstStep != 0)
                                        {
                                            newValue = (int)(firstRange.Maximum / firstStep) * firstStep;
                                        }
                                        else
                                        {
                                            newValue = newValue + (newStep - firstStep);
                                        }
                                    }
                                }
                                newStep = firstStep;

                                // Snaps the value down onto the range's step grid. For example,
                                // step 5 and value 23 give a remainder of 3, so the value becomes
                                // 20.
                                double difference = (double)(newValue % firstStep);
                                if (difference == 0) break;
                                newValue -= difference;
                                break;
                            }
                        }
                        else if (newValue >= firstRange.Minimum && newStep != firstStep)
                        {
                            newStep = firstStep;
                            double difference = (double)(newValue % firstStep);
                            if (difference == 0) break;
                            newValue -= difference;
                            break;
                        }
                    }
                }
            }
            // The step is written back, and a changed newValue is assigned to the UpDown.
            upDown.Step = newStep;
            // The value is written only when the step logic changed it, which avoids writing an
            // unchanged value back to the control.
            if (newValue != upDown.Value)
                upDown.Value = newValue;
        }
        /// <summary>
        /// Po načtení ovládacího prvku se provede první validací s aktuálními hodnotamo
        /// </summary>
        private void UpDown_Loaded(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.Shared.UpDown upDown = sender as Syncfusion.Windows.Shared.UpDown;
            if (upDown == null) return;
            // Passes the current value as both old and new, so the step matches the initial value
            // before any user edit.
            UpDown_ValueChanged(sender as DependencyObject, new DependencyPropertyChangedEventArgs(UpDown.ValueProperty, upDown.Value, upDown.Value));
        }
    }
}
