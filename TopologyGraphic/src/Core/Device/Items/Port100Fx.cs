/*
 * Empty internal class with a bare constructor; not a port subtype.
 */
namespace TopologyGraphic.Core.Device.Items
{
    internal class Port100Fx
    {
        public Port100Fx()
        {
        }
    }
}
