/*
 * Indexed mail line with a plain auto-property LineName and a Header read and written through
 * ReadProperty and WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SmtpLineConfig : IndexConfig
    {
        [ValueDoNotDisplay]
        public string LineName { get; set; }
        public string Header
        {
            get { return (string)ReadProperty(() => Header); }
            set { WriteProperty(() => Header, value); }
        }
    }
}
