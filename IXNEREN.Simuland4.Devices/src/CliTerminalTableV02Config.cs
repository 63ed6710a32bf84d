/*
 * Terminal row with an enable flag, a name and a banner, displayed in Order 10, 20 and 30.
 * CliTerminalTableV03Config continues the sequence at 40.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CliTerminalTableV02Config : CliTerminalTableBaseConfig
    {
        [Order(10)]
        public bool TerminalEnabled
        {
            get { return (bool)ReadProperty(() => TerminalEnabled); }
            set { WriteProperty(() => TerminalEnabled, value); }
        }

        [ValueReadOnly("Name", false)]
        [Order(20)]
        public String Name
        {
            get { return (String)ReadProperty(() => Name); }
            set { WriteProperty(() => Name, value); }
        }

        /// <summary>
        /// The banner is capped at 128 characters and marked to accept the Return key in its text
        /// box.
        /// </summary>
        [Order(30)]
        [TextValueControlMaxLength(128)]
        [TextBoxAcceptReturn(true)]
        public String Banner
        {
            get { return (String)ReadProperty(() => Banner); }
            set { WriteProperty(() => Banner, value); }
        }
    }
}
