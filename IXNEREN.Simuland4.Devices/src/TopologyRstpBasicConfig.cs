/*
 * Holds bridge-wide RSTP settings, the priority and three timers, and decides the order in which
 * changed values are sent. Given the pending changes, OrderingGroupResult puts MaxAge and
 * ForwardDelay in a fixed order when both are changing and otherwise passes the items through. A
 * lazily built view model travels with the config and is left out of XML.
 */
using IXNEREN.Devices;
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// RSTP全体のコンフィグ
    /// TopologyRstpBasicConfig.xml
    /// </summary>
    public class TopologyRstpBasicConfig : BaseConfig, IWriteOrderDependencyConfig
    {
        #region プロパティ
        /// <summary>
        /// Priority runs from 0 to 61440 in steps of 4096, which is 15 times 4096, giving 16
        /// allowed values such as 32768.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(61440)]
        [ValueStep(4096)]
        [Order(10)]
        public int Priority
        {
            get { return (int)ReadProperty(() => Priority); }
            set { WriteProperty(() => Priority, value); }
        }

        [ValueMinValue(1)]
        [ValueMaxValue(2)]
        [Order(20)]
        public int HelloTime
        {
            get { return (int)ReadProperty(() => HelloTime); }
            set { WriteProperty(() => HelloTime, value); }
        }

        [ValueMinValue(6)]
        [ValueMaxValue(40)]
        [Order(30)]
        public int MaxAge
        {
            get { return (int)ReadProperty(() => MaxAge); }
            set { WriteProperty(() => MaxAge, value); }
        }

        [ValueMinValue(4)]
        [ValueMaxValue(30)]
        [Order(40)]
        public int ForwardDelay
        {
            get { return (int)ReadProperty(() => ForwardDelay); }
            set { WriteProperty(() => ForwardDelay, value); }
        }

        #endregion
        
        #region 送信優先順位の制御
        // 送信順位決定出力
        IEnumerable<DependencyConfigItem> IWriteOrderDependencyConfig.OrderingGroupResult(IEnumerable<DependencyConfigItem> DependencyConfigItems)
        {
            int? maxAge = null;
            int? forwardDelay = null;
            DependencyConfigItem me;
            // Only items whose runtime type is exactly DependencyConfigItem are searched, so
            // subclass instances are skipped. The first match by property name wins, and a
            // NewValue that is not a boxed int makes the cast throw.
            DependencyConfigItem maxAge_dcg = me = DependencyConfigItems.Where(x => x.GetType().Equals(typeof(DependencyConfigItem))).FirstOrDefault(x => x.PropInfo.Name == nameof(MaxAge));
            if (me != null) { maxAge = (int)maxAge_dcg.NewValue; }
            DependencyConfigItem forwardDelay_dcg = me = DependencyConfigItems.Where(x => x.GetType().Equals(typeof(DependencyConfigItem))).FirstOrDefault(x => x.PropInfo.Name == nameof(ForwardDelay));
            if (me != null) { forwardDelay = (int)forwardDelay_dcg.NewValue; }

            // The two timers are reordered only when both appear among the changes; with one or
            // neither, every item passes through unchanged in input order.
            if (maxAge.HasValue && forwardDelay.HasValue)
            {
                // ForwardDelayの多いほうから送信する
                if (MaxAge <= 2 * (forwardDelay - 1))
                {
                    // Example: a new ForwardDelay of 15 gives 2*(15-1)=28, so a MaxAge property of
                    // 20 sends ForwardDelay first, while 30 sends MaxAge first. This branch
                    // returns only these two items.
                    yield return forwardDelay_dcg;
                    yield return maxAge_dcg;
                }
                else
                {
                    yield return maxAge_dcg;
                    yield return forwardDelay_dcg;
                }
            }
            else
            {
                foreach (var c in DependencyConfigItems)
                {
                    yield return c;
                }
            }
        }
        #endregion

        #region 条件付不許可項目

        [XmlIgnore]
        [ValueDoNotDisplay]  // XMLには保存しない
        public VM_RstpConfigTool VM_RstpConfigTool
        {
            get
            {
                // Created on first read and kept in the private field, so later reads return the
                // same instance.
                if (_VM_RstpConfigTool == null)
                {
                    _VM_RstpConfigTool = new VM_RstpConfigTool();
                }
                return _VM_RstpConfigTool;
            }
        }
        private VM_RstpConfigTool _VM_RstpConfigTool = null;

        #endregion
    }
}
