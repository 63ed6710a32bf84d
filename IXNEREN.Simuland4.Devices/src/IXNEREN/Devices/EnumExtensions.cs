/*
 * Turns a product name into a ProductIxneren value, mapping any name the lookup rejects with
 * ArgumentException to Unknown.
 */
using System;
using DeviceGenerator;

namespace IXNEREN.Devices
{
  public static class EnumExtensions
  {
    public static ProductIxneren ToProductIxneren(this string productName)
    {
      try
      {
        return productName.GetValueFromStringName<ProductIxneren>();
      }
      catch (ArgumentException )
      {
        return ProductIxneren.Unknown;
      }
    }
  }
}
