/*
 * Status base for one port, whose index is appended to the inherited key.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortBaseStatus : BaseStatus, IPortConfig
    {
        [ValueDoNotDisplay]
        public int PortIndex { get; set; }
        [ValueDoNotDisplay]
        public string PortName { get; set; }

        [ValueDoNotDisplay]
        public override string Key
        {
            // A base key "A" with PortIndex 2 gives "A[2]".
            get { return string.Format("{0}[{1}]", base.Key, PortIndex); }
        }

    }

}
