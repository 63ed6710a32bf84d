/*
 * Reads a device's two syslog sections over SNMP and shows each entry as date, time, event text
 * and, for the low section, a value and trap index. Pressing Read, or loading the window, starts
 * one worker thread, either over the existing USB connection or over a new Ethernet SNMP
 * connection. That thread first builds a virtual Device and sets its connection. It then reads the
 * high section and then the low section, newest entry first. Each raw row goes through
 * SyslogRecord, which finds the event type from OID fragments in the text and turns the numeric
 * value into readable text. Rows are added to the view model on the UI thread, and Save writes
 * both lists to a semicolon-separated file.
 */
using IXNEREN.Devices;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Translates;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interaction logic for Form_SyslogView.xaml
    /// </summary>
    public partial class Form_SyslogView
    {
        #region SyslogRecord

        /// <summary>
        /// Parses one raw syslog row. The constructor does all the work: it cuts the leading
        /// timestamp, pulls the integer after "value:", picks an event type from the OID fragments
        /// in the row, and fills Event and Value from that type. Any failure inside that step
        /// leaves the raw row as the event text.
        /// </summary>
        private class SyslogRecord
        {
            /// <summary>
            /// Raw row as read from the device. Every later parsing step, including GetRecordType
            /// and GetRecordIndex, reads from this field, so it must be set first in the
            /// constructor.
            /// </summary>
            public string data;
            /// <summary>
            /// Set by GetRecordType before the constructor's switch reads it. None means no known
            /// OID fragment matched and the row does not start with a timestamp.
            /// </summary>
            public Type EventType;
            /// <summary>
            /// Integer parsed after "value:". It stays 0 when the row has no "value:" part or the
            /// number can't be parsed, so for example a DigitalIn row without a value shows
            /// "opened".
            /// </summary>
            public int ValueInt;
            /// <summary>
            /// Readable event text shown in the lists. Reset to an empty string at the start of the
            /// constructor, and replaced by the whole raw row if parsing throws.
            /// </summary>
            public string Event;

            /// <summary>
            /// Maps a zero-based port index to a display name, but only for the two switch device
            /// types tested here. For any other device it returns an empty string. An index outside
            /// PortNamesPublic throws, and the constructor's catch then shows the raw row as the
            /// event.
            /// </summary>
            private static string portName(Device dev, int portIdx)
            {
                string portName = "";
                if (dev is DeviceIxnerenSwitch)
                {
                    portName = (dev as DeviceIxnerenSwitch).PortNamesPublic[portIdx];
                }
                else if (dev is Device2G6S116E)
                {
                    portName = (dev as Device2G6S116E).PortNamesPublic[portIdx];
                }
                return portName;
            }

            /// <summary>
            /// dev is used only to look up port names and to check Has3ChannelVoltage for the
            /// voltage wording. It is not used to parse the row itself.
            /// </summary>
            public SyslogRecord(string rec, Device dev)
            {
                data = rec;
                this.Event = "";
                this.Value = "";
                try
                {
                    // The row is expected to begin with a 10-character date, one separator and an
                    // 8-character time, so the time starts at offset 11. A row shorter than 19
                    // characters throws here and ends in the catch below.
                    this.Date = data.Substring(0, 10);
                    this.Time = data.Substring(11, 8);
                    // Rows carrying this fixed timestamp are shown with blank date and time
                    // instead of that value.
                    if ((this.Date == "01.01.2000") && (this.Time == "00:00:00"))
                    {
                        this.Date = "";
                        this.Time = "";
                    }

                    // evaluate value    value:xxx
                    if (data.IndexOf("value:") != -1)
                    {
                        try
                        {
                            // Without "idx:" the value runs to the end of the row. With it, only
                            // the text between "value:" and "idx:" is parsed. Example:
                            // "...value:17 idx:3" gives the substring "17 ", which Int32.Parse
                            // accepts despite the trailing space, so ValueInt is 17. Parse errors
                            // are swallowed and ValueInt keeps 0.
                            if (data.IndexOf("idx:") == -1)
                            {
                                this.ValueInt = Int32.Parse(data.Substring(data.IndexOf("value:") + 6));
                            }
                            else
                            {
                                this.ValueInt = Int32.Parse(data.Substring(data.IndexOf("value:") + 6, data.IndexOf("idx:") - data.IndexOf("value:") - 6));
                            }
                        }
                        catch { }
                    }

                    // Must run before the switch, because EventType is only set here.
                    this.GetRecordType();
                    // Each case sets Event and turns ValueInt into Value. Indexed events number
                    // their inputs, buses and watchdogs with GetRecordIndex, which is already
                    // 1-based. Port events pass GetRecordIndex() - 1 to portName to get back a
                    // zero-based index into the port name array.
                    switch (this.EventType)
                    {
                        case Type.DigitalIn:
                            this.Event = string.Format("Digital input {0}", this.GetRecordIndex());
                            // A value of 1 is shown as "closed". Every other value, including the
                            // default 0, is shown as "opened".
                            this.Value = (this.ValueInt == 1) ? "closed" : "opened";
                            break;
                        case Type.TamperIn:
                            this.Event = string.Format("Tamper input {0}", this.GetRecordIndex());
                            this.Value = (this.ValueInt == 1) ? "closed" : "opened";
                            break;
                        case Type.EzsIn:
                        case Type.EzsInOld:
                            this.Event = string.Format("EZS input {0} in ", this.GetRecordIndex());
                            // Codes 1 to 9 have fixed texts. Any other number is shown as "Unknown
                            // (n)" so the raw code still appears.
                            switch (this.ValueInt)
                            {
                                case 1: this.Value = "sabotage short"; break;
                                case 2: this.Value = "low resistance"; break;
                                case 3: this.Value = "normal state"; break;
                                case 4: this.Value = "high resistance"; break;
                                case 5: this.Value = "alarm"; break;
                                case 6: this.Value = "failure"; break;
                                case 7: this.Value = "masking"; break;
                                case 8: this.Value = "sabotage open"; break;
                                case 9: this.Value = "unknown"; break;
                                default: this.Value = string.Format("Unknown ({0})", this.ValueInt); break;
                            }
                            break;
                        case Type.Ring:
                            this.Event = string.Format("LAN-RING {0}", this.GetRecordIndex());
                            // Only the listed codes have names. Everything else, for example 65,
                            // is shown as "Unknown (65)".
                            switch (this.ValueInt)
                            {
                                case 0: this.Value = "Disabled"; break;

                                case 64: this.Value = "Master check"; break;
                                case 68: this.Value = "Master ok"; break;
                                case 75: this.Value = "Master backup"; break;
                                case 79: this.Value = "Master fail"; break;

                                case 32: this.Value = "Slave listen"; break;
                                case 34: this.Value = "Slave ok"; break;
                                case 47: this.Value = "Slave fail"; break;
                                case 43: this.Value = "Slave backup"; break;

                                default: this.Value = string.Format("Unknown ({0})", this.ValueInt); break;
                            }
                            break;
                        case Type.UsbStatus:
                            this.Event = string.Format("USB cable");
                            this.Value = (this.ValueInt == 1) ? "connected" : "disconnected";
                            break;
                        case Type.OverTemperatureOverLim:
                            this.Event = string.Format("Temperature is over limit");
                            // The value is in tenths of a degree: 253 becomes 25.3 and is shown as
                            // "25.3 °C" with one decimal.
                            this.Value = string.Format("{0:0.0} °C", this.ValueInt / 10.0);
                            break;
                        case Type.OverTemperatureUnderLim:
                            this.Event = string.Format("Temperature is under limit");
                            this.Value = string.Format("{0:0.0} °C", this.ValueInt / 10.0);
                            break;
                        case Type.OverTemperatureOld:
                            this.Event = string.Format("Temperature limit");
                            this.Value = string.Format("{0:0.0} °C", this.ValueInt / 10.0);
                            break;

                        case Type.OverMainChipTemperatureOverLim:
                            this.Event = string.Format("Chip temperature is over limit");
                            this.Value = string.Format("{0:0.0} °C", this.ValueInt / 10.0);
                            break;
                        case Type.OverMainChipTemperatureUnderLim:
                            this.Event = string.Format("Chip temperature is under limit");
                            this.Value = string.Format("{0:0.0} °C", this.ValueInt / 10.0);
                            break;

                        case Type.OverInputPrimaryOverLim:
                            this.Event = string.Format("Primary voltage is over max limit");
                            // On DeviceIxnerenIp units with Has3ChannelVoltage, the primary,
                            // backup and tertiary channels carry different names. Only the event
                            // text changes here; the value is still read as tenths of a volt.
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "Internal supply voltage is over max limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.OverInputPrimaryUnderLim:
                            this.Event = string.Format("Primary voltage is under max limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "Internal supply voltage is under max limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.OverInputPrimaryOld:
                            this.Event = string.Format("Primary voltage max limit");
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;

                        case Type.UnderInputPrimaryOverLim:
                            this.Event = string.Format("Primary voltage is over min limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "Internal supply voltage is over min limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.UnderInputPrimaryUnderLim:
                            this.Event = string.Format("Primary voltage is under min limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "Internal supply voltage is under min limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.UnderInputPrimaryOld:
                            this.Event = string.Format("Primary voltage min limit");
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;

                        case Type.OverInputBackupOverLim:
                            this.Event = string.Format("Backup voltage is over max limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "External primary supply voltage is over max limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.OverInputBackupUnderLim:
                            this.Event = string.Format("Backup voltage is under max limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "External primary supply voltage is under max limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.OverInputBackupOld:
                            this.Event = string.Format("Backup voltage max limit");
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;

                        case Type.UnderInputBackupOverLim:
                            this.Event = string.Format("Backup voltage is over min limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "External primary supply voltage is over min limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.UnderInputBackupUnderLim:
                            this.Event = string.Format("Backup voltage is under min limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "External primary supply voltage is under min limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.UnderInputBackupOld:
                            this.Event = string.Format("Backup voltage min limit");
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;

                        case Type.OverInputTertiaryOverLim:
                            this.Event = string.Format("Tertiary voltage is over max limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "External secondary supply voltage is over max limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.OverInputTertiaryUnderLim:
                            this.Event = string.Format("Tertiary voltage is under max limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "External secondary supply voltage is under max limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;

                        case Type.UnderInputTertiaryOverLim:
                            this.Event = string.Format("Tertiary voltage is over min limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "External secondary supply voltage is over min limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;
                        case Type.UnderInputTertiaryUnderLim:
                            this.Event = string.Format("Tertiary voltage is under min limit");
                            if (dev is IXNEREN.Simuland4.Devices.DeviceIxnerenIp && (dev as IXNEREN.Simuland4.Devices.DeviceIxnerenIp).Has3ChannelVoltage)
                            {
                                this.Event = "External secondary supply voltage is under min limit";
                            }
                            this.Value = string.Format("{0:0.0} V", this.ValueInt / 10.0);
                            break;

                        case Type.SwitchPortLinkState:
                            // Example: OID last component 4 gives a record index of 5, and 5 - 1 =
                            // 4 picks PortNamesPublic[4].
                            this.Event = string.Format("Port {0} link", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = (this.ValueInt == 1) ? "up" : "down";
                            break;

                        case Type.SwitchPortIngressOverLim:
                            this.Event = string.Format("Port {0} ingress rate is over limit", portName(dev, this.GetRecordIndex() - 1));
                            // Rate values are shown as they are, with no scaling.
                            this.Value = string.Format("{0} Bytes/s", this.ValueInt);
                            break;
                        case Type.SwitchPortIngressUnderLim:
                            this.Event = string.Format("Port {0} ingress rate is under limit", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = string.Format("{0} Bytes/s", this.ValueInt);
                            break;
                        case Type.SwitchPortIngressOld:
                            this.Event = string.Format("Port {0} ingress limit", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = string.Format("{0} Bytes/s", this.ValueInt);
                            break;

                        case Type.SwitchPortEgressOverLim:
                            this.Event = string.Format("Port {0} egress rate is over limit", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = string.Format("{0} Bytes/s", this.ValueInt);
                            break;
                        case Type.SwitchPortEgressUnderLim:
                            this.Event = string.Format("Port {0} egress rate is under limit", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = string.Format("{0} Bytes/s", this.ValueInt);
                            break;
                        case Type.SwitchPortEgressOld:
                            this.Event = string.Format("Port {0} egress limit", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = string.Format("{0} Bytes/s", this.ValueInt);
                            break;

                        case Type.SwitchPortAuthPaeState:
                            this.Event = string.Format("Port {0} Authenticator PAE", portName(dev, this.GetRecordIndex() - 1));
                            // Codes 1 to 10 are named. Other codes show as "Unknown (n)". The
                            // supplicant case below uses its own table for the same range.
                            switch (this.ValueInt)
                            {
                                case 1: this.Value = "initialize"; break;
                                case 2: this.Value = "disconnected"; break;
                                case 3: this.Value = "connecting"; break;
                                case 4: this.Value = "authenticating"; break;
                                case 5: this.Value = "authenticated"; break;
                                case 6: this.Value = "aborting"; break;
                                case 7: this.Value = "held"; break;
                                case 8: this.Value = "force authenticated"; break;
                                case 9: this.Value = "force unauthenticated"; break;
                                case 10: this.Value = "restart"; break;
                                default: this.Value = string.Format("Unknown ({0})", this.ValueInt); break;
                            }
                            break;
                        case Type.SwitchPortSuppPaeState:
                            this.Event = string.Format("Port {0} Supplicant PAE", portName(dev, this.GetRecordIndex() - 1));
                            switch (this.ValueInt)
                            {
                                case 1: this.Value = "disconnected"; break;
                                case 2: this.Value = "logoff"; break;
                                case 3: this.Value = "connecting"; break;
                                case 4: this.Value = "authenticating"; break;
                                case 5: this.Value = "authenticated"; break;
                                case 6: this.Value = "acquired"; break;
                                case 7: this.Value = "held"; break;
                                case 8: this.Value = "restart"; break;
                                case 9: this.Value = "force authenticated"; break;
                                case 10: this.Value = "force unauthenticated"; break;
                                default: this.Value = string.Format("Unknown ({0})", this.ValueInt); break;
                            }
                            break;

                        case Type.PoEPortState:
                            this.Event = string.Format("Port {0} PoE", portName(dev, this.GetRecordIndex() - 1));
                            // Codes 0 to 3 and 10 to 13 are named. Codes 4 to 9 and anything else
                            // fall to "Unknown (n)".
                            switch (this.ValueInt)
                            {
                                case 0: this.Value = "inactive"; break;
                                case 1: this.Value = "ok"; break;
                                case 2: this.Value = "fail"; break;
                                case 3: this.Value = "reset"; break;

                                case 10: this.Value = "overload"; break;
                                case 11: this.Value = "overcurrent"; break;
                                case 12: this.Value = "leakage"; break;
                                case 13: this.Value = "total load exceeded"; break;
                                default: this.Value = string.Format("Unknown ({0})", this.ValueInt); break;
                            }
                            break;

                        case Type.SwitchOamEfmLinkState:
                            this.Event = string.Format("Port {0} OAM EFM link", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = (this.ValueInt == 1) ? "up" : "down";
                            break;

                        case Type.SwitchOamEfmLinkFault:
                            this.Event = string.Format("Port {0} OAM EFM link fault", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = (this.ValueInt == 1) ? "true" : "false";
                            break;

                        case Type.SwitchOamEfmDyingGasp:
                            this.Event = string.Format("Port {0} OAM EFM dying gasp", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = (this.ValueInt == 1) ? "true" : "false";
                            break;

                        case Type.SwitchOamEfmCriticalEvent:
                            this.Event = string.Format("Port {0} OAM EFM critical event", portName(dev, this.GetRecordIndex() - 1));
                            this.Value = (this.ValueInt == 1) ? "true" : "false";
                            break;

                        case Type.BusCheckTx:
                            this.Event = string.Format("Bus {0} TX", this.GetRecordIndex());
                            this.Value = (this.ValueInt == 1) ? "active" : "inactive";
                            break;

                        case Type.BusCheckRx:
                            this.Event = string.Format("Bus {0} RX", this.GetRecordIndex());
                            this.Value = (this.ValueInt == 1) ? "active" : "inactive";
                            break;

                        case Type.TcpChangeState:
                            this.Event = string.Format("TCP bus {0} connection", this.GetRecordIndex());
                            // Only 0 and 4 have names. Every other connection state code is shown
                            // as "Unknown (n)".
                            switch (this.ValueInt)
                            {
                                case 0: this.Value = "closed"; break;
                                case 4: this.Value = "established"; break;
                                default: this.Value = string.Format("Unknown ({0})", this.ValueInt); break;
                            }
                            break;

                        case Type.IpWdg:
                            this.Event = string.Format("IP watchdog {0}", this.GetRecordIndex());
                            switch (this.ValueInt)
                            {
                                case 0: this.Value = "unused"; break;
                                case 1: this.Value = "connected"; break;
                                case 2: this.Value = "disconnected"; break;
                                default: this.Value = string.Format("Unknown ({0})", this.ValueInt); break;
                            }
                            break;

                        case Type.LiveCheck:
                            this.Event = string.Format("LiveCheck");
                            // The raw integer is shown with no mapping.
                            this.Value = string.Format("{0}", this.ValueInt);
                            break;

                        case Type.Message:
                            // Message rows keep everything after the 19-character timestamp,
                            // including the separating character, as the event text. They have no
                            // Value.
                            this.Event = data.Substring(19);
                            if (this.Event.Contains("port"))
                            {
                                try
                                {
                                    // Takes three characters starting at "#", trims them and
                                    // parses the digits after "#". Example: "port #3 down" gives
                                    // "#3", so index 2, and "#3" is replaced by the third port
                                    // name. A message with "port" but no "#" throws inside this
                                    // block, and the text stays unchanged.
                                    string portNum = Event.Substring(this.Event.IndexOf("#"), 3).Trim();
                                    int portIdx = Int32.Parse(portNum.Substring(1)) - 1;
                                    this.Event = this.Event.Replace(portNum, portName(dev, portIdx));
                                }
                                catch { }
                            }
                            break;

                        default:
                            // Unknown types show the text between "oid:" and "value:" as the event
                            // and the raw integer as the value. If either marker is missing, the
                            // substring throws and the catch below takes over.
                            this.Event = data.Substring(data.IndexOf("oid:") + 4, data.IndexOf("value:") - data.IndexOf("oid:") - 4);
                            this.Value = this.ValueInt.ToString();
                            break;
                    }

                }
                catch
                {
                    // Any failure while building the readable text leaves the whole raw row as the
                    // event. Date, time and Value keep whatever was set before the failure.
                    this.Event = this.data;
                }
                // TrapIdx is parsed outside the try above. An "idx:" followed by text that is not
                // a number therefore throws out of the constructor, and decodeLow's catch then
                // shows the raw row.
                if (data.IndexOf("idx:") == -1)
                {
                    this.TrapIdx = 0;
                }
                else
                {
                    this.TrapIdx = Int32.Parse(data.Substring(data.IndexOf("idx:") + 4));
                }
            }

            /// <summary>
            /// Event kinds that GetRecordType can assign. The constructor's switch gives each its
            /// own wording, except None, which uses the default branch.
            /// </summary>
            public enum Type
            {
                None = 0,
                Message,
                OverTemperatureOld,
                OverTemperatureOverLim,
                OverTemperatureUnderLim,
                OverMainChipTemperatureOverLim,
                OverMainChipTemperatureUnderLim,
                UnderInputPrimaryOverLim,
                UnderInputPrimaryUnderLim,
                OverInputPrimaryOverLim,
                OverInputPrimaryUnderLim,
                UnderInputBackupOverLim,
                UnderInputBackupUnderLim,
                OverInputBackupOverLim,
                OverInputBackupUnderLim,
                UnderInputTertiaryOverLim,
                UnderInputTertiaryUnderLim,
                OverInputTertiaryOverLim,
                OverInputTertiaryUnderLim,
                UnderInputPrimaryOld,
                OverInputPrimaryOld,
                UnderInputBackupOld,
                OverInputBackupOld,
                UsbStatus,
                Ring,
                SwitchPortLinkState,
                SwitchPortIngressOverLim,
                SwitchPortIngressUnderLim,
                SwitchPortEgressOverLim,
                SwitchPortEgressUnderLim,
                SwitchPortIngressOld,
                SwitchPortEgressOld,
                PoEPortState,
                SwitchOamEfmLinkState,
                SwitchOamEfmLinkFault,
                SwitchOamEfmDyingGasp,
                SwitchOamEfmCriticalEvent,
                SwitchPortAuthPaeState,
                SwitchPortSuppPaeState,
                BusCheckRx,
                BusCheckTx,
                TcpChangeState,
                DigitalIn,
                TamperIn,
                EzsIn,
                EzsInOld,
                IpWdg,
                LiveCheck
            }

            /// <summary>
            /// Tests OID fragments in a fixed order and keeps the first match. Contains matches
            /// anywhere in the row, so a longer fragment must be tested before any shorter fragment
            /// it begins with, or the shorter one would win.
            /// </summary>
            private void GetRecordType()
            {
                if (data.Contains("1.100.7.3.2.1.1.2"))
                {
                    this.EventType = Type.DigitalIn;
                }
                else if (data.Contains("1.100.7.3.3.1.1.2"))
                {
                    this.EventType = Type.TamperIn;
                }
                else if (data.Contains("1.100.7.5.1.1.10"))
                {
                    // Must come before the next test: "1.100.7.5.1.1." is a prefix of this
                    // fragment and would otherwise claim these rows as EzsInOld.
                    this.EventType = Type.EzsIn;
                }
                else if (data.Contains("1.100.7.5.1.1."))
                {
                    this.EventType = Type.EzsInOld;
                }
                else if (data.Contains("1.100.4.2.1.5"))
                {
                    this.EventType = Type.Ring;
                }
                else if (data.Contains("1.100.2.3.1.0"))
                {
                    this.EventType = Type.UsbStatus;
                }
                else if (data.Contains("1.100.2.1.2.0"))
                {
                    this.EventType = Type.OverTemperatureOld;
                }
                else if (data.Contains("1.100.2.1.20.0"))
                {
                    this.EventType = Type.OverTemperatureOverLim;
                }
                else if (data.Contains("1.100.2.1.21.0"))
                {
                    this.EventType = Type.OverTemperatureUnderLim;
                }
                else if (data.Contains("1.100.2.1.30.0"))
                {
                    this.EventType = Type.OverMainChipTemperatureOverLim;
                }
                else if (data.Contains("1.100.2.1.31.0"))
                {
                    this.EventType = Type.OverMainChipTemperatureUnderLim;
                }

                else if (data.Contains("1.100.2.2.20.0"))
                {
                    this.EventType = Type.UnderInputPrimaryOverLim;
                }
                else if (data.Contains("1.100.2.2.21.0"))
                {
                    this.EventType = Type.UnderInputPrimaryUnderLim;
                }
                else if (data.Contains("1.100.2.2.30.0"))
                {
                    this.EventType = Type.OverInputPrimaryOverLim;
                }
                else if (data.Contains("1.100.2.2.31.0"))
                {
                    this.EventType = Type.OverInputPrimaryUnderLim;
                }
                else if (data.Contains("1.100.2.2.50.0"))
                {
                    this.EventType = Type.UnderInputBackupOverLim;
                }
                else if (data.Contains("1.100.2.2.51.0"))
                {
                    this.EventType = Type.UnderInputBackupUnderLim;
                }
                else if (data.Contains("1.100.2.2.60.0"))
                {
                    this.EventType = Type.OverInputBackupOverLim;
                }
                else if (data.Contains("1.100.2.2.61.0"))
                {
                    this.EventType = Type.OverInputBackupUnderLim;
                }
                else if (data.Contains("1.100.2.2.80.0"))
                {
                    this.EventType = Type.UnderInputTertiaryOverLim;
                }
                else if (data.Contains("1.100.2.2.81.0"))
                {
                    this.EventType = Type.UnderInputTertiaryUnderLim;
                }
                else if (data.Contains("1.100.2.2.90.0"))
                {
                    this.EventType = Type.OverInputTertiaryOverLim;
                }
                else if (data.Contains("1.100.2.2.91.0"))
                {
                    this.EventType = Type.OverInputTertiaryUnderLim;
                }

                else if (data.Contains("1.100.2.2.2.0"))
                {
                    this.EventType = Type.OverInputPrimaryOld;
                }
                else if (data.Contains("1.100.2.2.3.0"))
                {
                    this.EventType = Type.UnderInputPrimaryOld;
                }
                else if (data.Contains("1.100.2.2.5.0"))
                {
                    this.EventType = Type.OverInputBackupOld;
                }
                else if (data.Contains("1.100.2.2.6.0"))
                {
                    this.EventType = Type.UnderInputBackupOld;
                }

                else if (data.Contains("1.100.5.1.1.2"))
                {
                    this.EventType = Type.SwitchPortLinkState;
                }

                else if (data.Contains("1.100.5.1.1.30"))
                {
                    // The rate-limit fragments ending in 30, 31, 40 and 41 are tested before the
                    // shorter ones ending in 3 and 4 below, which are their prefixes.
                    this.EventType = Type.SwitchPortIngressOverLim;
                }
                else if (data.Contains("1.100.5.1.1.31"))
                {
                    this.EventType = Type.SwitchPortIngressUnderLim;
                }
                else if (data.Contains("1.100.5.1.1.40"))
                {
                    this.EventType = Type.SwitchPortEgressOverLim;
                }
                else if (data.Contains("1.100.5.1.1.41"))
                {
                    this.EventType = Type.SwitchPortEgressUnderLim;
                }

                else if (data.Contains("1.100.5.1.1.3"))
                {
                    // Reached only when none of the two-digit variants above matched.
                    this.EventType = Type.SwitchPortIngressOld;
                }
                else if (data.Contains("1.100.5.1.1.4"))
                {
                    this.EventType = Type.SwitchPortEgressOld;
                }

                else if (data.Contains("1.100.5.10.1.2"))
                {
                    this.EventType = Type.SwitchOamEfmLinkState;
                }
                else if (data.Contains("1.100.5.10.1.5"))
                {
                    this.EventType = Type.SwitchOamEfmLinkFault;
                }
                else if (data.Contains("1.100.5.10.1.6"))
                {
                    this.EventType = Type.SwitchOamEfmDyingGasp;
                }
                else if (data.Contains("1.100.5.10.1.7"))
                {
                    this.EventType = Type.SwitchOamEfmCriticalEvent;
                }

                else if (data.Contains("1.100.5.30.1.2"))
                {
                    this.EventType = Type.SwitchPortAuthPaeState;
                }
                else if (data.Contains("1.100.5.30.1.3"))
                {
                    this.EventType = Type.SwitchPortSuppPaeState;
                }

                else if (data.Contains("1.100.6.1.1.2"))
                {
                    this.EventType = Type.PoEPortState;
                }
                else if (data.Contains("1.100.7.1.1.1.2"))
                {
                    this.EventType = Type.BusCheckTx;
                }
                else if (data.Contains("1.100.7.1.1.1.3"))
                {
                    this.EventType = Type.BusCheckRx;
                }
                else if (data.Contains("1.100.7.2.2.2.1.10"))
                {
                    this.EventType = Type.TcpChangeState;
                }
                else if (data.Contains("1.100.8.5.1.1.2"))
                {
                    this.EventType = Type.IpWdg;
                }
                else if (data.Contains("1.100.8.12.5.0"))
                {
                    this.EventType = Type.LiveCheck;
                }
                else if (System.Text.RegularExpressions.Regex.Match(data, @"^[0-9][0-9].[0-9][0-9].[0-9][0-9][0-9][0-9] [0-9][0-9]:[0-9][0-9]:[0-9][0-9]").Success)
                {
                    // The last typed test: a row with no known OID fragment but a leading
                    // timestamp pattern is a plain text message.
                    this.EventType = Type.Message;
                }
                else
                {
                    // The default branch of the constructor's switch handles this type.
                    this.EventType = Type.None;
                }

            }

            /// <summary>
            /// Takes the text after "oid:" up to the first space and returns the last dotted
            /// component plus one. Example: "oid:1.100.5.1.1.2.4 value:1" gives 4 + 1 = 5. Returns
            /// 0 if the marker or a following space is missing, or the component isn't numeric,
            /// because any exception lands in the empty catch.
            /// </summary>
            private int GetRecordIndex()
            {
                try
                {
                    string m = data.Substring(data.IndexOf("oid:") + 4);
                    m = m.Substring(0, m.IndexOf(" "));
                    m = m.Substring(m.LastIndexOf(".") + 1);
                    // The +1 makes indices 1-based for display. Port lookups subtract it again.
                    return Int32.Parse(m) + 1;
                }
                catch { }
                return 0;
            }

            /// <summary>
            /// Blank when the row carries the fixed timestamp the constructor checks for. Unset if
            /// the row is too short for the date substring.
            /// </summary>
            public string Date { get; set; }

            public string Time { get; set; }

            /// <summary>
            /// Readable form of ValueInt for the current event type. Empty for message rows.
            /// </summary>
            public string Value { get; set; }

            /// <summary>
            /// Number after "idx:", or 0 when the row has none.
            /// </summary>
            public int TrapIdx { get; set; }
        }

        #endregion

        /// <summary>
        /// Picks which pair of start and end index OIDs readSyslogSection reads, and which list its
        /// rows go into.
        /// </summary>
        private enum SyslogSection
        {
            HighPriority,
            LowPriority
        }

        /// <summary>
        /// Worker thread for the current read. ui_Read_Click checks it so that only one read runs
        /// at a time.
        /// </summary>
        private Thread thSearch;
        /// <summary>
        /// Virtual device created by the worker. Its Con is the link used for every SNMP call in
        /// readSyslogSection, and it is passed to SyslogRecord for port names.
        /// </summary>
        Device Dev;

        public Form_SyslogView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Starts a read as soon as the window is shown, the same way a click on Read does.
        /// </summary>
        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.ui_Read_Click(sender, e);
        }

        private void ui_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts the read on a background thread so the window stays responsive. The Read button
        /// stays disabled until the worker sets IsReadEnabled back to true.
        /// </summary>
        private void ui_Read_Click(object sender, RoutedEventArgs e)
        {
            // Ignores the click while a previous read thread is still running.
            if (this.thSearch != null && this.thSearch.IsAlive) { return; }
            x_VM.IsReadEnabled = false;
            // Both lists are cleared up front. The progress counters in readSyslogSection count
            // from these lists, so they must start empty.
            x_VM.LogsLow.Clear();
            x_VM.LogsHigh.Clear();
            // The USB path reuses the connection already open on the device. The Ethernet path
            // opens a new SNMP connection in DoDevice.
            if (x_VM.IsUsbConnection)
            {
                this.thSearch = new Thread(this.DoDeviceUsb) { Name = "Syslog Search USB Thread" };
            }
            else
            {
                this.thSearch = new Thread(this.DoDevice) { Name = "Syslog Search ETH Thread" };
            }
            // The thread is started only after this call.
            C_ShareGlobal.SetThreadLanguage(this.thSearch);
            this.thSearch.Start();
        }

        /// <summary>
        /// Ethernet worker: builds a virtual device for the same product and version, opens a fresh
        /// SNMP connection, then reads the high and then the low section.
        /// </summary>
        public void DoDevice(object o)
        {
            try
            {
                this.UserWrite(TM_Text.Connection);
                // Dev must exist and have Con set before readSyslogSection runs, since every SNMP
                // call there goes through Dev.Con.
                this.Dev = DeviceIxneren.GetVirtualDevice(x_VM.DevIxneren.IxnerenProduct, x_VM.DevIxneren.IxnerenVersion);
                NewEthIxnerenConnection conn = new NewEthIxnerenConnection(x_VM.DevIxneren as IDeviceIxneren);
                // For any other protocol, SnmpVer keeps whatever default NewEthIxnerenConnection
                // sets.
                switch (x_VM.DevIxneren.ProtocolConn)
                {
                    case E_Protocol.Snmp2: conn.SnmpVer = SnmpVersion.Ver2; break;
                    case E_Protocol.Snmp3: conn.SnmpVer = SnmpVersion.Ver3; break;
                }
                // The connection is opened before it is attached to Dev.
                conn.ConnectToSnmp();
                this.Dev.Con = conn;
                // High section first, then low. An exception in the high section skips the low
                // section entirely.
                this.readSyslogSection(Form_SyslogView.SyslogSection.HighPriority);
                this.readSyslogSection(Form_SyslogView.SyslogSection.LowPriority);
            }
            catch
            {
                // Any exception ends the read and shows the error text. Rows already added stay in
                // the lists.
                this.UserWrite(TM_Text.Error);
            }
            // Runs on the UI thread whether or not the read failed. It sets the status to Done,
            // which replaces the error text set above, and enables Read again.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.UserWrite(TM_Text.Done);
                x_VM.IsReadEnabled = true;
            }));
        }

        /// <summary>
        /// USB worker: same sequence as DoDevice, but it borrows the connection of the device
        /// object in the view model instead of opening a new one.
        /// </summary>
        public void DoDeviceUsb(object o)
        {
            try
            {
                this.UserWrite(TM_Text.Connection);
                this.Dev = DeviceIxneren.GetVirtualDevice(x_VM.DevIxneren.IxnerenProduct, x_VM.DevIxneren.IxnerenVersion);
                // Both devices then use the same connection object.
                this.Dev.Con = ((Device)x_VM.DevIxneren.Dev).Con;
                this.readSyslogSection(Form_SyslogView.SyslogSection.HighPriority);
                this.readSyslogSection(Form_SyslogView.SyslogSection.LowPriority);
            }
            catch
            {
                this.UserWrite(TM_Text.Error);
            }
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.UserWrite(TM_Text.Done);
                x_VM.IsReadEnabled = true;
            }));
        }

        #region logov. zprávy

        /// <summary>
        /// Called from the worker thread as well as the UI thread. The status text is written
        /// straight to the view model.
        /// </summary>
        private void UserWrite(string s)
        {
            x_VM.StatusString = s;
        }

        /// <summary>
        /// Joins the status and a detail with "; ", for example a progress text and "3/20".
        /// </summary>
        private void UserWrite(string s, string c)
        {
            x_VM.StatusString = string.Format("{0}; {1}", s, c);
        }

        #endregion

        /// <summary>
        /// Reads one section's start and end index from the device, caps the count at ReadCount,
        /// then fetches entries from the end index downward, so the newest entry is added first.
        /// Each entry is selected by writing its index and then reading back the row text.
        /// </summary>
        private void readSyslogSection(Form_SyslogView.SyslogSection section)
        {
            Int32 startIdx = 0;
            Int32 endIdx = 0;
            switch (section)
            {
                case Form_SyslogView.SyslogSection.HighPriority:
                    // The high section uses this index pair and the low section uses another. The
                    // result is cast to Int32.
                    startIdx = (Int32)Dev.Con.SnmpGetIxneren($"1.8.1.5.0", 1);
                    endIdx = (Int32)Dev.Con.SnmpGetIxneren($"1.8.1.7.0", 1);
                    break;
                case Form_SyslogView.SyslogSection.LowPriority:
                    startIdx = (Int32)Dev.Con.SnmpGetIxneren($"1.8.1.2.0", 1);
                    endIdx = (Int32)Dev.Con.SnmpGetIxneren($"1.8.1.4.0", 1);
                    break;
            }

            // The entries read are startIdx+1 through endIdx. Example: start 10, end 15 gives a
            // count of 5, and the loop reads indices 15 down to 11.
            Int32 count = endIdx - startIdx;
            startIdx = startIdx + 1;
            // Keeps only the newest ReadCount entries. Example: start 10, end 50, ReadCount 20
            // gives count 40, so startIdx becomes 31 and indices 50 down to 31 are read. If end is
            // not above start, the loop below does not run.
            if (count > x_VM.ReadCount)
            {
                startIdx = endIdx - x_VM.ReadCount + 1;
                count = x_VM.ReadCount;
            }
            switch (section)
            {
                case Form_SyslogView.SyslogSection.HighPriority:
                    // Counts down so the list fills newest first.
                    for (int i = endIdx; i >= startIdx; i--)
                    {
                        // Progress shows the number of rows already in the list plus one, out of
                        // count.
                        this.UserWrite(TM_Progress.Reading, string.Format("{0}/{1}", x_VM.LogsHigh.Count() + 1, count));
                        // Writing the index selects the entry. The get that follows returns that
                        // entry's text, so the two calls must stay in this order and run one after
                        // the other.
                        Dev.Con.SnmpSetIxneren($"1.8.1.10.0", i);
                        string row = "";
                        row = (string)Dev.Con.SnmpGetIxneren($"1.8.1.11.0", row);
                        VM_SyslogHigh r = this.decodeHigh(row);
                        // The device-side index is kept with the row and later written to the
                        // saved file.
                        r.LogIdx = i;
                        // Adds the row on the UI thread through the Dispatcher. Invoke waits until
                        // the row is added before the next index is requested.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            x_VM.LogsHigh.Add(r);
                        }));
                    }

                    break;
                case Form_SyslogView.SyslogSection.LowPriority:
                    for (int i = endIdx; i >= startIdx; i--)
                    {
                        // Same loop as the high section, but rows go through decodeLow and into
                        // the low list.
                        this.UserWrite(TM_Progress.Reading, string.Format("{0}/{1}", x_VM.LogsLow.Count() + 1, count));
                        Dev.Con.SnmpSetIxneren($"1.8.1.10.0", i);
                        string row = "";
                        row = (string)Dev.Con.SnmpGetIxneren($"1.8.1.11.0", row);
                        VM_SyslogLow r = this.decodeLow(row);
                        r.LogIdx = i;
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            x_VM.LogsLow.Add(r);
                        }));
                    }

                    break;
            }
        }

        /// <summary>
        /// High rows show only date, time and event. The value and trap index that SyslogRecord
        /// parses are not copied.
        /// </summary>
        private VM_SyslogHigh decodeHigh(string row)
        {
            VM_SyslogHigh syslogHigh = new VM_SyslogHigh();
            // datum a čas
            try
            {
                SyslogRecord sRec = new SyslogRecord(row, Dev);
                syslogHigh.LogDate = string.Format("{0}", sRec.Date);
                syslogHigh.LogTime = string.Format("{0}", sRec.Time);
                syslogHigh.LogEvent = string.Format("{0}", sRec.Event);
            }
            catch
            {
                // Reached when SyslogRecord throws out of its constructor, for example on a bad
                // "idx:" number. The raw row is shown.
                syslogHigh.LogEvent = row;
            }
            // Applied to every high row, including the raw-row fallback. decodeLow does not do
            // this replacement.
            syslogHigh.LogEvent = syslogHigh.LogEvent.Replace("SysLog", "Logger");
            return syslogHigh;
        }

        /// <summary>
        /// Like decodeHigh, but also copies the readable value and the trap index. On failure only
        /// the raw row is kept as the event.
        /// </summary>
        private VM_SyslogLow decodeLow(string row)
        {
            VM_SyslogLow syslogLow = new VM_SyslogLow();
            // datum a čas
            try
            {
                SyslogRecord sRec = new SyslogRecord(row, Dev);
                syslogLow.LogDate = string.Format("{0}", sRec.Date);
                syslogLow.LogTime = string.Format("{0}", sRec.Time);
                syslogLow.LogEvent = string.Format("{0}", sRec.Event);
                syslogLow.LogValue = string.Format("{0}", sRec.Value);
                syslogLow.TrapIdx = sRec.TrapIdx;
            }
            catch
            {
                syslogLow.LogEvent = row;
            }
            return syslogLow;
        }


        /// <summary>
        /// Writes both lists to a semicolon-separated file: a header line, then high rows, then low
        /// rows.
        /// </summary>
        private void ui_Save_Click(object sender, RoutedEventArgs e)
        {
            // Create a SaveFileDialog to request a path and file name to save to.
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // Initialize the SaveFileDialog to specify the logs file extension.
            saveFileDialog.DefaultExt = "csv";
            saveFileDialog.Filter = string.Format("CSV files (*.csv)|*.csv");
            // The suggested name is the device serial, a dash, eight date digits, six time digits
            // and ".csv".
            saveFileDialog.FileName = string.Format("{0}-{1:yyyyMMdd}{1:HHmmss}.csv", x_VM.DevIxneren.Serial, DateTime.Now); 
            // Determine whether the user selected a file name from the saveFileDialog.
            if (saveFileDialog.ShowDialog(IXNEREN.Share.C_OldWindow.GetIWin32Window(this)) == System.Windows.Forms.DialogResult.OK)
            {
                List<string> strings = new List<string>();
                // The header names five columns. Low rows carry two more fields, value and trap
                // index, after the event.
                strings.Add(string.Format("priority;idx;date;time;event;"));
                foreach (VM_SyslogHigh record in x_VM.LogsHigh)
                {
                    // Every row ends with a trailing semicolon, like the header.
                    strings.Add(string.Format("high;{0};{1};{2};{3}" + ";", record.LogIdx, record.LogDate, record.LogTime, record.LogEvent));
                }
                foreach (VM_SyslogLow record in x_VM.LogsLow)
                {
                    // Low rows add the value and the trap index after the event.
                    strings.Add(string.Format("low;{0};{1};{2};{3};{4};{5}" + ";", record.LogIdx, record.LogDate, record.LogTime, record.LogEvent, record.LogValue, record.TrapIdx));
                }
                try
                {
                    // AppendAllLines would append to an existing file, so the old file is deleted
                    // first to get a fresh file.
                    if (File.Exists(saveFileDialog.FileName))
                    {
                        File.Delete(saveFileDialog.FileName);
                    }
                    File.AppendAllLines(saveFileDialog.FileName, strings);
                }
                catch
                {
                    // Any failure while deleting or writing shows one error box. The lists are
                    // left unchanged.
                    IXNEREN.Share.MessageBox.WPFMessageBox.Show(System.Windows.Application.Current.MainWindow, TM_Text.SaveError, TM_Text.Error, IXNEREN.Share.MessageBox.MessageBoxButton.Close, MessageBoxImage.Hand);
                }
            }
        }
    }
}
