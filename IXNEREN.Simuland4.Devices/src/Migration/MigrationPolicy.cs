/*
 * Decides which product pairs may be migrated and whether two concrete devices are compatible. A
 * fixed set of directed source-to-destination pairs drives CanMigrate and GetDirection.
 * ValidateCompatibility builds both virtual devices as switches and compares only their public
 * port counts. The nested pair type supplies value equality and hashing, so set lookups match by
 * product values and not by object identity.
 */
using DeviceGenerator;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public class MigrationPolicy : IMigrationPolicy
   {
      /// <summary>
      /// Pairs are directed: listing A to B does not allow B to A. A source may appear with several
      /// destinations; for example, Px2384V24Poe migrates to both PSP3384V24Poe and PSP3384V48Poe.
      /// No pair has the same product on both sides.
      /// </summary>
      private static readonly HashSet<MigrationProductPair> UpgradePairs = new HashSet<MigrationProductPair>
      {
         new MigrationProductPair(ProductIxneren.Kx2384V24,     ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Kx2384V24Plus, ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Kx3384V24,     ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Kx4383V24,     ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Kx4383V24Plus, ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Kx4383V48,     ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Kx4383V48Plus, ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Kx2384V24Poe,  ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Kx3384V24Poe,  ProductIxneren.KSP3309),
         new MigrationProductPair(ProductIxneren.Px2384V24,     ProductIxneren.PSP3309),
         new MigrationProductPair(ProductIxneren.Px2384V48,     ProductIxneren.PSP3309),
         new MigrationProductPair(ProductIxneren.Px3384V24,     ProductIxneren.PSP3309),
         new MigrationProductPair(ProductIxneren.Px4383V24,     ProductIxneren.PSP3309),
         new MigrationProductPair(ProductIxneren.Px4383V48,     ProductIxneren.PSP3309),
         new MigrationProductPair(ProductIxneren.Px2383V24p,    ProductIxneren.PSP3309),
         new MigrationProductPair(ProductIxneren.Sx2384V24Poe,  ProductIxneren.KSP4199),
         new MigrationProductPair(ProductIxneren.Px2384V24Poe,  ProductIxneren.PSP3384V24Poe),
         new MigrationProductPair(ProductIxneren.Px2384V48Poe,  ProductIxneren.PSP3384V24Poe),
         new MigrationProductPair(ProductIxneren.Px3384V24Poe,  ProductIxneren.PSP3384V24Poe),
         new MigrationProductPair(ProductIxneren.Px4383V24Poe,  ProductIxneren.PSP3384V24Poe),
         new MigrationProductPair(ProductIxneren.Px4383V48Poe,  ProductIxneren.PSP3384V24Poe),
         new MigrationProductPair(ProductIxneren.Px2383V24Poe,  ProductIxneren.PSP3384V24Poe),
         new MigrationProductPair(ProductIxneren.Px2384V24Poe,  ProductIxneren.PSP3384V48Poe),
         new MigrationProductPair(ProductIxneren.Px2384V48Poe,  ProductIxneren.PSP3384V48Poe),
         new MigrationProductPair(ProductIxneren.Px3384V24Poe,  ProductIxneren.PSP3384V48Poe),
         new MigrationProductPair(ProductIxneren.Px4383V24Poe,  ProductIxneren.PSP3384V48Poe),
         new MigrationProductPair(ProductIxneren.Px4383V48Poe,  ProductIxneren.PSP3384V48Poe),
         new MigrationProductPair(ProductIxneren.Px2383V24Poe,  ProductIxneren.PSP3384V48Poe),
         new MigrationProductPair(ProductIxneren.Ex10384F24SGC,  ProductIxneren.Ex10384F24GR),
         new MigrationProductPair(ProductIxneren.Ex10384F24SGCV, ProductIxneren.Ex10384F24GR),
         new MigrationProductPair(ProductIxneren.Ex10384F24SG,   ProductIxneren.Ex10384F24GR),
         new MigrationProductPair(ProductIxneren.Ex10384F24SGV,  ProductIxneren.Ex10384F24GR),
         new MigrationProductPair(ProductIxneren.Ex10384F24SGC,  ProductIxneren.Ex10384F24G2),
         new MigrationProductPair(ProductIxneren.Ex10384F24SGCV, ProductIxneren.Ex10384F24G2),
         new MigrationProductPair(ProductIxneren.Ex10384F24SG,   ProductIxneren.Ex10384F24G2),
         new MigrationProductPair(ProductIxneren.Ex10384F24SGV,  ProductIxneren.Ex10384F24G2),
         new MigrationProductPair(ProductIxneren.Ex10384F48SGC,  ProductIxneren.Ex10384F48GR),
         new MigrationProductPair(ProductIxneren.Ex10384F48SGV,  ProductIxneren.Ex10384F48GR),
         new MigrationProductPair(ProductIxneren.Ex10384F48SGC,  ProductIxneren.Ex10384F48G2),
         new MigrationProductPair(ProductIxneren.Ex10384F48SGV,  ProductIxneren.Ex10384F48G2),
         new MigrationProductPair(ProductIxneren.Ex4384F24SGC,   ProductIxneren.Ex4384F46GR),
         new MigrationProductPair(ProductIxneren.Ex4384F24SG,    ProductIxneren.Ex4384F46GR),
         new MigrationProductPair(ProductIxneren.Ex4384F24SGC,   ProductIxneren.Ex4384F46G2),
         new MigrationProductPair(ProductIxneren.Ex4384F24SG,    ProductIxneren.Ex4384F46G2),
         new MigrationProductPair(ProductIxneren.NSP3309,       ProductIxneren.KSP4198),
         new MigrationProductPair(ProductIxneren.NSP4198,       ProductIxneren.KSP4198),
      };

      public bool CanMigrate(ProductIxneren source, ProductIxneren destination)
      {
         // This early exit for identical products returns false without building a pair. The set
         // holds no such pair, so the lookup would give the same answer.
         if (source == destination)
            return false;

         var pair = new MigrationProductPair(source, destination);
         return UpgradePairs.Contains(pair);
      }

      public MigrationDirection GetDirection(ProductIxneren source, ProductIxneren destination)
      {
         // Every listed pair counts as an upgrade. The only outcomes are therefore Upgrade, or
         // null for an unlisted pair, including identical products.
         var pair = new MigrationProductPair(source, destination);
         if (UpgradePairs.Contains(pair))
            return MigrationDirection.Upgrade;
         return null;
      }

      public bool ValidateCompatibility(ProductIxneren source, int sourceVersion,
          ProductIxneren destination, int destinationVersion, out string error)
      {
         error = null;

         // Versions are used only to build the devices. A product that yields no device, or a
         // device that is not a switch, fails with the device creation message.
         var srcDevice = DeviceIxneren.GetVirtualDevice(source, sourceVersion) as DeviceIxnerenSwitch;
         var dstDevice = DeviceIxneren.GetVirtualDevice(destination, destinationVersion) as DeviceIxnerenSwitch;

         if (srcDevice == null || dstDevice == null)
         {
            error = string.Format("Cannot create virtual device for {0} v{1} or {2} v{3}",
                source, sourceVersion, destination, destinationVersion);
            return false;
         }

         // A null port list counts as zero ports, so two switches that both have no port names
         // pass the count check.
         var srcPorts = srcDevice.PortNamesPublic ?? new string[] { };
         var dstPorts = dstDevice.PortNamesPublic ?? new string[] { };

         // Only the number of ports is compared, not their names. For example, 24 source ports
         // against 48 destination ports fails with the mismatch message, while 24 against any
         // other 24 passes.
         if (srcPorts.Length != dstPorts.Length)
         {
            error = string.Format("Port count mismatch: {0} has {1} ports, {2} has {3} ports",
                source, srcPorts.Length, destination, dstPorts.Length);
            return false;
         }

         return true;
      }

      /// <summary>
      /// Value object for one directed product pair. Both Equals overloads and GetHashCode use From
      /// and To, so HashSet lookups work with freshly built instances.
      /// </summary>
      private class MigrationProductPair : System.IEquatable<MigrationProductPair>
      {
         public MigrationProductPair(ProductIxneren from, ProductIxneren to)
         {
            From = from;
            To = to;
         }

         public ProductIxneren From { get; private set; }

         public ProductIxneren To { get; private set; }

         public override bool Equals(object obj)
         {
            // A null or non-pair object gives false; otherwise the typed overload does the field
            // comparison.
            MigrationProductPair pair = obj as MigrationProductPair;
            return pair != null && Equals(pair);
         }

         public override int GetHashCode()
         {
            // Multiplication binds before XOR, and the order of the pair matters. With hashes 2
            // and 5, (2*397)^5 is 799, while the reversed pair gives (5*397)^2, which is 1987.
            return From.GetHashCode() * 397 ^ To.GetHashCode();
         }

         public bool Equals(MigrationProductPair other)
         {
            if (other == null) return false;
            return From == other.From && To == other.To;
         }

         public override string ToString()
         {
            // Renders as "From -> To", for example "NSP3309 -> KSP4198".
            return string.Format("{0} -> {1}", From, To);
         }
      }
   }
}
