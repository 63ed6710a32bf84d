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

    public enum X_InModel
    {
    }

    public enum X_OutModel
    {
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
