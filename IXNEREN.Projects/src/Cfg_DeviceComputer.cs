/*
 * Describes a computer on the IP network by model and case, starting as a desktop client.
 */
using IXNEREN.Devices.Resources;
using IXNEREN.Share;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
	/// <summary>
	/// A computer node, defaulting to a desktop client.
	/// </summary>
	public class Cfg_DeviceComputer : Cfg_DeviceIp
	{
		public Cfg_DeviceComputer() : base()
		{
			this.Model = E_ComputerModel.Client;
			this.CaseComputer = E_ComputerCase.Desktop;

			// Set only here, so later changes to Model leave ProductType at PC.
			this.ProductType = ProductType.PC;
		}

		public E_ComputerModel Model { get; set; }

		public E_ComputerCase CaseComputer { get; set; }

	}
}
