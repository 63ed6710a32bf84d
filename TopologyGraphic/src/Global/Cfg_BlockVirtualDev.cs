/*
 * Abstract device block that adds no behavior of its own; its XmlInclude makes the serializer
 * accept the temporary device block.
 */
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace TopologyGraphic.Global
{
    [XmlInclude(typeof(Cfg_BlockDevTemp))]
    public abstract class Cfg_BlockVirtualDev : Cfg_BlockDev
    {
        public Cfg_BlockVirtualDev() 
        {

        }

        public Cfg_BlockVirtualDev(IDevice device) : base(device)
        {
        }
    }
}
