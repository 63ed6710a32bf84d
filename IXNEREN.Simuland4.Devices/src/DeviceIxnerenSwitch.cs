/*
 * Builds the configuration set of a managed switch on top of the IP device. InitConfig runs the
 * base IP and temperature setup, then adds ports, VLANs, mirroring, diagnostics and MAC filtering.
 * Each step is chosen by firmware version and by virtual properties that subclasses override, such
 * as port counts, names, the remap table, the CPU port and feature flags. Port and VLAN configs
 * get display templates built from PortNames and PortRemap, where a remap value of 99 drops a port
 * from the lists. The Ports and Vlan wrappers are filled only as a side effect of InitConfig, so
 * they stay null until it has run.
 */
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices.Properties;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceIxnerenSwitch : DeviceIxnerenIp, IPortsList
    {
        public DeviceIxnerenSwitch()
        {
		}
        public DeviceIxnerenSwitch(int v)
            : base(v)
        {
        }
        public DeviceIxnerenSwitch(int v, string con)
            : base(v, con)
        {
        }
        public DeviceIxnerenSwitch(int v, Connection con)
            : base(v, con)
        {
        }

        /// <summary>
        /// Set at the end of AddPorts from the full Configs collection; null before InitConfig.
        /// </summary>
        PortsList _ports;
        /// <summary>
        /// Set by AddVlan or AddVlanWithCPUport, whichever one InitConfig picks.
        /// </summary>
        protected VlanList _vlan;

        protected override void InitConfig()
        {
            base.InitConfig();

            // Ports come before VLANs and mirroring. AddPorts also sets templates on matching
            // configs already in Configs, including any added by the base setup.
            AddPorts();
            
            if (UseCpuVlan)
                AddVlanWithCPUport();
            else
                AddVlan();

            if (EnabledMirror)
            {
                // Mirroring needs EnabledMirror and version 50 or more. Versions 50-53 use V01;
                // version 54 and up picks UNI first, then the Device20G2X80F variant, else V02.
                // Below 50 nothing is added.
                if (Version >= 54)
                {
                    if (UseUNI)
                    {
                        CfgCreatorMirroringUniV01 cMrrUni = new CfgCreatorMirroringUniV01();
                        AddFromCreator(cMrrUni);

                    }
                    else if (this is Device20G2X80F)
                    {
                        CfgCreatorMirroringV03 cMrr6393 = new CfgCreatorMirroringV03(CpuPortIdx);
                        AddFromCreator(cMrr6393);

                    }
                    else
                    {
                        CfgCreatorMirroringV02 cMrr = new CfgCreatorMirroringV02(CpuPortIdx);
                        AddFromCreator(cMrr);

                    }
                }
                else if (Version >= 50)
                {
                    CfgCreatorMirroringV01 cMrr = new CfgCreatorMirroringV01();
                    AddFromCreator(cMrr);
                }


            }

            if (IsMacbWatchdogSupported)
            {
                // Version 64 and up adds the visible diagnostic config. Version 60 adds the hidden
                // one only when the application setting allows it, and versions 61-63 get neither.
                if (Version >= 64)
                {
                    CfgCreatorDiagnostic cDiag = new CfgCreatorDiagnostic();
                    AddFromCreator(cDiag);
                }
                else if (Settings.Default.AllowMacbWatchdogForFw60 && Version == 60)
                {
                    CfgCreatorDiagnosticHidden cDiag = new CfgCreatorDiagnosticHidden();
                    AddFromCreator(cDiag);
                }
            }

            // Runs last and adds nothing while TotalNumberOfMacFiltering keeps its default of 0.
            AddMacFiltering();


        }

        public virtual int TotalPorts { get { return 0; } }
        public virtual int TotalPoEPorts { get { return 0; } }
        public virtual int TotalIpWatchdogs { get { return 0; } }

        /// <summary>
        /// The base returns null, so AddPorts creates no port configs unless a subclass overrides
        /// this.
        /// </summary>
        protected virtual CfgCreatorPort NewPortCfgCreator(int idx) { return null; }

        public string[] PortNamesPublic { get { return PortNames; } }
        public int[] PortRemapPublic { get { return PortRemap; } }
        public int CpuPortIdxPublic { get { return CpuPortIdx; } }
        public bool UseUNIPublic { get { return UseUNI; } }
        public bool UseCpuVlanPublic { get { return UseCpuVlan; } }

        protected virtual string[] PortNames { get { return new string[] { }; } }
        protected virtual int[] PortRemap { get { return new int[] { }; } }
        /// <summary>
        /// One-based identity numbering, recomputed on each read: TotalPorts 4 yields {1,2,3,4}.
        /// </summary>
        protected int[] PortRemapUni
        {
            get
            {
                int[] ret = new int[TotalPorts];
                for (int i = 0; i < TotalPorts; i++)
                    ret[i] = i + 1;
                return ret;
            }
        }
        protected virtual MultiBools GetPortMultiBools()
        {
            List<int> portRemappedIdx = new List<int>();
            List<string> portName = new List<string>();

            // A remap value of 99 hides a port, and PortNames must be at least as long as
            // PortRemap. Example: remap {0,1,99,2} with names {P1,P2,P3,P4} yields slots P1, P2
            // and P4.
            for (int i = 0; i < PortRemap.Length; i++)
            {
                if (PortRemap[i] != 99)
                {
                    portRemappedIdx.Add(PortRemap[i]);
                    portName.Add(PortNames[i]);
                }
            }

            // Holds one unset bool per visible port, named after it, and serves as the template
            // for port-association and membership fields.
            MultiBools mb = new MultiBools(new bool[portName.Count]);

            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = string.Format("{0}", portName[i]);
            }

            return mb;
        }

        protected virtual MultiBools GetPortMultiBoolsWithCpuPort(bool cpuFirst = false)
        {
            List<int> portRemappedIdx = new List<int>();
            List<string> portName = new List<string>();

            // The CPU entry, labelled with the localized CPU-port text, goes first when cpuFirst
            // is true and last otherwise. Example: remap {0,99,1} with names {A,B,C} gives CPU, A,
            // C or A, C, CPU.
            if (cpuFirst)
            {
                portRemappedIdx.Add(CpuPortIdx);
                portName.Add(TM_Text.CpuPort);
            }

            for (int i = 0; i < PortRemap.Length; i++)
            {
                if (PortRemap[i] != 99)
                {
                    portRemappedIdx.Add(PortRemap[i]);
                    portName.Add(PortNames[i]);
                }
            }

            if (!cpuFirst)
            {
                portRemappedIdx.Add(CpuPortIdx);
                portName.Add(TM_Text.CpuPort);
            }

            MultiBools mb = new MultiBools(new bool[portName.Count]);

            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = string.Format("{0}", portName[i]);
            }

            return mb;
        }

        protected virtual bool EnabledMirror
        {
            get { return false; }
        }
        protected virtual bool EnabledOamEfm
        {
            get { return false; }
        }
        protected virtual int CpuPortIdx
        {
            get { return 0; }
        }
        protected virtual bool NewRemap
        {
            get { return false; }
        }
        /// <summary>
        /// True from version 60; InitConfig further splits this by version before adding a
        /// diagnostic config.
        /// </summary>
        public virtual bool IsMacbWatchdogSupported
        {
            get
            {
                if (Version >= 60)
                    return true;
                return false;
            }
        }
        protected virtual bool UseUNI
        {
            get { return false; }
        }

        protected void AddPorts()
        {
            // PortNames[i] is read for each i below TotalPorts, so PortNames needs at least
            // TotalPorts entries. A null creator just skips that port.
            for (int i = 0; i < TotalPorts; i++)
            {
                CfgCreatorPort cPort = NewPortCfgCreator(i);
                if (cPort != null)
                {
                    // Each port creator receives the device-wide feature flags and the full name
                    // list before it is added.
                    cPort.EnabledMirror = EnabledMirror;
                    cPort.EnabledOamEfm = EnabledOamEfm;
                    cPort.EnabledInitialPriority = EnabledInitialPriority;
                    cPort.PortName = PortNames[i];
                    cPort.PortNames = PortNames;
                    AddFromCreator(cPort);
                }
            }

            if(HasDot1x)
            {
                AddDot1x();
            }

            if(HasIfPortAlias)
            {
                // Alias creators take the raw port index plus the remap table.
                for(int i = 0; i < TotalPorts; i ++)
                {
                    CfgCreatorPortAlias cIfPortAlias = new CfgCreatorPortAlias(i, PortRemap);
                    cIfPortAlias.PortName = PortNames[i];
                    cIfPortAlias.PortNames = PortNames;
                    AddFromCreator(cIfPortAlias);
                }
            }

            // ATU and VTU select by port list is not changed from dynamic to static
            // -> SetTemplate
            foreach (BaseConfig conf in Configs)
            {
                if(conf is PortAtu6097Config)
                {
                    PortAtu6097Config cPortAtu = (PortAtu6097Config)conf;
                    cPortAtu.SetTemplate(() => cPortAtu.PortAssociation, GetPortMultiBools());
                }
                else if(conf is PortAtu6393Config)
                {
                    PortAtu6393Config cPortAtu = (PortAtu6393Config)conf;
                    cPortAtu.SetTemplate(() => cPortAtu.PortAssociation, GetPortMultiBools());
                }
                
                // Because of the else-if, a config matching the V03 test gets the CPU-first
                // template and never the plain one.
                if (conf is PortVlan6097V03Config)
                {
                    PortVlan6097V03Config cPortVtu = (PortVlan6097V03Config)conf;
                    cPortVtu.SetTemplate(() => cPortVtu.Membership, GetPortMultiBoolsWithCpuPort(true));
                }
                else if(conf is PortVlan6097Config)
                {
                    PortVlan6097Config cPortVtu = (PortVlan6097Config)conf;
                    cPortVtu.SetTemplate(() => cPortVtu.Membership, GetPortMultiBools());
                }
            }

            // Built after all port-related configs exist, so it sees every one of them.
            _ports = new PortsList(TotalPorts, Configs, PortNames);
        }

        protected virtual int TotalVlan
        {
            // Sixteen VLAN entries unless a subclass overrides this.
            get { return 16; }
        }
        protected virtual int TotalNumberOfMacFiltering
        {
            get { return 0; }
        }
        protected virtual bool UseCpuVlan
        {
            get { return false; }
        }


        protected virtual MultiEnums GetVlanMultiEnums()
        {
            List<int> portRemappedIdx = new List<int>();
            List<string> portName = new List<string>();

            for (int i = 0; i < PortRemap.Length; i++)
            {
                if (PortRemap[i] != 99)
                {
                    portRemappedIdx.Add(PortRemap[i]);
                    portName.Add(PortNames[i]);
                }
            }

            // Uses the same visibility rule as GetPortMultiBools, but with empty enum slots for
            // per-VLAN membership values.
            MultiEnums me = new MultiEnums(new Enum[portName.Count]);

            for (int i = 0; i < me.Count; i++)
            {
                me[i].Name = string.Format("{0}", portName[i]);
            }

            return me;
        }
        /// <summary>
        /// Places the CPU entry the same way as GetPortMultiBoolsWithCpuPort.
        /// </summary>
        protected virtual MultiEnums GetVlanMultiEnumsWithCpuPort(bool cpuFirst = false)
        {
            List<int> portRemappedIdx = new List<int>();
            List<string> portName = new List<string>();

            if (cpuFirst)
            {
                portRemappedIdx.Add(CpuPortIdx);
                portName.Add(TM_Text.CpuPort);
            }

            for (int i = 0; i < PortRemap.Length; i++)
            {
                if (PortRemap[i] != 99)
                {
                    portRemappedIdx.Add(PortRemap[i]);
                    portName.Add(PortNames[i]);
                }
            }

            if (!cpuFirst)
            {
                portRemappedIdx.Add(CpuPortIdx);
                portName.Add(TM_Text.CpuPort);
            }

            MultiEnums me = new MultiEnums(new Enum[portName.Count]);

            for (int i = 0; i < me.Count; i++)
            {
                me[i].Name = string.Format("{0}", portName[i]);
            }

            return me;
        }

        protected void AddVlan()
        {
            for (int i = 0; i < TotalVlan; i++)
            {
                // Each VLAN creator gets its index and the unchanged remap table, so the CPU port
                // has no membership slot here.
                CfgCreatorVlan6097 cVlan = new CfgCreatorVlan6097(i, PortRemap);
                AddFromCreator(cVlan);
            }

            // Templates are set only after all VLAN configs are added; VlanList then wraps the
            // whole collection.
            foreach (Vlan6097Config cc in Configs.OfType<Vlan6097Config>())
            {
                cc.SetTemplate(() => cc.Memberships, GetVlanMultiEnums());
            }
            _vlan = new VlanList(Configs);
        }

        protected virtual void AddVlanWithCPUport()
        {
            // The remap table is extended by one slot for the CPU port: remap {1,2,3} with
            // CpuPortIdx 5 becomes {1,2,3,5}.
            int[] remap = new int[PortRemap.Count() + 1];// + 1 to add CPU port
            PortRemap.CopyTo(remap, 0);
            remap[PortRemap.Count()] = CpuPortIdx;
            for (int i = 0; i < TotalVlan; i++)
            {
                CfgCreator cVlan;
                if (UseUNI)
                {
                    // UNI creators get a port count rather than the remap table; TotalPorts 8
                    // gives 9.
                    cVlan = new CfgCreatorVlanUni(i, TotalPorts + 1);// + 1 to add CPU port
                }
                else if (this is Device20G2X80F)
                {
                    cVlan = new CfgCreatorVlan6393(i, remap);
                }
                else
                {
                    cVlan = new CfgCreatorVlan6097(i, remap);

                }
                AddFromCreator(cVlan);
            }

            foreach (Vlan6097Config cc in Configs.OfType<Vlan6097Config>())
            {
                // UNI devices list the CPU port first, and all others list it last. Only configs
                // of type Vlan6097Config get a template.
                cc.SetTemplate(() => cc.Memberships, GetVlanMultiEnumsWithCpuPort(UseUNI));
            }
            _vlan = new VlanList(Configs);
        }

        protected void AddMacFiltering()
        {
            // Adds one creator for each filter index from 0 to TotalNumberOfMacFiltering-1.
            for (int i = 0; i < TotalNumberOfMacFiltering; i++)
            {
                CfgCreatorMacFiltering cMF = new CfgCreatorMacFiltering(i);
                AddFromCreator(cMF);
            }
        }

        protected virtual void AddDot1x()
        {
            // Three passes group the configs by kind: all system entries, then all authenticator
            // entries, then all supplicant entries, each in port index order.
            for (int i = 0; i < TotalPorts; i++)
            {
                CfgCreatorDot1xSystem cSys = new CfgCreatorDot1xSystem(i, PortNames[i]);
                AddFromCreator(cSys);
            }
            for (int i = 0; i < TotalPorts; i++)
            {
                CfgCreatorDot1xAuth cAuth = new CfgCreatorDot1xAuth(i, PortNames[i]);
                AddFromCreator(cAuth);
            }
            for (int i = 0; i < TotalPorts; i++)
            {
                CfgCreatorDot1xSupp cSys = new CfgCreatorDot1xSupp(i, PortNames[i]);
                AddFromCreator(cSys);
            }
        }

        public PortBaseStatus GetPortStatus(int idx)
        {
            // Single throws unless exactly one port status config has this index.
            return Configs.Where(c => c is PortBaseStatus && (c as IPortConfig).PortIndex == idx).Single() as PortBaseStatus;
        }
        public PortsList Ports
        {
            get { return _ports; }
        }
        public VlanList Vlan
        {
            get { return _vlan; }
        }

        protected override void InstallCacheCon()
        {
            // Without a connection there is no cache list to set up.
            if (Con == null)
                return;

            // Clearing first replaces any earlier cache entries, leaving PhyCacheCon as the only
            // one.
            Con.ClearCacheList();
            Con.AddCacheList(new PhyCacheCon());
        }



        
    }
}
