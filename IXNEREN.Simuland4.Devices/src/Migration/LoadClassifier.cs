/*
 * Classifies loading a configuration saved for one product and version onto another into a
 * LoadScenario. Checks run in a fixed order. An unset product gives Invalid, and the same product
 * gives Identical or SameProductVersion depending on the version. A pair the policy rejects gives
 * Invalid with no reason, and a failed compatibility check gives Invalid carrying the policy's
 * error text. Anything else is CrossProduct.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public sealed class LoadClassification
   {
      public LoadClassification(LoadScenario scenario, string blockReason = null)
      {
         Scenario = scenario;
         BlockReason = blockReason;
      }

      public LoadScenario Scenario { get; }

      public string BlockReason { get; }
   }

   public sealed class LoadScenarioClassifier
   {
      private readonly IMigrationPolicy _policy;

      public LoadScenarioClassifier(IMigrationPolicy policy)
      {
         _policy = policy;
      }

      public LoadClassification Classify(ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion)
      {
         if (srcProduct == default(ProductIxneren) || dstProduct == default(ProductIxneren))
         {
            return new LoadClassification(LoadScenario.Invalid);
         }

         // Same-product loads return before the policy is consulted, so version differences within
         // one product are never checked for compatibility here.
         if (srcProduct == dstProduct)
         {
            return new LoadClassification(srcVersion == dstVersion ? LoadScenario.Identical : LoadScenario.SameProductVersion);
         }

         if (!_policy.CanMigrate(srcProduct, dstProduct))
         {
            return new LoadClassification(LoadScenario.Invalid);
         }

         if (!_policy.ValidateCompatibility(srcProduct, srcVersion, dstProduct, dstVersion, out string error))
         {
            return new LoadClassification(LoadScenario.Invalid, error);
         }

         return new LoadClassification(LoadScenario.CrossProduct);
      }
   }
}
