/*
 * Basic camera table row with address, model and login fields, each stored through ReadProperty
 * and WriteProperty. Unlike the V2 to V4 rows, it sets no length limits or display order, and it
 * inherits CameraName from its base.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraBasicTableConfig : CameraBasicTableBaseConfig
    {
        public IpAddr Ip
        {
            get { return (IpAddr)ReadProperty(() => Ip); }
            set { WriteProperty(() => Ip, value); }
        }

        public CamModel Model
        {
            get { return (CamModel)ReadProperty(() => Model); }
            set { WriteProperty(() => Model, value); }
        }

        public string Username
        {
            get { return (string)ReadProperty(() => Username); }
            set { WriteProperty(() => Username, value); }
        }

        public string Password
        {
            get { return (string)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }
    }
}
