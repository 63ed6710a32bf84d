/*
 * Holds one row of the Geutebruck security event table: an event name of up to 32 characters. Its
 * base class implements ILabel_AppGeutebruckEvent, the same kind of label interface that
 * BindingLabel attributes elsewhere in this code point at.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>security event table設定クラス</summary>
    public class AppGeutebruckEventsTableV01Config : AppGeutebruckEventsTableBaseConfig
    {
        /// <summary>イベント名</summary>
        [TextValueControlMaxLength(32)]
        public String EventName
        {
            get { return (String)ReadProperty(() => EventName); }
            set { WriteProperty(() => EventName, value); }
        }
    }

    //-----------------------------------------------------------------------------
}
