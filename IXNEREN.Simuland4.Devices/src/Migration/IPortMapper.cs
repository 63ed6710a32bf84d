namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// Creates a port mapping between two device types.
/// </summary>
public interface IPortMapper
{
    /// <summary>
    /// Create a mapping from source ports to destination ports.
    /// </summary>
    /// <param name="source">The source device.</param>
    /// <param name="dest">The destination device.</param>
    /// <returns>Port mapping configuration.</returns>
    PortMapping CreateMapping(DeviceIxnerenSwitch source, DeviceIxnerenSwitch dest);
}
