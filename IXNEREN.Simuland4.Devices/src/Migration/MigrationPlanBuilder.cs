/*
 * Assembles a MigrationPlan from two virtual devices. It lists each device's configs minus status
 * and security configs, then gets a port mapping from the port mapper, config matches from the
 * matcher and a direction from the policy. It stores all of these together with the product
 * identities.
 */
using DeviceGenerator;
using System.Linq;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public class MigrationPlanBuilder
   {
      private readonly IConfigMatcher _matcher;
      private readonly IPortMapper _portMapper;
      private readonly IMigrationPolicy _policy;

      public MigrationPlanBuilder(
          IMigrationPolicy policy,
          IConfigMatcher matcher,
          IPortMapper portMapper)
      {
         _policy = policy;
         _matcher = matcher;
         _portMapper = portMapper;
      }

      public MigrationPlan Build(ProductIxneren srcProduct, int srcVersion,
          ProductIxneren dstProduct, int dstVersion)
      {
         var srcDevice = DeviceIxneren.GetVirtualDevice(srcProduct, srcVersion);
         var dstDevice = DeviceIxneren.GetVirtualDevice(dstProduct, dstVersion);

         var srcConfigs = srcDevice.GetConfigs()
             .Where(c => !(c is BaseStatus) && !(c is SecurityBaseConfig))
             .ToList();
         var dstConfigs = dstDevice.GetConfigs()
             .Where(c => !(c is BaseStatus) && !(c is SecurityBaseConfig))
             .ToList();

         // The as casts yield null for any device that is not a DeviceIxnerenSwitch, and that null
         // is passed on to the mapper.
         var portMapping = _portMapper.CreateMapping(
             srcDevice as DeviceIxnerenSwitch,
             dstDevice as DeviceIxnerenSwitch);

         var matches = _matcher.FindMatches(srcConfigs, dstConfigs);

         // Direction is null for a pair the policy does not list.
         var direction = _policy.GetDirection(srcProduct, dstProduct);

         return new MigrationPlan(srcProduct, srcVersion,
             dstProduct, dstVersion, direction, matches, portMapping);
      }
   }
}
