/*
 * Second basic camera row layout with the same fields as CameraBasicTableConfig. The model comes
 * from CamModelV2, and both login strings carry a 15-character limit.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraBasicTableV2Config : CameraBasicTableBaseConfig
    {
        public IpAddr Ip
        {
            get { return (IpAddr)ReadProperty(() => Ip); }
            set { WriteProperty(() => Ip, value); }
        }

        public CamModelV2 Model
        {
            get { return (CamModelV2)ReadProperty(() => Model); }
            set { WriteProperty(() => Model, value); }
        }

        /// <summary>
        /// Sets the text control's maximum length to 15 characters; Password below repeats the same
        /// limit.
        /// </summary>
        [TextValueControlMaxLength(15)]
        public string Username
        {
            get { return (string)ReadProperty(() => Username); }
            set { WriteProperty(() => Username, value); }
        }

        [TextValueControlMaxLength(15)]
        public string Password
        {
            get { return (string)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }
    }
}
