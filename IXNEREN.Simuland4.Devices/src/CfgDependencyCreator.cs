/*
 * Base for helpers that link configs through IDependencyConfig; subclasses implement Add and may
 * collect property pairs in dependencyItems.
 */
using System.Collections.Generic;
using System.Reflection;

namespace IXNEREN.Simuland4.Devices
{
	public abstract class CfgDependencyCreator
	{
		protected List<KeyValuePair<IDependencyConfig, PropertyInfo>> dependencyItems = new List<KeyValuePair<IDependencyConfig, PropertyInfo>>();

		protected CfgDependencyCreator()
		{
		}
		public abstract void Add(IEnumerable<IDependencyConfig> inputProperties);
	}
}
