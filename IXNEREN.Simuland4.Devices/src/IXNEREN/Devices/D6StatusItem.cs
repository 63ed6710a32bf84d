/*
 * Models a device with six digital inputs and six outputs as SNMP-addressed RWItems whose Oids
 * include the device serial number. Each side also has one aggregate bool[] item that uses an
 * OctetStringToBoolArrayConverter. The constructor builds every item, then subscribes the virtual
 * handlers to the two aggregates. The handlers copy each array element, and any reported
 * exception, down to the single items. D16StatusItem derives from this class and extends both
 * handlers.
 */
using System;
using System.ComponentModel;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4;
using System.Xml.Serialization;

namespace IXNEREN.Devices
{
    public class D6StatusItem : StatusItemBase
    {
        #region Inputs
        /// <summary>
        /// Protected so that D16StatusItem can build its extra Oids from the same prefix, which is
        /// _oidBase followed by .10.30.
        /// </summary>
        protected static readonly string _oidBase_direct = string.Format("{0}.10.30", _oidBase);

        public RWItem<bool> Input1 { get; set; }
        public RWItem<bool> Input2 { get; set; }
        public RWItem<bool> Input3 { get; set; }
        public RWItem<bool> Input4 { get; set; }
        public RWItem<bool> Input5 { get; set; }
        public RWItem<bool> Input6 { get; set; }
        public RWItem<bool[]> Inputs { get; set; }
        #endregion Inputs
        #region Outputs
        public RWItem<bool> Output1 { get; set; }
        public RWItem<bool> Output2 { get; set; }
        public RWItem<bool> Output3 { get; set; }
        public RWItem<bool> Output4 { get; set; }
        public RWItem<bool> Output5 { get; set; }
        public RWItem<bool> Output6 { get; set; }
        public RWItem<bool[]> Outputs { get; set; }
        #endregion Outputs

        public D6StatusItem(string serialNumber)
        {
            // Each Oid is the prefix, the serial number, group 8193 for inputs or 4097 for
            // outputs, a 1-based index, then .0. Serial 123 gives Input2 the Oid
            // {_oidBase}.10.30.123.8193.2.0.
            Input1 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.1.0", _oidBase_direct, serialNumber)) };
            Input2 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.2.0", _oidBase_direct, serialNumber)) };
            Input3 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.3.0", _oidBase_direct, serialNumber)) };
            Input4 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.4.0", _oidBase_direct, serialNumber)) };
            Input5 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.5.0", _oidBase_direct, serialNumber)) };
            Input6 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.6.0", _oidBase_direct, serialNumber)) };
            // The aggregate shares the inputs' group at index 101 and is the only input item given
            // a converter. Its Value is what Inputs_PropertyChanged casts to bool[].
            Inputs = new RWItem<bool[]>() { Oid = new Oid(string.Format("{0}.{1}.8193.101.0", _oidBase_direct, serialNumber)), Converter = new OctetStringToBoolArrayConverter() };
            Output1 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.1.0", _oidBase_direct, serialNumber)) };
            Output2 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.2.0", _oidBase_direct, serialNumber)) };
            Output3 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.3.0", _oidBase_direct, serialNumber)) };
            Output4 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.4.0", _oidBase_direct, serialNumber)) };
            Output5 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.5.0", _oidBase_direct, serialNumber)) };
            Output6 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.6.0", _oidBase_direct, serialNumber)) };
            Outputs = new RWItem<bool[]>() { Oid = new Oid(string.Format("{0}.{1}.4097.101.0", _oidBase_direct, serialNumber)), Converter = new OctetStringToBoolArrayConverter() };

            // Runs last because it subscribes on Inputs and Outputs, which are null until the
            // lines above assign them. Because it is called from this constructor, in a
            // D16StatusItem it runs before the subclass's extra items exist.
            HookMultipleReadingHandlers();
        }

        private void HookMultipleReadingHandlers()
        {

            Inputs.PropertyChanged += Inputs_PropertyChanged;
            Outputs.PropertyChanged += Outputs_PropertyChanged;
        }
        /// <summary>
        /// Virtual so that D16StatusItem can extend it. A Value change copies elements 0 to 5 to
        /// Input1 to Input6. Any failure in the try is swallowed: a 4-element array sets Input1 to
        /// Input4, then value[4] throws, and Input5 and Input6 stay as they were. A null value or a
        /// failed cast sets nothing. Any property name other than Value or Exception is ignored.
        /// </summary>
        protected virtual void Inputs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                try
                {
                    bool[] value = (bool[])Inputs.Value;
                    Input1.OverrideValue = value[0];
                    Input2.OverrideValue = value[1];
                    Input3.OverrideValue = value[2];
                    Input4.OverrideValue = value[3];
                    Input5.OverrideValue = value[4];
                    Input6.OverrideValue = value[5];
                }
                catch (Exception)
                {
                }
            }
            else if (e.PropertyName == "Exception")
            {
                Exception ex = Inputs.Exception;
                Input1.Exception = ex;
                Input2.Exception = ex;
                Input3.Exception = ex;
                Input4.Exception = ex;
                Input5.Exception = ex;
                Input6.Exception = ex;
            }
        }
        /// <summary>
        /// Mirrors the input handler for Output1 to Output6, reading the Outputs aggregate. On an
        /// Exception change, the aggregate's current exception is copied to all six outputs,
        /// whatever its value.
        /// </summary>
        protected virtual void Outputs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                try
                {
                    bool[] value = (bool[])Outputs.Value;
                    Output1.OverrideValue = value[0];
                    Output2.OverrideValue = value[1];
                    Output3.OverrideValue = value[2];
                    Output4.OverrideValue = value[3];
                    Output5.OverrideValue = value[4];
                    Output6.OverrideValue = value[5];
                }
                catch (Exception)
                {
                }
            }
            else if (e.PropertyName == "Exception")
            {
                Exception ex = Outputs.Exception;
                Output1.Exception = ex;
                Output2.Exception = ex;
                Output3.Exception = ex;
                Output4.Exception = ex;
                Output5.Exception = ex;
                Output6.Exception = ex;
            }
        }
    }
}
