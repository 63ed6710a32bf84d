/*
 * Produces the factory-default ConfigCache for a product and version. It creates the virtual
 * device, loads the closest stored SML configuration, rewrites legacy cache names and type and
 * value prefixes inside it, and feeds the result to a DeviceConfigurator. It then returns a copy
 * of the configurator's saved default cache. Null is returned when no virtual device or no config
 * data is found.
 */
using DeviceGenerator;
using IXNEREN.Devices.Resources;
using System;
using System.Windows;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public static class DefaultCacheBuilder
   {
      public static ConfigCache Build(ProductIxneren product, int version)
      {
         var device = DeviceIxneren.GetVirtualDevice(product, version);
         if (device == null) return null;

         byte[] smlData = DeviceConfigHelper.GetClosestConfig(product, version, out int _);
         if (smlData == null || smlData.Length == 0) return null;

         var configurator = new DeviceConfigurator(device);
         var smlConfig = DeviceConfigurator.GetSmlFromRes(smlData);

         string simulandPrefix = "Simuland";
         string ixnerenSimulandPrefix = "IXNEREN.Simuland4";

         foreach (var cache in smlConfig.Caches)
         {
            // Only caches whose name begins with the old bracketed prefix are renamed, and Replace
            // rewrites every occurrence in the name.
            if (cache.Name.StartsWith("PortPoe2384V24Config["))
            {
               cache.Name = cache.Name.Replace("PortPoe2384V24Config[", "PortPoePlus2384V24Config[");
            }

            foreach (var item in cache.Items)
            {
               // For example, type "Simuland.X" becomes "IXNEREN.Simuland4.X". The value is
               // touched only for such items, and only when it begins with "[Simuland".
               if (item.Type.StartsWith(simulandPrefix))
               {
                  item.Type = item.Type.Replace(simulandPrefix, ixnerenSimulandPrefix);
                  if (item.Value != null && item.Value.StartsWith("[Simuland"))
                  {
                     item.Value = item.Value.Replace("[Simuland", "[IXNEREN.Simuland4");
                  }
               }
            }
         }

         configurator.CopyFromSml(smlConfig);

         if (version >= 57)
         {
            configurator.FixCopyFromSml();
         }

         configurator.SaveCacheDefault();

         var result = new ConfigCache();
         result.CopyFrom(configurator.CacheDefault);
         return result;
      }
   }
}
