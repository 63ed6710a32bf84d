/*
 * Status group for one slave that builds six sub-status items from the same serial number, each of
 * which places it in its own OIDs. The serial number must parse as a float, or the constructor
 * throws ArgumentException before anything is built; for example "12" passes and "A12" fails.
 */
using System;

using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Devices
{
    public class SlaveStatus : BaseNewConfig
    {
        #region Ctor
        public SlaveStatus(string serialNum)
        {
            float f;
            if (!float.TryParse(serialNum, out f))
                throw new ArgumentException("Can't parse to num.", nameof(serialNum));
            SerialNum = serialNum;

            TH2 = new TH2StatusItem(serialNum);
            H2O = new H2OStatusItem(serialNum);
            BL8I = new BL8IStatusItem(serialNum);
            BL8O = new BL8OStatusItem(serialNum);
            D6 = new D6StatusItem(serialNum);
            D16 = new D16StatusItem(serialNum);

        }
        #endregion

        public string SerialNum { get; private set; }
        public TH2StatusItem TH2 { get; set; }
        public H2OStatusItem H2O { get; set; }
        public BL8IStatusItem BL8I { get; set; }
        public BL8OStatusItem BL8O { get; set; }
        public D6StatusItem D6 { get; set; } 
        public D16StatusItem D16 { get; set; }
    }
}
