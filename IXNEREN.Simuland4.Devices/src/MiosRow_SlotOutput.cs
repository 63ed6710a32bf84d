/*
 * Typed view over a three-column MiosRow for one slot output, holding a connection id, a slot
 * index and a description.
 */
namespace IXNEREN.Simuland4.Devices
{
    #region row

    public class MiosRow_SlotOutput : MiosRow
    {
        private const int idx_ConnId = 0;
        private const int idx_SlotIdx = 1;
        private const int idx_Description = 2;

        public MiosRow_SlotOutput()
            : base(3)
        {
        }

        public string ConnId
        {
            get { return Cols[idx_ConnId].ColText; }
            set { Cols[idx_ConnId].ColText = value; }
        }

        /// <summary>
        /// Kept as text; int.Parse throws on a column that was never set or holds non-numeric text.
        /// </summary>
        public int SlotIdx
        {
            get { return int.Parse(Cols[idx_SlotIdx].ColText); }
            set { Cols[idx_SlotIdx].ColText = value.ToString(); }
        }

        public string Description
        {
            get { return Cols[idx_Description].ColText; }
            set { Cols[idx_Description].ColText = value; }
        }

    }
    #endregion
}
