/*
 * Typed view over a four-column MiosRow for one input pin of a device; each property reads or
 * writes its column's text, and numbers and the flag are stored as text and parsed again on every
 * read.
 */
namespace IXNEREN.Simuland4.Devices
{
    #region row

    public class MiosRow_DevInput : MiosRow
    {
        private const int idx_DevIdx = 0;
        private const int idx_PinIdx = 1;
        private const int idx_Description = 2;
        private const int idx_Enabled = 3;

        public MiosRow_DevInput()
            : base(4)
        {
        }

        /// <summary>
        /// Holds the position of the owning device row in the Devices table, as AddDeviceInOut sets
        /// it; int.Parse throws while the column is still unset.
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
            // Stored as "1" or "0"; any other integer reads as false, and non-numeric text throws.
            get { return (int.Parse(Cols[idx_Enabled].ColText) == 1); }
            set { Cols[idx_Enabled].ColText = value ? "1" : "0"; }
        }
    }
    #endregion
}
