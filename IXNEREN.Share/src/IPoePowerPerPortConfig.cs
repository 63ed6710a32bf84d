/*
 * Exposes PoE power limits per port and per chip, plus each port's chip index.
 */
namespace IXNEREN.Share
{
    public interface IPoePowerPerPortConfig
    {
        int MinPoePowerOnPort { get; }
        int MaxPoePowerOnPort { get; }
        int TotalPoePowerOnChip { get; }
        int[] ChipIndexPerPort { get; }
    }
}
