/*
 * Expands placeholder tokens in a tool's argument string for one device. The constructor copies
 * the device's IP address and SNMP write credentials into properties. Resolve then walks the
 * public properties by reflection: each PlaceholderAttribute token is replaced by its property's
 * value, and each GenericPlaceholderAttribute pattern makes the user type a value in a modal
 * dialog for every match. UserHelp lists the tokens with translated descriptions. Resolve stores
 * its result in Output as well as returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Translates;
using ShareIxneren.Interfaces;
using TopologyGraphic.Forms;

namespace IXNEREN.Simuland4.Tools
{
    public class ToolUserArguments
    {
        /// <summary>
        /// Backs Output and stays empty until a Resolve call completes.
        /// </summary>
        private string _out = "";

        /// <summary>
        /// Only the properties the device supports are filled; for other devices the string
        /// properties stay null and the numeric and enum ones keep their defaults.
        /// </summary>
        public ToolUserArguments(Cfg_Device device)
        {
            if (device is IDeviceIP)
            {
                IP = (device as IDeviceIP).Ip.ToString();
            }
            if (device is IDeviceIxneren)
            {
                SNMP_Version = (device as IDeviceIxneren).SnmpVersion;
                SNMP_V2_Community = (device as IDeviceIxneren).Authentification.SNMPv2WriteCommunity;
                SNMP_V3_User = (device as IDeviceIxneren).Authentification.SNMPv3WriteUser;
                SNMP_V3_Priv = (device as IDeviceIxneren).Authentification.SNMPv3WritePrivPass;
                SNMP_V3_Priv_Protocol = (device as IDeviceIxneren).Authentification.SNMPv3WritePrivProto;
                SNMP_V3_Auth = (device as IDeviceIxneren).Authentification.SNMPv3WriteAuthPass;
                SNMP_V3_Auth_Protocol = (device as IDeviceIxneren).Authentification.SNMPv3WriteAuthProto;
            }
        }

        /// <summary>
        /// Resolves at once and swallows any exception, which leaves Output empty.
        /// </summary>
        public ToolUserArguments(Cfg_Device device, string inputString) : this(device)
        {
            try
            {
                Output = Resolve(inputString);
            }
            catch (System.Exception) { }
        }

        public string Resolve(string inputString)
        {
            string outputStr = inputString;

            // Placeholders
            foreach (var propertyInfo in this.GetType().GetProperties())
            {
                foreach (var attr in propertyInfo.GetCustomAttributes(false).OfType<PlaceholderAttribute>())
                {
                    // A null value skips the replacement, so the token stays in the text.
                    // SNMP_Version and the two protocol properties are value types, so their
                    // tokens are always replaced, with default values when the device set nothing.
                    if (!string.IsNullOrEmpty(attr.SubstitudeString) && propertyInfo.GetValue(this, null) != null)
                    {
                        outputStr = outputStr.Replace(attr.SubstitudeString, propertyInfo.GetValue(this, null).ToString());
                    }
                }

                foreach (var attr in propertyInfo.GetCustomAttributes(false).OfType<GenericPlaceholderAttribute>())
                {
                    // The pattern captures the text after the colon as group 1. For "${:Port}" the
                    // prompt reads "Port:". For "${:}" the group is empty, so the prompt reads
                    // "Argument #1:", and the count rises with each match.
                    Match mc = Regex.Match(outputStr, attr.RegexPattern);
                    List<object[]> replotList = new List<object[]>();
                    int cu = 1;
                    while (mc.Success)
                    {
                        var value = (mc.Groups.Count > 1 && !string.IsNullOrEmpty(mc.Groups[1].Value)) ? mc.Groups[1].Value + ":" : $"Argument #{cu}:";
                        var form_Text = new Form_Text("", TM_Text.ArgumentValue, value);
                        form_Text.ShowDialog();
                        // Each match's index, length and the dialog's text are stored rather than
                        // replaced at once, because replacing during the scan would shift the
                        // positions of later matches.
                        replotList.Add(new object[] { mc.Groups[0].Index, mc.Groups[0].Length, form_Text.Text });
                        mc = mc.NextMatch();
                        cu++;
                    }

                    StringBuilder sbOut = new StringBuilder(outputStr);
                    // Replaces from the last match backwards so earlier indices stay valid. In "a
                    // ${:X} b ${:Y}" the matches sit at 2 and 10, each 5 long, and filling index
                    // 10 first leaves index 2 untouched.
                    for (int i = replotList.Count; i > 0; i--)
                    {
                        sbOut.Remove((int)replotList[i - 1][0], (int)replotList[i - 1][1]);
                        sbOut.Insert((int)replotList[i - 1][0], (string)replotList[i - 1][2]);
                    }

                    outputStr = sbOut.ToString();
                }
            }

            return Output = outputStr;
        }

        /// <summary>
        /// Builds one line per token as "token - description", with all simple placeholders first
        /// and then the generic ones; a resource that is not found yields an empty description.
        /// </summary>
        public static string UserHelp()
        {
            StringBuilder sb = new StringBuilder();

            foreach (var propertyInfo in typeof(ToolUserArguments).GetProperties())
            {
                foreach (var attr in propertyInfo.GetCustomAttributes(false).OfType<PlaceholderAttribute>())
                {
                    string strOut = TM_Text.ResourceManager.GetString(attr.TranslateString);
                    sb.AppendLine(attr.SubstitudeString + " - " + strOut);
                }
            }

            foreach (var propertyInfo in typeof(ToolUserArguments).GetProperties())
            {
                foreach (var attr in propertyInfo.GetCustomAttributes(false).OfType<GenericPlaceholderAttribute>())
                {
                    string strOut = TM_Text.ResourceManager.GetString(attr.TranslateString);
                    sb.AppendLine(attr.SubstitudeString + " - " + strOut);
                }
            }

            return sb.ToString();
        }

        [Placeholder("${IP_ADDRESS}", TranslateString = "IpPlaceholderAttribute")]
        public string IP { get; set; }
        [Placeholder("${SNMP_VERSION}", TranslateString = "SnmpVersionPlaceholderAttribute")]
        public int SNMP_Version { get; set; }
        [Placeholder("${SNMP_V2_COMMUNITY}", TranslateString = "SnmpV2CommunityPlaceholderAttribute")]
        public string SNMP_V2_Community { get; set; }
        [Placeholder("${SNMP_V3_USER}", TranslateString = "SnmpV3UserPlaceholderAttribute")]
        public string SNMP_V3_User { get; set; }
        [Placeholder("${SNMP_V3_PRIV_PASS}", TranslateString = "SnmpV3PrivPlaceholderAttribute")]
        public string SNMP_V3_Priv { get; set; }
        [Placeholder("${SNMP_V3_PRIV_PROTO}", TranslateString = "SnmpV3PrivProtoPlaceholderAttribute")]
        public Snmp3PrivProtocols SNMP_V3_Priv_Protocol { get; set; }
        [Placeholder("${SNMP_V3_AUTH_PASS}", TranslateString = "SnmpV3AuthPlaceholderAttribute")]
        public string SNMP_V3_Auth { get; set; }
        [Placeholder("${SNMP_V3_AUTH_PROTO}", TranslateString = "SnmpV3AuthProtoPlaceholderAttribute")]
        public Snmp3AuthProtocols SNMP_V3_Auth_Protocol { get; set; }

        /// <summary>
        /// Only the attribute matters here: Resolve never reads this property's value, only the
        /// pattern on it.
        /// </summary>
        [GenericPlaceholder(substitudeString: "${:[User title]}", TranslateString = "RuntimeAttribute", RegexPattern = @"\${:([^}]*)}")]
        public IEnumerable<object> UserArguments { get; set; }

        public string Output { get => _out; set => _out = value; }


    }

}
