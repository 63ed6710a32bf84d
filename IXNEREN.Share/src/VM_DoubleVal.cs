using System;
using System.ComponentModel;
using System.Windows;
using IXNEREN.Translates;
using IXNEREN.Share.MessageBox;

namespace IXNEREN.Share
{
	#region Class VM_DoubleVal

	/// <summary>
	/// Represents a double data type
	/// </summary>
	public class VM_DoubleVal : VM_BaseVal
	{
		/// <summary>
		/// Val Changed from Intern
		/// </summary>
		private bool _ValUpdate;

		/// <summary>
		/// Double value to display - Div'd by the current scale value so that SNMP string val can be converted to double (and vice-versa)
		/// </summary>
		private double? _ValUI;

		private int _DecPoint;

		/// <summary>
		/// This double impacts the precision to which a floating-point number is calculated/converted 
		/// this is used so that the SNMP integer value can be converted to a floating point number (and vice-versa)
		/// </summary>
		private double _Scale = 1;

		/// <summary>
		/// A value of 0 turns off the divisibility check.
		/// </summary>
		private int _Divisibility;
		private double _Step = 1d;

		/// <summary>
		/// double.MaxValue and double.MinValue mean no limit; GetValueRangeInfo leaves them out,
		/// and it also leaves out a Step of 1.
		/// </summary>
		private double _MaxVal = double.MaxValue;
		private double _MinVal = double.MinValue;

		#region Methods

		public VM_DoubleVal()
		{
			PropertyChanged += new PropertyChangedEventHandler(My_PropertyChanged);
		}

