/*
 * Extends the SFP status with a State value and diagnostic readings for temperature, voltage,
 * transmit bias, and transmit and receive power in two forms each. The readings are decimals with
 * ValueDecimalPoint counts of 0, 1 or 3. Their Order values run from 100 to 170 in steps of ten,
 * above the inherited values, which end at 72.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortSfpStatusV071 : PortSfpStatus
	{
		#region Properties
		/// <summary>
		/// Order 10 is below 20, the lowest Order value among the inherited SFP properties.
		/// </summary>
		[Order(10)]
		public PortSfpState State
		{
			get { return (PortSfpState)this.ReadProperty(() => this.State); }
			set { this.WriteProperty(() => this.State, value); }
		}
		
		[Order(100)]
		public PortSfpDMIStatus DMIStatus
		{
			get { return (PortSfpDMIStatus)this.ReadProperty(() => this.DMIStatus); }
			set { this.WriteProperty(() => this.DMIStatus, value); }
		}

		[Order(110)]
		[ValueDecimalPoint(1)]
		public decimal DMITemperature
		{
			// Like every reading here, the getter unboxes to decimal, so a value stored as double
			// or float makes the cast throw.
			get { return (decimal)this.ReadProperty(() => this.DMITemperature); }
			set { this.WriteProperty(() => this.DMITemperature, value); }
		}
		[Order(120)]
		[ValueDecimalPoint(3)]
		public decimal DMIVoltage
		{
			get { return (decimal)this.ReadProperty(() => this.DMIVoltage); }
			set { this.WriteProperty(() => this.DMIVoltage, value); }
		}
		[Order(130)]
		[ValueDecimalPoint(0)]
		public decimal DMITxBiasCurrent
		{
			get { return (decimal)this.ReadProperty(() => this.DMITxBiasCurrent); }
			set { this.WriteProperty(() => this.DMITxBiasCurrent, value); }
		}
		[Order(140)]
		[ValueDecimalPoint(3)]
		public decimal DMITxPower
		{
			get { return (decimal)this.ReadProperty(() => this.DMITxPower); }
			set { this.WriteProperty(() => this.DMITxPower, value); }
		}
		[Order(150)]
		[ValueDecimalPoint(3)]
		public decimal DMITxPower_dB
		{
			get { return (decimal)this.ReadProperty(() => this.DMITxPower_dB); }
			set { this.WriteProperty(() => this.DMITxPower_dB, value); }
		}
		[Order(160)]
		[ValueDecimalPoint(3)]
		public decimal DMIRxPower
		{
			get { return (decimal)this.ReadProperty(() => this.DMIRxPower); }
			set { this.WriteProperty(() => this.DMIRxPower, value); }
		}
		[Order(170)]
		[ValueDecimalPoint(3)]
		public decimal DMIRxPower_dB
		{
			get { return (decimal)this.ReadProperty(() => this.DMIRxPower_dB); }
			set { this.WriteProperty(() => this.DMIRxPower_dB, value); }
		}
		#endregion

	}
}
