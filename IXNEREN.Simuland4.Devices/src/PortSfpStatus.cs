/*
 * Holds SFP module data such as baud rate, vendor, product, wavelength, serial and date code. Each
 * value is stored and fetched through ReadProperty and WriteProperty, with a lambda that names the
 * property itself instead of a backing field. Order values run from 20 to 72, and each field
 * marked ValueDoNotDisplay takes the number just after a displayed one: BaudrateExt is 21 after
 * Baudrate at 20.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortSfpStatus : PortSfpBaseStatus
	{
		#region Properties

		[Order(20)]
		public PortSfpBaudrate Baudrate
		{
			get { return (PortSfpBaudrate)this.ReadProperty(() => this.Baudrate); }
			set { this.WriteProperty(() => this.Baudrate, value); }
		}

		[Order(21)]
        [ValueDoNotDisplay]
        public PortSfpBaudrateExt BaudrateExt
		{
			get { return (PortSfpBaudrateExt)this.ReadProperty(() => this.BaudrateExt); }
			set { this.WriteProperty(() => this.BaudrateExt, value); }
		}

		[Order(30)]
		public string VendorName
		{
			get { return (string)this.ReadProperty(() => this.VendorName); }
			set { this.WriteProperty(() => this.VendorName, value); }
		}
		[Order(31)]
        [ValueDoNotDisplay]
        public int VendorOUI
		{
			// The getter unboxes, so the stored value must be a boxed int; a long or short stored
			// under VendorOUI makes the cast throw InvalidCastException.
			get { return (int)this.ReadProperty(() => this.VendorOUI); }
			set { this.WriteProperty(() => this.VendorOUI, value); }
		}
		[Order(40)]
		public string ProductName
		{
			get { return (string)this.ReadProperty(() => this.ProductName); }
			set { this.WriteProperty(() => this.ProductName, value); }
		}
		[Order(41)]
        [ValueDoNotDisplay]
        public string Revision
		{
			get { return (string)this.ReadProperty(() => this.Revision); }
			set { this.WriteProperty(() => this.Revision, value); }
		}
		[Order(50)]
		public int WaveLength
		{
			get { return (int)this.ReadProperty(() => this.WaveLength); }
			set { this.WriteProperty(() => this.WaveLength, value); }
		}
		[Order(60)]
		public string Serial
		{
			get { return (string)this.ReadProperty(() => this.Serial); }
			set { this.WriteProperty(() => this.Serial, value); }
		}
		[Order(70)]
		public string DateCode
		{
			// DateCode stays a plain string, and nothing here parses or checks it as a date.
			get { return (string)this.ReadProperty(() => this.DateCode); }
			set { this.WriteProperty(() => this.DateCode, value); }
		}
		[Order(71)]
        [ValueDoNotDisplay]
        public int DiagMonMode
		{
			get { return (int)this.ReadProperty(() => this.DiagMonMode); }
			set { this.WriteProperty(() => this.DiagMonMode, value); }
		}
		[Order(72)]
        [ValueDoNotDisplay]
        public int EnhancedOpt
		{
			get { return (int)this.ReadProperty(() => this.EnhancedOpt); }
			set { this.WriteProperty(() => this.EnhancedOpt, value); }
		}
		#endregion

	}
}
