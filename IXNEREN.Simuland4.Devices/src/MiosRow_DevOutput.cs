/*
 * Typed view over a four-column MiosRow for one output pin of a device; numbers and the flag live
 * as column text and are parsed on each read.
 */
namespace IXNEREN.Simuland4.Devices
{
    #region row

    public class MiosRow_DevOutput : MiosRow
    {
        private const int idx_DevIdx = 0;
        private const int idx_PinIdx = 1;
        private const int idx_Description = 2;
        private const int idx_Enabled = 3;

        public MiosRow_DevOutput()
            : base(4)
        {
        }

        /// <summary>
        /// Holds the position of the owning device row in the Devices table;
        /// MiosTable_Devices.Remove decrements it when an earlier device is deleted.
        /// </summary>
        public int DevIdx
        {
            get { return int.Parse(Cols[idx_DevIdx].ColText); }
            set { Cols[idx_DevIdx].ColText = value.ToString(); }
        }

        public int PinIdx
        {
            get { return int.Parse(Cols[idx_PinIdx].ColText); }
            set { Cols[idx_PinIdx].ColText = value.ToString(); }
        }

        public string Description
        {
            get { return Cols[idx_Description].ColText; }
            set { Cols[idx_Description].ColText = value; }
        }

        public bool Enabled
        {
            // Written as "1" or "0"; reading treats only 1 as true and throws on non-numeric text.
            get { return (int.Parse(Cols[idx_Enabled].ColText) == 1); }
            set { Cols[idx_Enabled].ColText = value ? "1" : "0"; }
        }

    }
    #endregion
}
