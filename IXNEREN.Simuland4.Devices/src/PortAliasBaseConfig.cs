namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Class PortAliasBaseConfig - basic config element that has IfAlias to configure an alias for the port
    /// </summary>
    [TextWarningTranslateKey("PortAliasBaseConfig_IfAlias")]
    public class PortAliasBaseConfig : PortBaseConfig
    {
        /// <summary>
        /// Gets or sets only Extended ASCII characters are allowed as alias IfAlias
        /// </summary>
        [TextValueControlMaxLength(64)]
        [RegexAllowedChars(@"[\u0000-\u00FF]")]
        [TextWarningTranslateKey("OnlyExtASCII")]
        public string IfAlias
        {
            // The length is capped at 64, and only characters from U+0000 to U+00FF are allowed. A
            // null value unboxes to a null string without error.
            get { return (string)this.ReadProperty(() => this.IfAlias); }
            set { this.WriteProperty(() => this.IfAlias, value); }
        }
    }
}
