/*
 * Enum-like class whose private constructor makes Upgrade the only instance, so directions compare
 * by reference and ToString returns the name.
 */
namespace IXNEREN.Simuland4.Devices.Migration
{
   public sealed class MigrationDirection
   {
      public static readonly MigrationDirection Upgrade = new MigrationDirection("Upgrade");

      public string Name { get; }

      private MigrationDirection(string name)
      {
         Name = name;
      }

      public override string ToString()
      {
         return Name;
      }
   }
}
