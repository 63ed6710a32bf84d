/*
 * Builds the LACP settings and status for one switch port, and ties each of their properties to an
 * accessor on the device. GetConfigs returns the parent's objects followed by one LacpPortConfig
 * and one LacpPortStatus, both stamped with this port's Idx and name. SetConfigRW then binds each
 * property through SetCfgRW. Most accessors get Idx + 1 as their table row, so Idx 0 addresses row
 * 1; the only exception is the Lag binding, which gets Idx unchanged. Types that do not match
 * exactly, subclasses included, are handed to the parent.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for LACP port configuration
    // of the RSTP based managed switch
    //
    public class CfgCreatorLacpPort : CfgCreatorIndex
    {
        /// <summary>
        /// Display name copied onto both objects built in GetConfigs; the constructor does not
        /// check it.
        /// </summary>
        string portName;
        public CfgCreatorLacpPort(int idx, string portName) : base(idx)
        {
            this.portName = portName;
        }

        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            // The parent's list is taken first, so any objects the parent supplies come before
            // this port's two LACP objects.
            List<BaseConfig> LRet = base.GetConfigs();

            //
            // Add LACP Port
            //
            LacpPortConfig cConf = new LacpPortConfig();
            LacpPortStatus cStat = new LacpPortStatus();

            // Both objects get the same index and name so a caller can pair a port's settings with
            // its status.
            cConf.PortIndex = this.Idx;
            cConf.PortName = this.portName;
            LRet.Add(cConf);

            cStat.PortIndex = this.Idx;
            cStat.PortName = this.portName;
            LRet.Add(cStat);

            //
            // Return the list
            //
            return (LRet);
        }

        //
        // Read the current configuration into a C# programming-friendly object.
        //
        protected override void SetConfigRW(BaseConfig c)
        {
            //
            // What kind of object have we been given?
            //
            if (c.GetType().Equals(typeof(LacpPortConfig)))
            {
                //
                // Retrieve LACP port configuration
                //  Establish actions for each LACP port configuration element
                //
                LacpPortConfig cConfig = (LacpPortConfig)c;
                // PgmLacpLag gets Idx itself, while every other binding gets Idx + 1. For example,
                // Idx 3 gives PgmLacpLag(3) but SNMP row 4.
                SetCfgRW(() => cConfig.Lag, new PgmLacpLag(Idx));
                SetCfgRW(() => cConfig.ActorAdminKey, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.4", Idx + 1));
                SetCfgRW(() => cConfig.ActorPortPriority, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.15", Idx + 1));
                SetCfgRW(() => cConfig.PartnerAdminSystemPriority, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.6", Idx + 1));
                SetCfgRW(() => cConfig.PartnerAdminSystemId, new PgmSnmpMac("1.2.840.10006.300.43.1.2.1.1.8", Idx + 1));
                SetCfgRW(() => cConfig.PartnerAdminKey, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.10", Idx + 1));
                SetCfgRW(() => cConfig.PartnerAdminPort, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.16", Idx + 1));
                SetCfgRW(() => cConfig.PartnerAdminPortPriority, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.18", Idx + 1));
                // These three bindings share one OID column and differ only in the last argument,
                // 0, 1 or 2. Bit 0 uses PgmLacpPortActivity, while bits 1 and 2 use the generic
                // PgmLacpStateBit.
                SetCfgRW(() => cConfig.ActorActivity, new PgmLacpPortActivity("1.2.840.10006.300.43.1.2.1.1.20", Idx + 1, 0));
                SetCfgRW(() => cConfig.ActorShortTimeout, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.20", Idx + 1, 1));
                SetCfgRW(() => cConfig.ActorAggregation, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.20", Idx + 1, 2));                
            }
            //
            // What kind of object have we been given?
            //
            else if (c.GetType().Equals(typeof(LacpPortStatus)))
            {
                //
                // Retrieve LACP port status
                //  Establish actions for each LACP port status element
                //
                LacpPortStatus cConfig = (LacpPortStatus)c;
                // The status object repeats the Lag binding of the settings object, so both report
                // the same aggregation group for the port.
                SetCfgRW(() => cConfig.Lag, new PgmLacpLag(Idx));
                SetCfgRW(() => cConfig.ActorPort, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.14", Idx + 1));
                // Uses the same OID and row as the settings object's ActorPortPriority, so both
                // objects show one device value.
                SetCfgRW(() => cConfig.ActorPortPriority, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.15", Idx + 1));
                SetCfgRW(() => cConfig.ActorOperKey, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.5", Idx + 1));
                // Unlike its neighbours, this accessor takes only the row, Idx + 1, and no OID
                // string.
                SetCfgRW(() => cConfig.ActorPortStatus, new PgmLacpPortInLagStatus(Idx + 1));
                // Bits 0 to 7 of this column map in turn onto the eight actor state properties
                // below. The partner state at column 23 follows the same order.
                SetCfgRW(() => cConfig.ActorPortOperState_Activity, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.21", Idx + 1, 0));
                SetCfgRW(() => cConfig.ActorPortOperState_Timeout, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.21", Idx + 1, 1));
                SetCfgRW(() => cConfig.ActorPortOperState_Aggregation, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.21", Idx + 1, 2));
                SetCfgRW(() => cConfig.ActorPortOperState_Synchronization, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.21", Idx + 1, 3));
                SetCfgRW(() => cConfig.ActorPortOperState_Collecting, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.21", Idx + 1, 4));
                SetCfgRW(() => cConfig.ActorPortOperState_Distributing, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.21", Idx + 1, 5));
                SetCfgRW(() => cConfig.ActorPortOperState_Defaulted, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.21", Idx + 1, 6));
                SetCfgRW(() => cConfig.ActorPortOperState_Expired, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.21", Idx + 1, 7));

                // The partner values start here; they are read from the same table and row as the
                // actor values above.
                SetCfgRW(() => cConfig.PartnerOperPort, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.17", Idx + 1));
                SetCfgRW(() => cConfig.PartnerOperPortPriority, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.19", Idx + 1));
                SetCfgRW(() => cConfig.PartnerOperKey, new PgmSnmpInt("1.2.840.10006.300.43.1.2.1.1.11", Idx + 1));
                SetCfgRW(() => cConfig.PartnerOperSystemPriority, new PgmSnmpInt(".1.2.840.10006.300.43.1.2.1.1.7", Idx + 1));
                SetCfgRW(() => cConfig.PartnerOperSystemId, new PgmSnmpMac(".1.2.840.10006.300.43.1.2.1.1.9", Idx + 1));
                SetCfgRW(() => cConfig.PartnerPortOperState_Activity, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.23", Idx + 1, 0));
                SetCfgRW(() => cConfig.PartnerPortOperState_Timeout, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.23", Idx + 1, 1));
                SetCfgRW(() => cConfig.PartnerPortOperState_Aggregation, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.23", Idx + 1, 2));
                SetCfgRW(() => cConfig.PartnerPortOperState_Synchronization, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.23", Idx + 1, 3));
                SetCfgRW(() => cConfig.PartnerPortOperState_Collecting, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.23", Idx + 1, 4));
                SetCfgRW(() => cConfig.PartnerPortOperState_Distributing, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.23", Idx + 1, 5));
                SetCfgRW(() => cConfig.PartnerPortOperState_Defaulted, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.23", Idx + 1, 6));
                SetCfgRW(() => cConfig.PartnerPortOperState_Expired, new PgmLacpStateBit("1.2.840.10006.300.43.1.2.1.1.23", Idx + 1, 7));
            }
            else
                //
                // Fall back to parent
                //
                base.SetConfigRW(c);
        }
    }
}
