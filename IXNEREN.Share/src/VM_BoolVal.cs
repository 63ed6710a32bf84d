/*
 * Wraps a nullable boolean value: ValBool unboxes Val as bool? and writes back through Val, and
 * the self-subscribed handler re-raises ValBool and recomputes IsChanged whenever Val or ValDef
 * changes.
 */
using System;
using System.ComponentModel;

namespace IXNEREN.Share
{
	#region Class VM_BoolVal

	/// <summary>
	/// Repräsentiert einen SnmpValue vom Typ bool/Integer (Bsp: true, false)
	/// </summary>
	public class VM_BoolVal : VM_BaseVal
	{
		#region Methoden

		public VM_BoolVal()
		{
			this.PropertyChanged += new PropertyChangedEventHandler(My_PropertyChanged);
		}

		private void My_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{

			if (e.PropertyName.Equals("Val"))
			{
				DoPropertyChanged("ValBool");
				this.IsChanged = !object.Equals(Val, ValDef);
			}
			else if (e.PropertyName.Equals("ValDef"))
			{
				this.IsChanged = !object.Equals(Val, ValDef);
			}
		}
		#endregion

		#region Prop
		public bool? ValBool
		{
			// A null Val gives null; otherwise Val must hold a boxed bool for the unboxing to
			// succeed.
			get { return (bool?) Val; }
			set
			{
				Val = value;
			}
		}

	    public bool NotNull => (ValBool.HasValue);

	    #endregion
	}
	#endregion
}
