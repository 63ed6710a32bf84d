using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for LACP LAG configuration
    // of the RSTP based managed switch
    //
    public class CfgCreatorLacpLag : CfgCreatorIndex
    {
        /// <summary>
        /// The LAG name is copied onto both the config and status objects so that they can be
        /// labelled.
        /// </summary>
        string lagName;
        public CfgCreatorLacpLag(int idx, string lagName): base(idx)
        {
            this.lagName = lagName;
        }

        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            // The config and status objects both carry the same PortIndex, so they describe one
            // aggregation group.
            List<BaseConfig> LRet = base.GetConfigs();

            //
            // Add LACP
            //
            LRet.Add(new LacpLagConfig() { PortIndex = this.Idx, PortName = lagName });
            LRet.Add(new LacpLagStatus() { PortIndex = this.Idx, PortName = lagName });
            return(LRet);
        }

        //
        // Read the current configuration into a C# programming-friendly object.
        //
        protected override void SetConfigRW(BaseConfig c)
        {
            //
            // What kind of object have we been given?
            //
            if (c.GetType().Equals(typeof(LacpLagConfig)))
            {
                //
                // Retrieve LAG configuration
                //  Establish actions for each LAG configuration element
                //
                LacpLagConfig cConfig = (LacpLagConfig)c;
                // SNMP table rows are numbered from 1, whereas Idx counts from 0, so Idx 0
                // addresses row 1.
                SetCfgRW(() => cConfig.Enable, new PgmSnmpBool("1.3.6.1.4.1.38616.1.8.15.1.3.1.1.2", Idx + 1));
                SetCfgRW(() => cConfig.SystemPriority, new PgmSnmpInt("1.2.840.10006.300.43.1.1.1.1.3", Idx + 1));
                SetCfgRW(() => cConfig.SystemId, new PgmSnmpMac("1.2.840.10006.300.43.1.1.1.1.4", Idx + 1));
                SetCfgRW(() => cConfig.AdminKey, new PgmSnmpInt("1.2.840.10006.300.43.1.1.1.1.6", Idx + 1));
                SetCfgRW(() => cConfig.MaxLinks, new PgmSnmpInt("1.3.6.1.4.1.38616.1.8.15.1.3.1.1.4", Idx + 1));
            }
            //
            // What kind of object have we been given?
            //
            else if (c.GetType().Equals(typeof(LacpLagStatus)))
            {
                //
                // Retrieve LAG status
                //  Establish actions for each LAG status element
                //
                LacpLagStatus cConfig = (LacpLagStatus)c;
                // The actor priority and system ID use the same OIDs as the config object, so both
                // pages show the same device values.
                SetCfgRW(() => cConfig.ActorSystemPriority, new PgmSnmpInt("1.2.840.10006.300.43.1.1.1.1.3", Idx + 1));
                SetCfgRW(() => cConfig.ActorSystemId, new PgmSnmpMac("1.2.840.10006.300.43.1.1.1.1.4", Idx + 1));

                // The partner ID is read from column 8 and the partner priority from column 9;
                // this is not the order used for the actor columns.
                SetCfgRW(() => cConfig.PartnerSystemPriority, new PgmSnmpInt("1.2.840.10006.300.43.1.1.1.1.9", Idx + 1));
                SetCfgRW(() => cConfig.PartnerSystemId, new PgmSnmpMac("1.2.840.10006.300.43.1.1.1.1.8", Idx + 1));
                SetCfgRW(() => cConfig.PartnerOperKey, new PgmSnmpInt("1.2.840.10006.300.43.1.1.1.1.10", Idx + 1));
            }
            else
                //
                // Fall back to parent
                //
                base.SetConfigRW(c);
        }
    }
}
