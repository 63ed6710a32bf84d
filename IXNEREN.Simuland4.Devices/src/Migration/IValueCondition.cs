namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// Condition for value migration. Evaluated against the source value.
/// </summary>
internal interface IValueCondition
{
    /// <summary>
    /// Returns true if the value satisfies this condition.
    /// </summary>
    bool IsSatisfied(object? value);
}
