/*
 * Modbus variant of the slave configuration, which builds a ModbusNewConfig when a connection
 * arrives and reports two fixed register pairs. Connection changes are handled here; every other
 * change goes to the base handler.
 */
using IXNEREN.Devices;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IXNEREN.Projects
{
	public class Cfg_DeviceMiosModbus : Cfg_DeviceMios
	{
		public Cfg_DeviceMiosModbus() : base()
		{
		}

		/// <summary>
		/// Product 0 equals the default, so no notification is raised, and the base handler's
		/// product and version path never builds a configuration for it.
		/// </summary>
		public static Cfg_DeviceMiosModbus DefaultDevice(string modbusProduct)
		{
			var d = new Cfg_DeviceMiosModbus();
			d.MiosProduct = 0;
			d.Product = modbusProduct;
			d.FwVerDeviceString = "-";

			d.IsLoaded = false;
			return d;
		}

		protected override void Cfg_DeviceMios_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The InitNewConfig call here binds to this class's method, which hides rather than
			// overrides the base one, so a connection builds a ModbusNewConfig. Calls made from
			// the base handler still reach the base version.
			if (e.PropertyName == "ConnToDevice")
			{
				if (newConfigInitialized)
				{
					if (ConnToDevice != null)
					{
						this.NewConfig.Connection = new IXNEREN.Simuland4.Devices.NewEthIxnerenConnection(this.ConnToDevice.IpConn, ConnToDevice.Authentification, ConnToDevice.ProtocolConn);
					}
				}
				else
				{
					InitNewConfig();
				}
			}
			else
			{
				base.Cfg_DeviceMios_PropertyChanged(sender, e);
			}
		}

		/// <summary>
		/// Unlike the base method, it adds no slave status; on failure it returns false and leaves
		/// the flag clear for a later retry.
		/// </summary>
		protected virtual bool InitNewConfig()
		{
			if (newConfigInitialized) { return true; }

			try
			{
				NewConfig = new ModbusNewConfig(this);
			}
			catch (Exception ex)
			{
				return false;
			}

			newConfigInitialized = true;
			return true;
		}

		public override IEnumerable<KeyValuePair<int, int>> Registers
		{
			get
			{
				yield return new KeyValuePair<int, int>(0x00, 10);
				yield return new KeyValuePair<int, int>(0x01, 10);
			}
		}

	}
}
