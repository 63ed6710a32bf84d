/*
 * Wraps an array of device configurations as one serializable configuration object.
 */
using System;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
    [Serializable]
    public class Cfg_DeviceList : Cfg_Base
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public Cfg_DeviceList()
            : base()
        {

        }
        #endregion Constructors

        #region Propeties
        /// <summary>
        /// This may be null until assigned, because no constructor sets it.
        /// </summary>
        public Cfg_Device[] MyList { get; set; }
        #endregion Propeties
    }
}
