/*
 * Builds the new configuration for an ObretoGama control unit, taking its port names from the
 * device model rather than from a virtual device. InitNewConfig creates the config object and then
 * adds ports and IOs. The cached Ports list supplies the names that InitNewPorts turns into edge
 * port status entries.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Projects
{
	public class Cfg_DeviceIxnerenObretoGama : Cfg_DeviceIxneren, IPortsList
    {
        #region "Init configuration"
        public Cfg_DeviceIxnerenObretoGama() : base()
        {
            this.ProductType = ShareIxneren.Devices.ProductType.ControlUnits;
        }

        protected override bool InitNewConfig()
        {
            // The flag is set only after every step succeeds, so a call that failed is attempted
            // again in full on the next call.
            if (_newConfigInitialized) { return true; }
            try
            {
                NewConfig = new IXNEREN.Devices.IxnerenObretoGamaNewConfig(this);
                InitNewPorts();
                InitNewIOs();
            }
            catch (Exception ex)
            {
                if ( System.Diagnostics.Debugger.IsAttached )
                    throw ex;

                return false;
            }
            _newConfigInitialized = true;
            return true;
        }

        protected override void InitNewPorts()
        {
            try
            {
                var portsNames = this.Ports.Select(x => x.PortName);
                // Errors are swallowed, so ports added before an exception remain in the list.
                for (int i = 0; i < portsNames.Count(); i++)
                {
                    PortStatusItemEdge port = new PortStatusItemEdge(i, portsNames.ElementAt(i));
                    NewConfig.Status.OfType<IpStatus>().First().Ports.Add(port);
                }
            }
            catch (Exception)
            { }
        }
        #endregion

		#region "Properties"
		private IXNEREN.Simuland4.Devices.PortsList _ports;
		[XmlIgnore]
		public IXNEREN.Simuland4.Devices.PortsList Ports
		{
			get
			{
				// The list is built once from the model's port names and then reused, and
				// XmlIgnore keeps it out of serialization.
				if (this._ports == null)
				{
					this._ports = new IXNEREN.Simuland4.Devices.PortsList(Model.Ports.Select(x => x.Name));
				}
				return this._ports;
			}
		}
		#endregion
	}
}
