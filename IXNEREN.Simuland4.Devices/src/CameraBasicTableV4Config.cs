/*
 * Extends the V3 row with a port limited to 1..65535. Its Order of 20 makes it sort between Ip
 * (10) and Model (30).
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraBasicTableV4Config : CameraBasicTableV3Config
    {
        [Order(20)]
        [ValueMaxValue(65535)]
        [ValueMinValue(1)]
        public int Port
        {
            get { return (int)ReadProperty(() => Port); }
            set { WriteProperty(() => Port, value); }
        }
    }
}
