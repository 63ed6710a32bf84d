/*
 * Extends the base creator's config list with one DynamicMacListStatus. When that config is set
 * up, it gets a DynamicMacBbStatus list type, and its Items are bound to a PgmDynamicMacListBb
 * built from the product detail, port names and version passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;


namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorDynamicMacBb : CfgCreator
    {
        private ProductDetailIxneren Detail;
        private string[] PortNames;
        private int Version;

        public CfgCreatorDynamicMacBb(ProductDetailIxneren d, string[] pname, int version)
		{
            this.Detail = d;
            this.PortNames = pname;
            this.Version = version;
		}

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            ret.Add(new DynamicMacListStatus());

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // The match is on exact type, so a subclass of DynamicMacListStatus goes to the base
            // handler instead.
            if (c.GetType().Equals(typeof(DynamicMacListStatus)))
            {
                DynamicMacListStatus status = (DynamicMacListStatus)c;

                status.ListType = new DynamicMacBbStatus();
                status.SetReadCache(false);
                SetCfgRW(() => status.Items, new PgmDynamicMacListBb(Detail, PortNames, Version));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
