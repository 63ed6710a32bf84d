/*
 * Holds one named value as a string, and the name also serves as the status Key.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class SnmpUniStatus : BaseStatus
	{
		/// <summary>
		/// Unlike Val, Name is a plain auto-property and does not go through ReadProperty or
		/// WriteProperty.
		/// </summary>
		[ValueDoNotDisplay]
		  public string Name { get; set; }

		[ValueDoNotDisplay]
		public override string Key
		{
			// string.Format turns a null Name into an empty Key.
			get { return string.Format("{0}", this.Name); }
		}
		#region [Properties]

		public string Val
	    {
		    get { return (string)this.ReadProperty(() => this.Val); }
		    set { this.WriteProperty(() => this.Val, value); }
	    }
		#endregion


	}
}
