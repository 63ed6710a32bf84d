using ShareIxneren.Devices;
using System;

namespace TopologyGraphic.Images
{
    /// <summary>
    /// Marked serializable so user overrides can be stored with the rest of the model.
    /// </summary>
    [Serializable]
    public class ImageItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ImageItem() : base()
        {
            // Unknown means no category override, so the image path or the default picture
            // decides.
            this.OverrideType = ProductType.Unknown;
        }

        /// <summary>
        /// Typ produktu, se kterym bude zarizeni povazovano za kompatibilni
        /// </summary>
        public ProductType OverrideType { get; set; }
        /// <summary>
        /// Cesta k obrazku v miniature reprezentujici zarizeni
        /// </summary>
        public string ImagePath { get; set; }
    }
}
