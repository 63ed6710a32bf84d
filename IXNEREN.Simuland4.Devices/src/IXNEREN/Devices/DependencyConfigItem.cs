/*
 * Holds one property change, meaning the reflected property with its old and new values, together
 * with the write-order dependency config used to order such changes. The values are fixed at
 * construction, and only Tag can be set afterwards.
 */
#region using
using IXNEREN.Simuland4.Devices;
using System;
using System.Collections.Generic;
using System.Reflection; 
#endregion

namespace IXNEREN.Devices
{
  public class DependencyConfigItem
  {
    #region Ctor
    public DependencyConfigItem(IWriteOrderDependencyConfig writeOrderDependencyConfig, PropertyInfo propInfo, object oldValue, object newValue)
    {
      WriteOrderDependencyConfig = writeOrderDependencyConfig;
      PropInfo = propInfo;
      OldValue = oldValue;
      OldValue = oldValue;
      NewValue = newValue;
    } 
    #endregion

    #region Public
    /// <summary>
    /// Read through to the config on each access, so it reflects the config's current
    /// OrderingGroupResult.
    /// </summary>
    public Func<IEnumerable<DependencyConfigItem>, IEnumerable<DependencyConfigItem>> OrderGroupMethod => WriteOrderDependencyConfig.OrderingGroupResult;
    public IWriteOrderDependencyConfig WriteOrderDependencyConfig { get; } 
    public PropertyInfo PropInfo { get; }
    public object OldValue { get; } 
    public object NewValue { get; }
    public object Tag { get; set; } 
    #endregion
  }
}
