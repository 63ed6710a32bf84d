/*
 * Groups every PoE port config passed to Add so that each one shares a single list pairing every
 * port with its PoePowerLimit property. If there are no such ports, nothing happens.
 */
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgDependencyCreatorPortPoePowerLimit : CfgDependencyCreator
	{
		public CfgDependencyCreatorPortPoePowerLimit() : base()
		{
		}
		public override void Add(IEnumerable<IDependencyConfig> inputProperties)
		{
			//이땐, List<BaseConfig>의 sub이 IPoePowerPortBaseConfig인 port만 가지고 한다.//
			IEnumerable<IPoePowerPortBaseConfig> portConfigs = inputProperties.OfType<IPoePowerPortBaseConfig>();
			if (portConfigs.Count() > 0)
			{
				//새항목....
				List<KeyValuePair<IDependencyConfig, System.Reflection.PropertyInfo>> dependencyItems = new List<KeyValuePair<IDependencyConfig, System.Reflection.PropertyInfo>>();
				foreach (IPoePowerPortBaseConfig c in portConfigs)
				{
					dependencyItems.Add(new KeyValuePair<IDependencyConfig, System.Reflection.PropertyInfo>(c, c.GetType().GetProperty("PoePowerLimit")));
				}
				foreach (IPoePowerPortBaseConfig c in portConfigs)
				{
					c.DependencyItems = dependencyItems;
				}
			}
		}
	}
}
