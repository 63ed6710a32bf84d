/*
 * Builds the configuration set of a two-channel device and of an eight-channel variant that
 * overrides only the channel count. After the base class fills Configs, InitConfig drops the base
 * temperature and IP entries and adds IP, ring, audio, bus and output-remap blocks, with audio and
 * output pins chosen by Version. Channel pins exist only from version 23. AddPorts finishes by
 * adding supported port blocks and building the list exposed through Ports.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class Device200MEva2 : DeviceIxnerenIp, IInputsList, IOutputsList, IPortsList
    {
        /// <summary>
        /// These two lists are assigned only in the version 23 branch, so below that version Inputs
        /// and Outputs return null.
        /// </summary>
        private InputPinList _inputs;
        private OutputPinList _outputs;
        private PortsList _ports;

        public Device200MEva2()
        {
        }

        public Device200MEva2(int v) : base(v)
        {
        }

        public Device200MEva2(int v, string con) : base(v, con)
        {
        }

        public Device200MEva2(int v, Connection con) : base(v, con)
        {
        }
        protected virtual int TotalInOut => 2;

        protected override void InitConfig()
        {
            base.InitConfig();

            // Single throws if the base configuration holds zero or several TemperatureBaseStatus
            // entries; the IpIxnerenConfig lookup below behaves the same way.
            var tb = Configs.OfType<TemperatureBaseStatus>().Single();
            Configs.Remove(tb);
            var ip = Configs.OfType<IpIxnerenConfig>().Single();
            Configs.Remove(ip);
            var eth = new CfgCreatorIpIxnerenEva();
            AddFromCreator(eth);
            var ring = new CfgCreatorRingEva();
            AddFromCreator(ring);
            // Version 37 and up takes the V37 audio block, and lower versions take the plain one.
            if (Version >= 37)
            {
                var audioV38 = new CfgCreatorAudioV37();
                AddFromCreator(audioV38);
            }
            else
            {
                var audio = new CfgCreatorAudio();
                AddFromCreator(audio);
            }
            var ver = this.Version;
            var bus = new CfgCreatorBusEva();
            AddFromCreator(bus);
            var orm = new CfgCreatorOutputRemapEva();
            AddFromCreator(orm);
            if (ver >= 23)
            {
                // Channel index i yields names IN(i+1) and OUT(i+1), so the first channel is IN1
                // and OUT1. From version 37 the output uses the second creator type.
                for (int i = 0; i < TotalInOut; i++)
                {
                    var ipin = new CfgCreatorInputEva(i, 0, 0);
                    ipin.PinName = string.Format("IN{0}", i + 1);
                    ipin.PinDevice = "DEV";
                    AddFromCreator(ipin);
                    if (Version >= 37)
                    {
                        var opin2 = new CfgCreatorOutputEva2(i, 0, 0);
                        opin2.PinName = string.Format("OUT{0}", i + 1);
                        opin2.PinDevice = "DEV";
                        AddFromCreator(opin2);
                    }
                    else
                    {
                        var opin = new CfgCreatorOutputEva(i, 0, 0);
                        opin.PinName = string.Format("OUT{0}", i + 1);
                        opin.PinDevice = "DEV";
                        AddFromCreator(opin);
                    }
                }
                _inputs = new InputPinList(Configs);
                _outputs = new OutputPinList(Configs);
            }

            AddPorts();
        }

        public InputPinList Inputs => _inputs;

        public OutputPinList Outputs => _outputs;
        /// <summary>
        /// Only indexes 0 and 1 produce a port block. Other indexes return null and AddPorts skips
        /// them, so a larger TotalPorts needs an override here too.
        /// </summary>
        protected virtual CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cc = null;
            switch (idx)
            {
                case 0:
                case 1:
                    cc = new CfgCreatorPort100Fx6165Eva(idx, PortRemap);
                    break;
                default:
                    break;
            }
            return cc;
        }

        /// <summary>
        /// Drops ports whose remap value is 99 and returns one unset flag per remaining port, named
        /// from PortNames at the same index; the defaults give flags P4 and P5.
        /// </summary>
        protected virtual MultiBools GetPortMultiBools()
        {
            var l = new List<int>();
            var dummy_l = new List<string>();
            for (int i = 0; i < PortRemap.Length; i++)
            {
                var ri = PortRemap[i];
                if (ri != 99)
                {
                    l.Add(ri);
                    dummy_l.Add(PortNames[i]);
                }
            }
            var mb = new MultiBools(new bool[dummy_l.Count]);
            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = string.Format("{0}", dummy_l[i]);
            }
            return mb;
        }

        protected void AddPorts()
        {
            // PortNames is read at index i, so it must have at least TotalPorts entries.
            for (int i = 0; i < TotalPorts; i++)
            {
                var pc = NewPortCfgCreator(i);
                if (pc != null)
                {
                    pc.PortName = PortNames[i];
                    pc.PortNames = PortNames;
                    AddFromCreator(pc);
                }
            }
            _ports = new PortsList(TotalPorts, Configs, PortNames);
        }
        public virtual int TotalPorts => 2;

        /// <summary>
        /// PortNames and PortRemap are fresh arrays on each read and pair up by index.
        /// </summary>
        protected virtual string[] PortNames => new string[] { "P4", "P5" };

        protected virtual int[] PortRemap => new int[] { 4, 5 };
        public PortsList Ports => _ports;
    }
    public class Device200MEva8 : Device200MEva2
    {
        public Device200MEva8()
        {
        }
        public Device200MEva8(int v) : base(v)
        {
        }
        public Device200MEva8(int v, string con) : base(v, con)
        {
        }
        public Device200MEva8(int v, Connection con) : base(v, con)
        {
        }
        /// <summary>
        /// Makes the pin loop in InitConfig run eight times, giving IN1 to IN8 and OUT1 to OUT8.
        /// </summary>
        protected override int TotalInOut => 8;
    }
}
