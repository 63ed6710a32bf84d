namespace IXNEREN.Devices
{
    /// <summary>
    /// Values of the "poe", "eth", "imodel" and "omodel" attributes of the device model XML
    /// (Resources/ModelDevices); the XML holds the member names.
    /// </summary>
    public enum X_PoE
    {
        POE_NONE,
        FuS_PoE,
        FuS_HiPoE,
    }

    public enum X_Eth
    {
        ETH_NONE,
    }

    /// <summary>
    /// XmlSerializer refuses an enum without members, so each of these two holds its "none" value,
    /// as X_Eth does.
    /// </summary>
    public enum X_InModel
    {
        IN_NONE,
    }

    public enum X_OutModel
    {
        OUT_NONE,
    }

    /// <summary>
    /// Access of an SNMP value; the default, ReadOnly, is never written to the device.
    /// </summary>
    public enum Access
    {
        ReadOnly,
        ReadWrite,
    }
}
