/*
 * Unsigned variant of VM_IntVal: ValUInt scales a boxed uint Val by DecPlaces powers of ten, with
 * its own full-range uint bounds. The handler override takes over Val changes and hands every
 * other property name to the base handler.
 */
using System;
using System.ComponentModel;
using IXNEREN.Translates;

namespace IXNEREN.Share
{
	#region Class VM_IntVal

	/// <summary>
	/// Repräsentiert einen SnmpValue vom Typ Integer
	/// </summary>
	public class VM_UIntVal : VM_IntVal
	{

		#region DataMembers

		private uint _minValUInt = uint.MinValue;
		private uint _maxValUInt = uint.MaxValue;

		#endregion

		#region Methoden

		public VM_UIntVal()
		{
			this.PropertyChanged += new PropertyChangedEventHandler(My_PropertyChanged);
		}

		#region Verhalten

        protected override void My_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{

			if (e.PropertyName.Equals("Val"))
			{
				DoPropertyChanged(nameof(ValUInt));
				this.IsChanged = !object.Equals(this.Val, this.ValDef);
				// Returning here keeps the base handler from raising ValInt for this Val change.
				return;
			}

			base.My_PropertyChanged(sender, e);
		}
		#endregion

		#region Prop
				
		/// <summary>
		/// Ganzzahliger Wert
		/// </summary>
		public uint ValUInt
		{
			get
			{
				if (IsNull == false)
				{
					// Val must hold a boxed uint; Val 1234 with DecPlaces 2 reads 12.34, truncated
					// to 12.
					return (uint)UIntToDec((uint)Val, DecPlaces);
				}
				else
				{
					return 0;
				}
			}

			set
			{
				// Stores a boxed uint, so ValDef must also be a uint for IsChanged to read false
				// when the numbers match.
				Val = DecToUInt(value, DecPlaces);
			}
		}


		public uint MinValUInt
		{
			get { return (uint)UIntToDec(_minValUInt, DecPlaces); }

			set {
				_minValUInt = value;
			DoPropertyChanged("MinValUInt");
		}
		}

		public uint MaxValUInt
		{
			get { return (uint)UIntToDec(_maxValUInt, DecPlaces); }

			set {
				_maxValUInt = value;
			DoPropertyChanged("MaxValUInt");
		}
		}

		#endregion

		#region Helper Functions

		private decimal UIntToDec(uint value, int decimalPlaces)
		{
			decimal ret = (decimal)value;

			for (int i = 0; i < decimalPlaces; i++)
			{
				ret = ret / 10;
			}

			return ret;
		}


		private uint DecToUInt(decimal value, int decimalPlaces)
		{
			for (int i = 0; i < decimalPlaces; i++)
			{
				value = value * 10;
			}
			// The cast drops any fraction and throws OverflowException above uint.MaxValue.
			return (uint)value;
		}
		#endregion
		#endregion

	}
    #endregion
}
