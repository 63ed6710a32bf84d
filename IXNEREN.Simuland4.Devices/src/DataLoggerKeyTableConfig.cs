/*
 * Data logger key row holding a label of up to 15 characters, SD and HTTP enable flags, and the
 * indexes of a server entry and a URL entry.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class DataLoggerKeyTableConfig : DataLoggerTableBaseConfig
    {
        [TextValueControlMaxLength(15)]
        public String Label
        {
            get { return (String)ReadProperty(() => Label); }
            set { WriteProperty(() => Label, value); }
        }

        public bool EnableSD
        {
            get { return (bool)ReadProperty(() => EnableSD); }
            set { WriteProperty(() => EnableSD, value); }
        }

        public bool EnableHTTP
        {
            get { return (bool)ReadProperty(() => EnableHTTP); }
            set { WriteProperty(() => EnableHTTP, value); }
        }

        /// <summary>
        /// ServerIndexMaxValue and UrlIndexMaxValue are hidden plain auto-properties kept outside
        /// ReadProperty storage. ServerIndex and UrlIndex themselves declare only a minimum of 1,
        /// with no ValueMaxValue attribute.
        /// </summary>
        [ValueDoNotDisplay]
        public int ServerIndexMaxValue { get; set; }
        [ValueMinValue(1)]
        public int ServerIndex
        {
            get { return (int)ReadProperty(() => ServerIndex); }
            set { WriteProperty(() => ServerIndex, value); }
        }

        [ValueDoNotDisplay]
        public int UrlIndexMaxValue { get; set; }
        [ValueMinValue(1)]
        public int UrlIndex
        {
            get { return (int)ReadProperty(() => UrlIndex); }
            set { WriteProperty(() => UrlIndex, value); }
        }
    }
}
