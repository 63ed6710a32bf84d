using IXNEREN;
using IXNEREN.Share;
using ShareIxneren.Interfaces;

namespace TopologyGraphic.Global
{
    /// <summary>
    /// Информация для порта устройства
    /// </summary>
    class PortInfo
    {
        /// <summary>
        /// Протокол, используемый на порту
        /// </summary>
        public TopologyProtocol Protocol { get; set; }

    }
}
