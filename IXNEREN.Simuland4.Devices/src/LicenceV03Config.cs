/*
 * Exposes licence state as four read-only values plus a hidden write action. Status,
 * ExpireStartup, ExpireRuntime and LicenceKey are read and stored through ReadProperty and
 * WriteProperty. WriteKey works as a button: its value can only be pushed in.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class LicenceV03Config : BaseConfig
    {
        [ValueReadOnly()]
        public LicenceStatus Status
        {
            get => (LicenceStatus)ReadProperty(() => Status);
            set => WriteProperty(() => Status, value);
        }
        [ValueReadOnly()]
        public int ExpireStartup
        {
            get => (int)ReadProperty(() => ExpireStartup);
            set => WriteProperty(() => ExpireStartup, value);
        }
        [ValueReadOnly()]
        public int ExpireRuntime
        {
            get => (int)ReadProperty(() => ExpireRuntime);
            set => WriteProperty(() => ExpireRuntime, value);
        }
        [ValueReadOnly()]
        public string LicenceKey
        {
            get => (string)ReadProperty(() => LicenceKey);
            set => WriteProperty(() => LicenceKey, value);
        }
        /// <summary>
        /// ValueButton with WriteKey pairs this property with a button.
        /// </summary>
        [ValueDoNotDisplay()]
        [ValueButton(ValueButtonEnum.WriteKey)]
        public string WriteKey
        {
            // The getter returns an empty string instead of calling ReadProperty, so any value
            // written through the setter is never read back.
            get => string.Empty;
            set => WriteProperty(() => WriteKey, value);
        }
    }
}
