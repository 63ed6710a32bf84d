/*
 * Small option sets: one derived-flag condition and a None/AND/OR choice numbered 0 to 2.
 */
namespace IXNEREN.Simuland4.Devices
{
    public enum DerivedFlagCondition
	{
		SourceValueNonZero,
	}
    public enum ConditionalProperty_ReevaluationLogic
    {
		None,
		AND,
		OR
	}
}
