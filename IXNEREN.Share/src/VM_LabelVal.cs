/*
 * Shows a value by formatting it into Label as a composite format string, and always reports it as
 * unchanged.
 */
using System;
using System.ComponentModel;

namespace IXNEREN.Share
{
	#region Class VM_LabelVal

	/// <summary>
	/// Repräsentiert einen Text, in dessen Label der Wert eingesetzt wird
	/// </summary>
	public class VM_LabelVal : VM_BaseVal
	{
		#region Methoden

		public VM_LabelVal()
		{
			this.PropertyChanged += new PropertyChangedEventHandler(My_PropertyChanged);
		}

		private void My_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{

			if (e.PropertyName.Equals("Val"))
			{
				DoPropertyChanged(nameof(ValString));
			}
		}
		#endregion

		#region Prop
		public string ValString
		{
			get {
				// The getter sets IsNull as a side effect, true only while Val is null.
				IsNull = false;

				if (Val == null)
				{
					IsNull = true;
					return String.Empty;
				}
				else if (Val is Array)
				{
					// Array elements fill the placeholders in order, e.g. Label "{0} of {1}" with
					// Val new object[]{3, 8} gives "3 of 8".
					return string.Format(this.Label, (object[])this.Val);
				}
				else
				{
					return string.Format(this.Label, this.Val);
				}
				
			}
			set
			{
				Val = value;
			}
		}
		#endregion

		public override bool IsChanged
		{
			get
			{
				return false;
			}

			set
			{
			}
		}
	}
	#endregion
}
