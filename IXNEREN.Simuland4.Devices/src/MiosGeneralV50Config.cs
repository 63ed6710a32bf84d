/*
 * Defines five general-settings classes that differ only in which flags they keep.
 * MiosGeneralV50Config stores SyslogEnabled and offers the EventWrite button, which stores
 * nothing. Three subclasses add bus enable flags. The NoSyslog pair derives from
 * MiosGeneralBaseConfig directly and so lacks SyslogEnabled.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MiosGeneralV50Config : MiosGeneralBaseConfig
    {
        public bool SyslogEnabled
        {
            get => (bool)ReadProperty(() => SyslogEnabled);
            set => WriteProperty(() => SyslogEnabled, value);
        }
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.MiosEventWrite)]
        public bool EventWrite
        {
            get => true;
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }
    }

    /// <summary>
    /// Adds only EnabledBUS1 to the V50 settings.
    /// </summary>
    public class MiosGeneralV50ConfigBus1 : MiosGeneralV50Config
    {
        public bool EnabledBUS1
        {
            get => (bool)ReadProperty(() => EnabledBUS1);
            set => WriteProperty(() => EnabledBUS1, value);
        }
    }

    /// <summary>
    /// Adds only EnabledBUS2 to the V50 settings.
    /// </summary>
    public class MiosGeneralV50ConfigBus2 : MiosGeneralV50Config
    {
        public bool EnabledBUS2
        {
            get => (bool)ReadProperty(() => EnabledBUS2);
            set => WriteProperty(() => EnabledBUS2, value);
        }
    }

    /// <summary>
    /// Declares both bus flags itself rather than deriving from the Bus1 class, so it is not a
    /// MiosGeneralV50ConfigBus1 or a MiosGeneralV50ConfigBus2.
    /// </summary>
    public class MiosGeneralV50ConfigBus12 : MiosGeneralV50Config
    {
        public bool EnabledBUS1
        {
            get => (bool)ReadProperty(() => EnabledBUS1);
            set => WriteProperty(() => EnabledBUS1, value);
        }
        public bool EnabledBUS2
        {
            get => (bool)ReadProperty(() => EnabledBUS2);
            set => WriteProperty(() => EnabledBUS2, value);
        }
    }

    /// <summary>
    /// Has EventWrite but no SyslogEnabled because it skips MiosGeneralV50Config.
    /// </summary>
    public class MiosGeneralV50NoSyslogConfig : MiosGeneralBaseConfig
    {
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.MiosEventWrite)]
        public bool EventWrite
        {
            get => true;
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }
    }

    /// <summary>
    /// Adds EnabledBUS1 to the settings that have no syslog flag.
    /// </summary>
    public class MiosGeneralV50NoSyslogConfigBus1 : MiosGeneralV50NoSyslogConfig
    {
        public bool EnabledBUS1
        {
            get => (bool)ReadProperty(() => EnabledBUS1);
            set => WriteProperty(() => EnabledBUS1, value);
        }
    }
}
