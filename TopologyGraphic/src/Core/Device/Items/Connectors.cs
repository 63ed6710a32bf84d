/*
 * Defines the connector types placed on device graphics; each constructor fixes the port type and
 * the PNG resource shown for that connector. The IO family shares a base that sets the IO port
 * type, and each IO subclass here only picks its image. The supply connector and the three USB
 * variants derive straight from Connector and set both values themselves. The XmlInclude list lets
 * XmlSerializer write and read these IO subclasses wherever an IO_MRT is declared.
 */
using System.Xml.Serialization;

namespace TopologyGraphic.Core.Device.Items
{
    /// <summary>
    /// Each type listed here can be serialized through an IO_MRT-typed member; a new IO variant has
    /// to be added to this list or XmlSerializer rejects it.
    /// </summary>
    [XmlInclude(typeof(IO_MRT_2x))]
    [XmlInclude(typeof(IO_MRT_4x))]
    [XmlInclude(typeof(IO_MRT_5x))]
    [XmlInclude(typeof(IO_MRT_6x))]
    [XmlInclude(typeof(IO_MRT_7pin))]
    [XmlInclude(typeof(IO_MRT_8x))]
    [XmlInclude(typeof(IO_MRT_11x))]
    [XmlInclude(typeof(IO_MRT_12x))]
    [XmlInclude(typeof(IO_CPF_6x))]
    public class IO_MRT : Connector
    {
        /// <summary>
        /// Runs the Connector constructor first, then overrides its port type; the subclasses
        /// inherit IO and only set an image.
        /// </summary>
        public IO_MRT() :
            base()
        {
            this.Type = PortType.IO;
        }
    }

    public class IO_MRT_11x : IO_MRT
    {
        public IO_MRT_11x() :
            base()
        {
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/IO-MRT_11x.png");
        }
    }

    public class IO_MRT_12x : IO_MRT
    {
        public IO_MRT_12x() :
            base()
        {
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/IO-MRT_12x.png");
        }
    }

    public class IO_MRT_2x : IO_MRT
    {
        public IO_MRT_2x() :
            base()
        {
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/IO-MRT_2x.png");
        }
    }

    public class IO_MRT_4x : IO_MRT
    {
        public IO_MRT_4x() :
            base()
        {
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/IO-MRT_4x.png");
        }
    }

    public class IO_MRT_5x : IO_MRT
    {
        public IO_MRT_5x() :
            base()
        {
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/IO-MRT_5x.png");
        }
    }

    public class IO_MRT_6x : IO_MRT
    {
        public IO_MRT_6x() :
            base()
        {
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/IO-MRT_6x.png");
        }
    }

    public class IO_MRT_7pin : IO_MRT
    {
        public IO_MRT_7pin() :
            base()
        {
            // Unlike the other IO variants, this one points at the non-active image file.
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/IO-MRT_7pin_non_active.png");
        }
    }

    public class IO_MRT_8x : IO_MRT
    {
        public IO_MRT_8x() :
            base()
        {
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/IO-MRT_8x.png");
        }
    }

    public class SupplyConnector : Connector
    {
        public SupplyConnector() :
            base()
        {
            Type = PortType.Supply;
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Supply-non_active.png");
        }
    }

    public class UsbAConnector : Connector
    {
        public UsbAConnector() :
            base()
        {
            // All three USB connectors share the USB port type and differ only in their image.
            Type = PortType.USB;
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/USB_A-non_active.png");
        }
    }

    public class UsbCConnector : Connector
    {
        public UsbCConnector() :
            base()
        {
            Type = PortType.USB;
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/USB_C-non_active.png");
        }
    }

    public class UsbConnector : Connector
    {
        public UsbConnector() :
            base()
        {
            Type = PortType.USB;
            ImageUri = new System.Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/USB-non_active.png");
        }
    }
}
