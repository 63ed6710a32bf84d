/*
 * Models one device's status as SNMP-addressed items: five digital inputs, two outputs and eight
 * output resistances, each an RWItem whose Oid is built from the serial number. The inputs and the
 * outputs each also get one aggregate bool[] item that uses an OctetStringToBoolArrayConverter.
 * Handlers hooked at the end of the constructor copy each aggregate's value and exception down to
 * the matching single items, so one aggregate update refreshes all of them. The resistance items
 * have no aggregate, and neither handler touches them.
 */
using System;
using System.ComponentModel;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4;
using System.Xml.Serialization;

namespace IXNEREN.Devices
{
    public class BL8OStatusItem : StatusItemBase
    {
        #region Inputs
        /// <summary>
        /// Private, unlike the protected copy in D6StatusItem, so subclasses cannot use it. Every
        /// Oid below is this prefix, then the serial number, a group number, an index and a
        /// trailing .0.
        /// </summary>
        private static readonly string _oidBase_direct = string.Format("{0}.10.30", _oidBase);

        public RWItem<bool> Input1 { get; set; }
        public RWItem<bool> Input2 { get; set; }
        public RWItem<bool> Input3 { get; set; }
        public RWItem<bool> Input4 { get; set; }
        public RWItem<bool> Input5 { get; set; }
        public RWItem<bool[]> Inputs { get; set; }
        #endregion Inputs
        #region Outputs
        public RWItem<bool> Output1 { get; set; }
        public RWItem<bool> Output2 { get; set; }
        public RWItem<bool[]> Outputs { get; set; }
        #endregion Outputs
        #region OutputResistances
        public RWItem<int> OutputResistance1 { get; set; }
        public RWItem<int> OutputResistance2 { get; set; }
        public RWItem<int> OutputResistance3 { get; set; }
        public RWItem<int> OutputResistance4 { get; set; }
        public RWItem<int> OutputResistance5 { get; set; }
        public RWItem<int> OutputResistance6 { get; set; }
        public RWItem<int> OutputResistance7 { get; set; }
        public RWItem<int> OutputResistance8 { get; set; }
        #endregion OutputResistances

        public BL8OStatusItem(string serialNumber)
        {
            // With serial number 123, Input1 becomes {_oidBase}.10.30.123.8193.1.0. The single
            // inputs use indices 1 to 5, and the aggregate uses index 101 in the same group.
            Input1 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.1.0", _oidBase_direct, serialNumber)) };
            Input2 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.2.0", _oidBase_direct, serialNumber)) };
            Input3 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.3.0", _oidBase_direct, serialNumber)) };
            Input4 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.4.0", _oidBase_direct, serialNumber)) };
            Input5 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.8193.5.0", _oidBase_direct, serialNumber)) };
            Inputs = new RWItem<bool[]>() { Oid = new Oid(string.Format("{0}.{1}.8193.101.0", _oidBase_direct, serialNumber)), Converter = new OctetStringToBoolArrayConverter() };
            Output1 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.1.0", _oidBase_direct, serialNumber)) };
            Output2 = new RWItem<bool>() { Oid = new Oid(string.Format("{0}.{1}.4097.2.0", _oidBase_direct, serialNumber)) };
            Outputs = new RWItem<bool[]>() { Oid = new Oid(string.Format("{0}.{1}.4097.101.0", _oidBase_direct, serialNumber)), Converter = new OctetStringToBoolArrayConverter() };
            // Each resistance changes the group number, from 5124 to 5131, and keeps index 100,
            // whereas the inputs and outputs change the index within one group.
            OutputResistance1 = new RWItem<int>() { Oid = new Oid(string.Format("{0}.{1}.5124.100.0", _oidBase_direct, serialNumber)) };
            OutputResistance2 = new RWItem<int>() { Oid = new Oid(string.Format("{0}.{1}.5125.100.0", _oidBase_direct, serialNumber)) };
            OutputResistance3 = new RWItem<int>() { Oid = new Oid(string.Format("{0}.{1}.5126.100.0", _oidBase_direct, serialNumber)) };
            OutputResistance4 = new RWItem<int>() { Oid = new Oid(string.Format("{0}.{1}.5127.100.0", _oidBase_direct, serialNumber)) };
            OutputResistance5 = new RWItem<int>() { Oid = new Oid(string.Format("{0}.{1}.5128.100.0", _oidBase_direct, serialNumber)) };
            OutputResistance6 = new RWItem<int>() { Oid = new Oid(string.Format("{0}.{1}.5129.100.0", _oidBase_direct, serialNumber)) };
            OutputResistance7 = new RWItem<int>() { Oid = new Oid(string.Format("{0}.{1}.5130.100.0", _oidBase_direct, serialNumber)) };
            OutputResistance8 = new RWItem<int>() { Oid = new Oid(string.Format("{0}.{1}.5131.100.0", _oidBase_direct, serialNumber)) };

            // Must run after Inputs and Outputs are assigned, because subscribing on a null item
            // would throw.
            HookMultipleReadingHandlers();
        }

        private void HookMultipleReadingHandlers()
        {

            Inputs.PropertyChanged += Inputs_PropertyChanged;
            Outputs.PropertyChanged += Outputs_PropertyChanged;
        }
        /// <summary>
        /// On a Value change, element i of the aggregate array goes to Input(i+1). The catch
        /// swallows any failure, so a short array leaves the later inputs unchanged: a 3-element
        /// array sets Input1 to Input3, then value[3] throws, and Input4 and Input5 keep their old
        /// values. A null or non-bool[] value sets nothing. An Exception change copies the
        /// aggregate's exception to all five inputs, outside the try.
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
            }
        }
        /// <summary>
        /// Does the same for the two outputs, using elements 0 and 1. Elements past index 1 are
        /// ignored, and a one-element array sets only Output1.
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
            }
        }
    }
}
