/*
 * Ring direction whose XmlSerializer text is lowercase: Tx is written as "tx" and Rx as "rx".
 */
using System.Xml.Serialization;


namespace IXNEREN.Devices
{
    public enum X_RingDirection
	{
		[XmlEnum("tx")] Tx,
        [XmlEnum("rx")] Rx,
    }
}
