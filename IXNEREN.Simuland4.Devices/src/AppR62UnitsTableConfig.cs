/*
 * Configures an R62 unit row: an enable flag, a length-limited address and description, and an
 * Info entry that only carries button attributes.
 */
using System.ComponentModel;
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AppR62UnitsTableConfig : AppR62BaseConfig
	{
		public bool Enabled
		{
			get => (bool)ReadProperty((() => Enabled));
			set => WriteProperty((() => Enabled), value);
		}

		/// <summary>
		/// The 32 and 16 character limits are declared as attributes; the setters themselves pass
		/// strings on unchecked.
		/// </summary>
		[TextValueControlMaxLength(32)]
		public string Address
		{
			get => (string)ReadProperty((() => Address));
			set => WriteProperty((() => Address), value);
		}

		[TextValueControlMaxLength(16)]
		public string Description
		{
			get => (string)ReadProperty((() => Description));
			set => WriteProperty((() => Description), value);
		}
				
		/// <summary>
		/// Info stores nothing: its getter always returns true and its setter discards the value.
		/// </summary>
		[ValueDoNotDisplay]
		[ValueButton(ValueButtonEnum.AppR62UnitInfo)]
		[ValueControlWidth(120)]
		public bool Info
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
	}
}
