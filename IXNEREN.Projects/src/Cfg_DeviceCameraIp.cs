/*
 * IP camera configuration whose constructor picks defaults for manufacturer, model and sensor. Its
 * Model setter keeps ProductType in step: a fixed model maps to a static camera and a PTZ model to
 * a dome.
 */
using IXNEREN.Devices.Resources;
using IXNEREN.Share;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
	public class Cfg_DeviceCameraIp : Cfg_DeviceIp
	{
		public Cfg_DeviceCameraIp()
		{
			this.Manufacturer = E_CamManufacturer.Axis;
			this.Model = E_CamModel.Fixed;
			this.Sensor = E_CamSensor.Ccd;
		}

		/// <summary>
		/// Any model value other than Fixed or Ptz falls back to CameraStatic.
		/// </summary>
		private ProductType SetProductType(E_CamModel model)
		{
			switch (model)
			{
				case E_CamModel.Fixed:
					return ProductType.CameraStatic;

				case E_CamModel.Ptz:
					return ProductType.CameraDome;

				default:
					return ProductType.CameraStatic;
			}
		}


		public E_CamManufacturer Manufacturer { get; set; }

		/// <summary>
		/// Recomputes ProductType on every set, so assigning Model during construction or XML
		/// deserialization also sets ProductType.
		/// </summary>
		public E_CamModel Model { get => _model; set { _model = value; ProductType = SetProductType(_model); ; } }
		private E_CamModel _model;

		public E_CamSensor Sensor { get; set; }

		/// <summary>
		/// Overrides only to attach the editable attribute; storage and behaviour stay in the base
		/// property.
		/// </summary>
		[Simuland4.Devices.ValueIsEditable(true)]
		public override string Product { get => base.Product; set => base.Product = value; }

	}
}
