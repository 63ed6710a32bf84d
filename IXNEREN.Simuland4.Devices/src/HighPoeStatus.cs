/*
 * Status with one firmware string, read and written via ReadProperty and WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class HighPoeStatus : BaseStatus
    {

        public string Firmware { get { return (string)ReadProperty(() => Firmware); } set { WriteProperty(() => Firmware, value); } }
         

    }

}
