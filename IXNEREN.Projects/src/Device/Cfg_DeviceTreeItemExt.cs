/*
 * Appends a leaf for productToAdd to item.Group only when filter returns false; a null filter
 * throws ArgumentNullException first.
 */
using System;
using DeviceGenerator;

namespace IXNEREN.Projects.Device
{
  public static class Cfg_DeviceTreeItemExt
  {
    public static void AddFiltered(this Cfg_DeviceTreeItem item, ProductIxneren productToAdd, Func<ProductIxneren,bool> filter)
    {
      if (filter == null) throw new ArgumentNullException("filter");
      if (!filter(productToAdd))
        item.Group.Add(new Cfg_DeviceTreeItem(productToAdd));
    }
  }
}
