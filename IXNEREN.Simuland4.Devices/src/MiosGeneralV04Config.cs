/*
 * Holds general settings as three stored flags and four button properties. Enabled,
 * AutostartEnabled and SyslogEnabled go through ReadProperty and WriteProperty with a lambda
 * naming each property. Scan, Start, Stop and EventWrite keep no value at all: each getter returns
 * a constant true and each setter discards its input. Each of these four is hidden and marked with
 * a ValueButton value.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MiosGeneralV04Config : MiosGeneralBaseConfig
    {
        public bool Enabled
        {
            get => (bool)ReadProperty(() => Enabled);
            set => WriteProperty(() => Enabled, value);
        }
        public bool AutostartEnabled
        {
            get => (bool)ReadProperty(() => AutostartEnabled);
            set => WriteProperty(() => AutostartEnabled, value);
        }
        public bool SyslogEnabled
        {
            get => (bool)ReadProperty(() => SyslogEnabled);
            set => WriteProperty(() => SyslogEnabled, value);
        }
        /// <summary>
        /// Because the setter body is empty, assigning to Scan changes no state; the same holds for
        /// Start, Stop and EventWrite.
        /// </summary>
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.MiosScan)]
        public bool Scan
        {
            get => true;
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.MiosStart)]
        public bool Start
        {
            get => true;
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.MiosStop)]
        public bool Stop
        {
            get => true;
            // ReSharper disable once ValueParameterNotUsed
            set { }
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
}
