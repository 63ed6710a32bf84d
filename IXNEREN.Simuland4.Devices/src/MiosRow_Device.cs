/*
 * Typed view over a four-column MiosRow holding one entry of the Devices table: ID, connection id,
 * product name and description, all kept as plain text. MiosTable_Devices.AddRow parses MiosId as
 * an integer and AddDeviceInOut parses MiosProduct as a ProductMios member name, so those columns
 * must hold such values.
 */
namespace IXNEREN.Simuland4.Devices
{
    #region row

    public class MiosRow_Device : MiosRow
    {
        private const int idx_MiosId = 0;
        private const int idx_ConnId = 1;
        private const int idx_MiosProduct = 2;
        private const int idx_MiosDescription = 3;
        
        public MiosRow_Device()
            : base(4)
        {
        }

        public string MiosId
        {
            get { return Cols[idx_MiosId].ColText; }
            set { Cols[idx_MiosId].ColText = value; }
        }
        public string ConnId
        {
            get { return Cols[idx_ConnId].ColText; }
            set { Cols[idx_ConnId].ColText = value; }
        }
        public string MiosProduct
        {
            get { return Cols[idx_MiosProduct].ColText; }
            set { Cols[idx_MiosProduct].ColText = value; }
        }
        public string MiosDescription
        {
            get { return Cols[idx_MiosDescription].ColText; }
            set { Cols[idx_MiosDescription].ColText = value; }
        }

        public string CreateString()
        {
            return "";
        }

    }
    #endregion
}
