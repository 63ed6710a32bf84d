/*
 * Describes an indexed TACACS+ server entry. Its Order values, 10 to 40, rank ServerEnabled before
 * Host, ServerKey and Timeout, unlike their declaration order.
 */
using System.Text.RegularExpressions;

namespace IXNEREN.Simuland4.Devices
{
    public abstract class TacacsPlusTableBaseConfig : IndexConfig
    {

    }

    public class TacacsPlusTableV02Config : TacacsPlusTableBaseConfig
    {
        [TextValueControlMaxLength(32), RegexAllowedChars("[A-Za-z0-9_.\\-~]"), Order(20)]
        public string Host
        {
            get { return (string)ReadProperty(() => Host); }
            set { WriteProperty(() => Host, value); }
        }

        [Order(10)]
        public bool ServerEnabled { get => (bool)ReadProperty(() => ServerEnabled); set => WriteProperty(() => ServerEnabled, value); }

        /// <summary>
        /// ServerKey uses PasswordValue with a null first argument, no regex options and a
        /// 32-character limit, instead of the TextValueControlMaxLength used on Host.
        /// </summary>
        [PasswordValue(null, RegexOptions.None, MaxLength = 32)]
        [Order(30)]
        public string ServerKey
        {
            get { return (string)ReadProperty(() => ServerKey); }
            set { WriteProperty(() => ServerKey, value); }
        }

        [ValueMinValue(10), ValueMaxValue(60), Order(40)]
        public int Timeout { get => (int)ReadProperty(() => Timeout); set => WriteProperty(() => Timeout, value); }
    }
}
