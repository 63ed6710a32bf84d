using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// On migration, when the source config has no value for this flag, it is derived from the
    /// source value of SourceValueProperty by Condition.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class MigrationDeriveFlagAttribute : Attribute
    {
        public MigrationDeriveFlagAttribute(string sourceValueProperty, DerivedFlagCondition condition)
        {
            SourceValueProperty = sourceValueProperty;
            Condition = condition;
        }

        public string SourceValueProperty { get; private set; }

        public DerivedFlagCondition Condition { get; private set; }
    }
}
