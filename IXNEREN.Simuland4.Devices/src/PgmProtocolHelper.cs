using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmProtocolHelper
    {
        /// <summary>
        /// Leaves State Information (Static, Dynamic, etc), and just gives back age as in Read/Put function without state information
        /// </summary>
        /// <param name="atuAge"></param>
        /// <returns></returns>
        public static int ParseAtuEntry_Age_IgnoreState(int atuAge)
        {
            // Zero passes through as 0; 1 to 7 are returned unchanged, and anything else gives -1.
            if (atuAge == 0)
            {
                return 0;

            }
            if (atuAge >= 1 && atuAge <= 7)
            {
                return atuAge;
            }
            return -1;
        }

        /// <summary>
        /// Gives back age only for per-port entries, otherwise -1
        /// </summary>
        /// <param name="atuAge"></param>
        /// <param name="entryState"></param>
        /// <returns></returns>
        public static int ParseAtuEntry_Age_WithState(int atuAge, ATU_EntryState entryState)
        {
            if (atuAge == 0)
            {
                return 0;

            }
            if (atuAge >= 1 && atuAge <= 7)
            {

                // An age is reported only for per-port entries; other states in 1 to 7 give -1.
                if (entryState == ATU_EntryState.DynamicUnicast)
                {
                    return atuAge;
                }
                else
                {
                    return -1;
                }
            }
            return -1;

        }

        public static ATU_EntryState ParseAtuEntry_Type(int atuAge, byte highestMacByte)
        {

            // Low bit of the highest address byte set means a management entry, regardless of age.
            if ((highestMacByte & 1) == 0)
            {

                // A clear low bit together with age -1 counts as static non-management; age 0 or
                // any other value falls through to Empty.
                if (atuAge == -1)
                {
                    return ATU_EntryState.StaticUnicast;
                }
                if (atuAge >= 1 && atuAge <= 7)
                {

                    return ATU_EntryState.DynamicUnicast;


                }

            }
            else if ((highestMacByte & 1) == 1)
            {
                return ATU_EntryState.StaticMulticast;
            }

            return ATU_EntryState.None;
        }
    }
}
