/*
 * Extends D6StatusItem to sixteen inputs and eight outputs, adding Input7 to Input16 and Output7
 * and Output8, with Oids in the same groups as the inherited items. It reuses the inherited
 * aggregate Inputs and Outputs items and their subscription. Because the handlers are virtual, the
 * delegates bound in the base constructor call these overrides. The overrides run the base copy
 * first and then copy the higher array elements.
 */
using System;
using System.ComponentModel;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4;
using System.Xml.Serialization;

namespace IXNEREN.Devices
{
    public class D16StatusItem : D6StatusItem
    {
        #region Inputs
        public RWItem<bool> Input7 { get; set; }
        public RWItem<bool> Input8 { get; set; }
        public RWItem<bool> Input9 { get; set; }
        public RWItem<bool> Input10 { get; set; }
        public RWItem<bool> Input11 { get; set; }
        public RWItem<bool> Input12 { get; set; }
        public RWItem<bool> Input13 { get; set; }
        public RWItem<bool> Input14 { get; set; }
        public RWItem<bool> Input15 { get; set; }
        public RWItem<bool> Input16 { get; set; }
        #endregion Inputs
        #region Outputs
        public RWItem<bool> Output7 { get; set; }
        public RWItem<bool> Output8 { get; set; }
        #endregion Outputs

        /// <summary>
        /// By the time this body runs, the base constructor has already created the six inputs, the
        /// six outputs and both aggregates, and has hooked the handlers.
        /// </summary>
        public D16StatusItem(string serialNumber)
            : base(serialNumber)
        {
            // Reuses the protected prefix from D6StatusItem. Serial 123 gives Input7 the Oid
            // {_oidBase}.10.30.123.8193.7.0.
            Input7 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.7.0", _oidBase_direct, serialNumber)) };
            Input8 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.8.0", _oidBase_direct, serialNumber)) };
            Input9 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.9.0", _oidBase_direct, serialNumber)) };
            Input10 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.10.0", _oidBase_direct, serialNumber)) };
            Input11 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.11.0", _oidBase_direct, serialNumber)) };
            Input12 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.12.0", _oidBase_direct, serialNumber)) };
            Input13 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.13.0", _oidBase_direct, serialNumber)) };
            Input14 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.14.0", _oidBase_direct, serialNumber)) };
            Input15 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.15.0", _oidBase_direct, serialNumber)) };
            Input16 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.16.0", _oidBase_direct, serialNumber)) };
            Output7 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.7.0", _oidBase_direct, serialNumber)) };
            Output8 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.8.0", _oidBase_direct, serialNumber)) };
        }

        /// <summary>
        /// The base call sets Input1 to Input6 inside its own try, so a failure there does not stop
        /// this part. Here elements 6 to 15 go to Input7 to Input16. With a 10-element array, the
        /// base sets all six, this code sets Input7 to Input10, then value[10] throws and is
        /// swallowed, and Input11 to Input16 keep their old values. Inputs.Value is cast again here
        /// rather than shared with the base call.
        /// </summary>
        protected override void Inputs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.Inputs_PropertyChanged(sender, e);
            if (e.PropertyName == "Value")
            {
                try
                {
                    bool[] value = (bool[])Inputs.Value;
                    Input7.OverrideValue = value[6];
                    Input8.OverrideValue = value[7];
                    Input9.OverrideValue = value[8];
                    Input10.OverrideValue = value[9];
                    Input11.OverrideValue = value[10];
                    Input12.OverrideValue = value[11];
                    Input13.OverrideValue = value[12];
                    Input14.OverrideValue = value[13];
                    Input15.OverrideValue = value[14];
                    Input16.OverrideValue = value[15];
                }
                catch (Exception)
                {
                }
            }
            else if (e.PropertyName == "Exception")
            {
                Exception ex = Inputs.Exception;
                Input7.Exception = ex;
                Input8.Exception = ex;
                Input9.Exception = ex;
                Input10.Exception = ex;
                Input11.Exception = ex;
                Input12.Exception = ex;
                Input13.Exception = ex;
                Input14.Exception = ex;
                Input15.Exception = ex;
                Input16.Exception = ex;
            }
        }
        /// <summary>
        /// The base sets Output1 to Output6 from elements 0 to 5, and this code adds elements 6 and
        /// 7, so an array shorter than 8 leaves Output8, and possibly Output7, unchanged. The
        /// Exception branch copies the aggregate's exception to the two new outputs after the base
        /// has copied it to the first six.
        /// </summary>
        protected override void Outputs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.Outputs_PropertyChanged(sender, e);
            if (e.PropertyName == "Value")
            {
                try
                {
                    bool[] value = (bool[])Outputs.Value;
                    Output7.OverrideValue = value[6];
                    Output8.OverrideValue = value[7];
                }
                catch (Exception)
                {
                }
            }
            else if (e.PropertyName == "Exception")
            {
                Exception ex = Outputs.Exception;
                Output7.Exception = ex;
                Output8.Exception = ex;
            }
        }
    }
}
