/*
 * Static checks that decide whether a configuration property and its value can be carried from a
 * source device to a destination. IsPropertyMigratable filters properties by accessors, display
 * and read-only attributes, and a fixed list of infrastructure names. IsValueSafeToCopy rejects
 * values whose types or collection counts disagree. CheckNameMismatch reports the first differing
 * element name in equal-length collections. Each check returns its outcome plus a reason text
 * rather than throwing.
 */
using DeviceGenerator;
using System;
using System.Reflection;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public static class MigrationSafety
   {
      public static bool IsPropertyMigratable(PropertyInfo pi, out string reason)
      {
         reason = null;

         // A null property passes with a null reason.
         if (pi == null)
            return true;

         // Checks run in this order, and the first failure sets the reason. A property needs both
         // a getter and a setter.
         if (!pi.CanRead || !pi.CanWrite)
         {
            reason = "Property is not read/write";
            return false;
         }

         var doNotDisplay = pi.GetCustomAttribute<ValueDoNotDisplayAttribute>();
         if (doNotDisplay != null)
         {
            reason = "Property excluded from display/migration";
            return false;
         }

         var readOnly = pi.GetCustomAttribute<ValueReadOnlyAttribute>();
         // A read-only attribute excludes the property only when IncludeInWriteSave is false.
         if (readOnly != null && !readOnly.IncludeInWriteSave)
         {
            reason = "Read-only property";
            return false;
         }

         var name = pi.Name;
         // The name match is exact and case-sensitive, so "index" would not be excluded.
         if (name == "ReadFunc" || name == "WriteFunc" || name == "Key" ||
             name == "PortIndex" || name == "PortName" || name == "Index" ||
             name == "DependencyItems" || name == "Product" || name == "Version" || name == "Revision")
         {
            reason = "Infrastructure property";
            return false;
         }

         return true;
      }

      public static bool IsValueSafeToCopy(object srcValue, object dstDefault, out string reason)
      {
         reason = null;

         // A null on either side counts as safe, so nulls skip the type and count checks.
         if (srcValue == null || dstDefault == null)
            return true;

         if (!IsTypeCompatible(srcValue, dstDefault))
         {
            reason = string.Format("Type mismatch: source={0}, dest={1}",
                srcValue.GetType().Name, dstDefault.GetType().Name);
            return false;
         }

         // Count checks apply only when both values are MultiBools, or both are MultiEnums. For
         // example, 8 source flags against 10 destination flags is rejected.
         if (srcValue is MultiBools srcMB && dstDefault is MultiBools dstMB)
         {
            if (srcMB.Count != dstMB.Count)
            {
               reason = string.Format("MultiBools count mismatch: source={0}, dest={1}",
                   srcMB.Count, dstMB.Count);
               return false;
            }
         }

         if (srcValue is MultiEnums srcME && dstDefault is MultiEnums dstME)
         {
            if (srcME.Count != dstME.Count)
            {
               reason = string.Format("MultiEnums count mismatch: source={0}, dest={1}",
                   srcME.Count, dstME.Count);
               return false;
            }
         }

         return true;
      }

      public static string CheckNameMismatch(object srcValue, object dstDefault)
      {
         if (srcValue is MultiBools srcMB && dstDefault is MultiBools dstMB)
         {
            // Differing counts give null here, because IsValueSafeToCopy is the check that reports
            // them.
            if (srcMB.Count != dstMB.Count)
               return null;
            for (int i = 0; i < srcMB.Count; i++)
            {
               // Names are compared ignoring case, and elements with a null name on either side
               // are skipped, so "Port1" against "PORT1" is no mismatch. Only the first difference
               // is returned.
               if (srcMB[i].Name != null && dstMB[i].Name != null &&
                   !string.Equals(srcMB[i].Name, dstMB[i].Name, StringComparison.OrdinalIgnoreCase))
               {
                  return string.Format("MultiBools name differs at index {0}: source={1}, dest={2}",
                      i, srcMB[i].Name, dstMB[i].Name);
               }
            }
         }

         if (srcValue is MultiEnums srcME && dstDefault is MultiEnums dstME)
         {
            if (srcME.Count != dstME.Count)
               return null;
            for (int i = 0; i < srcME.Count; i++)
            {
               if (srcME[i].Name != null && dstME[i].Name != null &&
                   !string.Equals(srcME[i].Name, dstME[i].Name, StringComparison.OrdinalIgnoreCase))
               {
                  return string.Format("MultiEnums name differs at index {0}: source={1}, dest={2}",
                      i, srcME[i].Name, dstME[i].Name);
               }
            }
         }

         return null;
      }

      public static bool IsTypeCompatible(object srcVal, object dstVal)
      {
         if (srcVal == null || dstVal == null)
            return true;

         Type srcType = srcVal.GetType();
         Type dstType = dstVal.GetType();

         // Passes when the source type equals, derives from or implements the destination type. A
         // base-class source against a derived destination fails.
         return dstType.IsAssignableFrom(srcType) || srcType == dstType;
      }
   }
}