		private void My_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("Val"))
			{
				// When the change came from ValUI, the typed value is kept instead of the rounded
				// one. For example, with Scale 0.1, typing 2.37 stores Val 24, yet ValUI stays
				// 2.37.
				if (!_ValUpdate)
				{
					ValUI = ValDec;
				}

				DoPropertyChanged(nameof(ValDec));
				DoPropertyChanged(nameof(ValUI));
				// ValDec stores Val as a boxed int, so ValDef must be a boxed int too. A double
				// 5.0 never equals an int 5.
				this.IsChanged = !object.Equals(Val, ValDef);
			}
			else if (e.PropertyName.Equals("ValDef"))
			{
				this.IsChanged = !object.Equals(ValDef, Val);
			}
		}
		#endregion

		#region PROP

		/// <summary>
		/// Val Divided by Scale, UI Value
		/// </summary>
		public double ValUI
		{
			// _ValUI must have been assigned before the first read, because the nullable cast
			// throws while it is null.
			get { return (double)_ValUI; }
			set
			{
				_ValUI = value;
				// Tells My_PropertyChanged that this update came from the UI side.
				_ValUpdate = true;
				ValDec = value;
				_ValUpdate = false;
				DoPropertyChanged(nameof(ValUI));
			}
		}

		/// <summary>
		/// Val multiplied by Scale, The Intern Device Value
		/// </summary>
		public double ValDec
        {
			get
            {
				if (!IsNull)
				{
					// Example: Val 235 and Scale 0.1 give 23.5.
					return Convert.ToDouble(Val) * _Scale;
				}

				return 0;
			}
			set
			{
				// Convert.ToInt32 rounds to the nearest integer, so 2.37 / 0.1 = 23.7 becomes 24.
				// Results outside the Int32 range throw OverflowException.
				Val = Convert.ToInt32(value / _Scale);
				DoPropertyChanged(nameof(ValDec));
			}
		}

        /// <summary>
        /// The dividing factor used to convert the SNMP value to a double value 
        /// (Integer value / scale = double value; double value * scale = Integer Value)
        /// Is also used to calculate the DecPoints to display
        /// </summary>
        public double Scale
		{
			get { return _Scale; }
			set
			{
				_Scale = value;
				// Recomputes the display value with the new scale. Val normally round-trips to
				// itself, so with Val 235 and Scale 0.1, ValUI becomes 23.5.
				ValUI = ValDec;
				DoPropertyChanged(nameof(Scale));
			}
		}

		public int DecPoint
		{
			get { return _DecPoint; }
			set
			{
				_DecPoint = value;
				DoPropertyChanged("DecPoint");
			}
		}

		public double Step
        {
			get { return _Step; }
			set
            {
				_Step = value;
				DoPropertyChanged(nameof(Step));
			}
        }

		public double MaxVal
		{
			get { return _MaxVal; }
			set
			{
				_MaxVal = value;
				DoPropertyChanged("MaxVal");
			}
		}

		public double MinVal
		{
			get { return _MinVal; }
			set
			{
				_MinVal = value;
				DoPropertyChanged("MinVal");
			}
		}


		public int Divisibility
        {
			get { return _Divisibility; }
			set
            {
				_Divisibility = value;
				DoPropertyChanged(nameof(Divisibility));
			}
		}

        #endregion

        #region Helper

        /// <summary>
        /// Lists only the limits that are set, separated by commas, with the first word capitalised
        /// and a period at the end. Numbers use DecPoint decimals, so DecPoint 1 gives the format
        /// F1. With no limits set, it returns an empty string.
        /// </summary>
        public string GetValueRangeInfo()
        {
            string msg = "";
            bool askedInfoMsg = false;

			if (MinVal != double.MinValue)
			{
				string text = TM_Text.MinimalValue;
				// The translated text must not be empty, because text[0] is read.
				text = char.ToUpper(text[0]) + text.Substring(1);
				msg += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", text, MinVal);
				askedInfoMsg = true;
			}
			if (MaxVal != double.MaxValue)
			{
				if (askedInfoMsg)
				{
					msg += ", ";
					msg += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", TM_Text.MaximalValue, MaxVal);
				}
				else
				{
					string text = TM_Text.MaximalValue;
					text = char.ToUpper(text[0]) + text.Substring(1);
					msg += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", text, MaxVal);
				}
				askedInfoMsg = true;
			}
			if (Step != 1)
			{
				if (askedInfoMsg)
				{
					msg += ", ";
					msg += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", TM_Text.StepValue, Step);
				}
				else
				{
					string text = TM_Text.StepValue;
					text = char.ToUpper(text[0]) + text.Substring(1);
					msg += string.Format("{0}: {1:F" + DecPoint.ToString() + "}", text, Step);
				}
				askedInfoMsg = true;
			}

			if (askedInfoMsg)
			{
				msg += ".";
			}

            return msg;
        }

        public double ValidateValue(double inputValue)
        {
            string format = $"F{this.DecPoint}";
            string valRangeInfo = GetValueRangeInfo();
			
			string text = TM_Text.GivenValueIsNotValid + ". (" + inputValue.ToString(format) + ")\n";

			//Validation MinMax
			if (inputValue < this.MinVal || inputValue > this.MaxVal)
            {
                text += valRangeInfo;
                // Out-of-range input is clamped to the nearer limit, reported to the user and
                // written to ValDec.
                inputValue = ValidateMinMax(inputValue, text);
			}

			// The result is always read back from ValDec after the checks.
			inputValue = ValidateDivisibility(text);

			//Validation Divisibility
			return inputValue;
        }

        private double ValidateMinMax(double inputValue, string text)
        {
            if (inputValue < this.MinVal)
            {
                inputValue = this.MinVal;
            }
            else if (inputValue > this.MaxVal)
            {
                inputValue = this.MaxVal;
            }

            // Shows a modal box over Application.Current.MainWindow, so a main window must exist.
            WPFMessageBox.Show(Application.Current.MainWindow, text, TM_Text.InvalidValue, MessageBox.MessageBoxButton.OK, MessageBoxImage.Hand);
            ValDec = inputValue;

            return inputValue;
        }

        private double ValidateDivisibility(string text)
        {
			int remainder;
			if (this.Divisibility == 0)
			{
				return ValDec;
			}

			// ValUI is truncated first, and C# % keeps the sign of the dividend. For example, 17
			// with Divisibility 5 gives 15, -17 gives -15, and 17.5 gives 15.5.
			remainder = (int)ValUI % this.Divisibility;
			if (remainder != 0)
			{
                ValUI -= remainder;
                // text is a local copy, so this sentence reaches only this message.
                text += $"Value must be divisible by {this.Divisibility} exactly.";
                WPFMessageBox.Show(Application.Current.MainWindow, text, TM_Text.InvalidValue, MessageBox.MessageBoxButton.OK, MessageBoxImage.Hand);
            }
			return ValDec;
        }

		#endregion
	}
    #endregion
}
