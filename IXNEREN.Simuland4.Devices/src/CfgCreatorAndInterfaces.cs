using System;
using System.Collections.Generic; // For the "list" class
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /* These "creator" objects create a list of configuration items for a given device type */
    /* Base: Creator that other creators use as a base */
    public class CfgCreator
    {
        // Delegate for SetCfgRW
        public CfgRW SetCfgRW; // to be set by code that uses the creator.

        public CfgCreator() /* Constructor, nothing special */
        {
        }

        /// <summary>
        /// Build and return the list of configuration items.
        /// </summary>
        /// <returns></returns>
        public virtual List<BaseConfig> GetConfigs() /* Initial creation with no extension */
        {
            /* For configuration with no extensions as a base just return the empty, we expect sub objects to extend what we return. */
            return new List<BaseConfig>();
        }

        // Called for special items from configuartion
        /// <summary>
        /// Special config information.  This just sets the Rw callback to be used for the class.
        /// </summary>
        /// <param name="c"></param>
        protected virtual void SetConfigRW(BaseConfig c)
        {
        }

        /* Specialized call for interface.AddToCfgs */
        public void AddToCfgs(List<BaseConfig> cfgs) /* Update the passed in List */
        {
            // A fresh list is built on every call, so calling this twice appends duplicate items
            // to cfgs.
            List<BaseConfig> CfgData = this.GetConfigs();

            for (int i = 0; i < CfgData.Count; ++i)
            {
                // Null items, such as the default index item, are dropped and never reach cfgs.
                if (CfgData[i] != null)
                {
                    // Without the delegate, items are still added but get no bindings, and camera
                    // items also get no index or name.
                    if (SetCfgRW != null) /* Set only valid if creator has a value for the member */
                    {
                        SetConfigRW(CfgData[i]);
                    }
                    // Items are appended in the order GetConfigs returns them, after anything
                    // already in cfgs.
                    cfgs.Add(CfgData[i]);
                }
            }
        }
    }

    /* Base: Creator that other creators use as a base */
    public class CfgCreatorIndex : CfgCreator
    {
        /// <summary>
        /// The index is fixed at construction and is read-only afterwards.
        /// </summary>
        private int _idx;
        public CfgCreatorIndex(int idx) : base() /* Constructor, nothing special */
        {
            _idx = idx;
        }
        protected int Idx
        {
            get
            {
                return _idx;
            }
        }

        /* Create the specialized "index" object.  For this class this is a default and all should likely override. */
        protected virtual IndexConfig NewIndexConfig()
        {
            // Returning null means this creator adds no index item of its own.
            return null; /* No index item by default; null items are skipped. */
        }

        public override List<BaseConfig> GetConfigs()
        {
            return GetConfigs_base_CfgCreatorIndex();
        }

        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        protected List<BaseConfig> GetConfigs_base_CfgCreatorIndex()
        {
            // This starts from CfgCreator's empty list.
            List<BaseConfig> CfgData = base.GetConfigs();

            List<BaseConfig> items = new List<BaseConfig>();

            // A null result is still added here, but the null check below skips it.
            items.Add(NewIndexConfig()); /* Index item will be created by child, here set to index passed in */

            for (int i = 0; i < items.Count; ++i)
            {
                if (items[i] != null)
                {
                    // The Index is forced to Idx so a child's NewIndexConfig does not need to set
                    // it.
                    if (items[i] is IndexConfig)
                    {
                        (items[i] as IndexConfig).Index = Idx;
                    }
                    CfgData.Add(items[i]);
                }
            }

            return CfgData;
        }
    }
}
