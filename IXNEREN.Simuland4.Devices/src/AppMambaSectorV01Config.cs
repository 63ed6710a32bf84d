/*
 * Holds one Mamba sector: a listening flag, two unit indexes and a time window. The base class
 * implements IEvent_AppMambaSector and ILabel_AppMambaSector, so a sector can act as an event
 * source and as a label.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    ///<summary>設定クラス</summary>
    public class AppMambaSectorV01Config : AppMambaSectorBaseConfig
    {
        /// <summary>待ち受けの有効</summary>
        public Boolean Enable
        {
            get { return (Boolean)ReadProperty(() => Enable); }
            set { WriteProperty(() => Enable, value); }
        }

        /// <summary>ユニット 1 インデックス番号</summary>
        [BindingLabel(typeof(ILabel_AppMambaUnit))]
        [DisplayType(typeof(VM_ComboBoxVal))]
        public Int32 Unit1Index
        {
            // BindingLabel points at ILabel_AppMambaUnit, which AppMambaUnitBaseConfig implements,
            // so the combo box shows unit labels while only the Int32 index is stored.
            get { return (Int32)ReadProperty(() => Unit1Index); }
            set { WriteProperty(() => Unit1Index, value); }
        }

        /// <summary>ユニット 2 インデックス番号</summary>
        [BindingLabel(typeof(ILabel_AppMambaUnit))]
        [DisplayType(typeof(VM_ComboBoxVal))]
        public Int32 Unit2Index
        {
            // Unit2Index picks its unit from the same unit label list as Unit1Index; nothing shown
            // here keeps the two indexes from naming the same unit.
            get { return (Int32)ReadProperty(() => Unit2Index); }
            set { WriteProperty(() => Unit2Index, value); }
        }

        /// <summary>時間幅</summary>
        [ValueMaxValue(60), ValueMinValue(5)]
        public Int32 TimeWindow
        {
            // The attributes bound the window to 5 through 60 inclusive.
            get { return (Int32)ReadProperty(() => TimeWindow); }
            set { WriteProperty(() => TimeWindow, value); }
        }
    }
}
