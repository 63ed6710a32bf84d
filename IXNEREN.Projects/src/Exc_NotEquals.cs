/*
 * Exceptions for a project that does not match its device in firmware, product or serial number.
 * Each builds its Message from a format string in TM_Text, passing the expected value first and
 * the found value second.
 */
using DeviceGenerator;
using IXNEREN.Translates;
namespace IXNEREN.Projects
{
    public class Exc_NotEquals_Firmware : Exc_NotEquals_Base
    {
        public string ValueFound;
        public string ValueExpected;
        /// <summary>
        /// Kept for callers; Message does not include it.
        /// </summary>
        public int VersionFound;
        public override string Message
        {
            get { return string.Format(TM_Text.ProjectFirmwareNotEquals, ValueExpected, ValueFound); }
        }
    }
    public class Exc_NotEquals_Product : Exc_NotEquals_Base
    {
        public ProductIxneren ValueFound;
        public ProductIxneren ValueExpected;
        public override string Message
        {
            get { return string.Format(TM_Text.ProjectProductNotEquals, ValueExpected, ValueFound); }
        }
    }
    public class Exc_NotEquals_Serial : Exc_NotEquals_Base
    {
        public string ValueFound;
        public string ValueExpected;
        public override string Message
        {
            get { return string.Format(TM_Text.ProjectSerialNotEquals, ValueExpected, ValueFound); }
        }
    }
}
