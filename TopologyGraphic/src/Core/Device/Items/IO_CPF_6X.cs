/*
 * An IO_MRT connector variant that differs only in the picture it shows, which the constructor
 * sets from an image resource packed into the TopologyGraphic assembly.
 */
using System;
using System.Xml.Serialization;
using System.Windows;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.Global;

namespace TopologyGraphic.Core.Device.Items
{
    public class IO_CPF_6x : IO_MRT
    {
        #region constructors

        public IO_CPF_6x()
        {
            this.ImageUri = new Uri(@"pack://application:,,,/TopologyGraphic;component/Images/Png/IO-CPF_6x.png");
        }
        #endregion constructors
    }
}
