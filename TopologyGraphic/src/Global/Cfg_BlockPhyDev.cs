using ShareIxneren.Collections;
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace TopologyGraphic.Global
{
    /// <summary>
    /// Block for visualization in Topology Window.
    /// It is parent for other devices.
    /// </summary>
    [XmlInclude(typeof(Cfg_BlockDevFront))]
    [XmlInclude(typeof(Cfg_BlockDevMini))]
    [XmlInclude(typeof(Cfg_BlockDevSlave))]
    [XmlInclude(typeof(Cfg_BlockDevMulti))]
    public abstract class Cfg_BlockPhyDev : Cfg_BlockDev
    {
        /// <summary>
        /// Common base for blocks that stand for real devices; XmlInclude lists the subclasses that
        /// can be serialized.
        /// </summary>
        public Cfg_BlockPhyDev() : base()
        {

        }

        public Cfg_BlockPhyDev(IDevice device) : base(device)
        {
        }
    }
}
