/*
 * CameraName is a plain auto-property, hidden from display and kept outside ReadProperty storage.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraTableBaseConfig : IndexConfig
    {
        [ValueDoNotDisplay()]
        public string CameraName { get; set; }
    }
}
