/*
 * A DependencyConfigItem subtype that adds nothing; its constructor passes the write-order config,
 * property, old value and new value straight to the base.
 */
#region using
using IXNEREN.Simuland4.Devices;
using System.Reflection;
#endregion

namespace  IXNEREN.Devices
{
  public class DependencyConfigGroup : DependencyConfigItem
  {
    #region Ctor
    public DependencyConfigGroup(IWriteOrderDependencyConfig writeOrderDependencyConfig, PropertyInfo propInfo, object oldValue, object newValue) : base(writeOrderDependencyConfig, propInfo, oldValue, newValue)
    {

    } 
    #endregion
  }
}
