/*
 * Third basic camera layout, using CamModelV3 and adding Order attributes that place the fields at
 * 10, 30, 40 and 50.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraBasicTableV3Config : CameraBasicTableBaseConfig
    {
        /// <summary>
        /// The unused slot 20 is taken by Port in CameraBasicTableV4Config, which therefore sorts
        /// between Ip and Model.
        /// </summary>
        [Order(10)]
        public IpAddr Ip
        {
            get { return (IpAddr)ReadProperty(() => Ip); }
            set { WriteProperty(() => Ip, value); }
        }

        [Order(30)]
        public CamModelV3 Model
        {
            get { return (CamModelV3)ReadProperty(() => Model); }
            set { WriteProperty(() => Model, value); }
        }

        [Order(40)]
        [TextValueControlMaxLength(15)]
        public string Username
        {
            get { return (string)ReadProperty(() => Username); }
            set { WriteProperty(() => Username, value); }
        }

        [Order(50)]
        [TextValueControlMaxLength(15)]
        public string Password
        {
            get { return (string)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }
    }
}
