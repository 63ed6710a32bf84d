/*
 * Gives indexed access to the bus configs held in a mixed list of BaseConfig entries.
 */
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices;

#region BusList

/// <summary>Klasse zur Verwaltung der Busparameter.</summary>
public class BusList
{
	public BusList(List<BaseConfig> cfg)
	{
		this.Configs = cfg;
	}

	/// <summary>
	/// Single throws unless exactly one bus config has the given Index.
	/// </summary>
	public BusBaseConfig this[int idx] { get { return Configs.Where(c => c is BusBaseConfig && (c as BusBaseConfig).Index == idx).Single() as BusBaseConfig; } }
	/// <summary>
	/// Counts only the BusBaseConfig entries.
	/// </summary>
	public int Count { get { return (from c in Configs where c is BusBaseConfig select c).Count(); } }
	List<BaseConfig> Configs;
}
#endregion BusList
