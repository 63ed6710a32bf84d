/*
 * Makes the MaxAge and ForwardDelay properties of the single TopologyRstpBasicConfig among the
 * inputs into that config's dependency items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgDependencyCreatorTopology : CfgDependencyCreator
	{
		public CfgDependencyCreatorTopology() : base()
		{
		}

		public override void Add(IEnumerable<IDependencyConfig> inputProperties)
		{
			IEnumerable<TopologyRstpBasicConfig> rc = inputProperties.OfType<TopologyRstpBasicConfig>();
			// If there is more than one such config, Add throws NotImplementedException with the
			// current file and line from a stack trace. If there are none, nothing happens.
			if (rc.Count() > 1)
			{
				throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());

			}
			if (rc.Count() == 1)
			{
				// This appends to the inherited field, so repeated calls on one creator add more
				// pairs to the list already handed out.
				this.dependencyItems.Add(new KeyValuePair<IDependencyConfig, System.Reflection.PropertyInfo>(rc.First(), typeof(TopologyRstpBasicConfig).GetProperty("MaxAge")));
				this.dependencyItems.Add(new KeyValuePair<IDependencyConfig, System.Reflection.PropertyInfo>(rc.First(), typeof(TopologyRstpBasicConfig).GetProperty("ForwardDelay")));
				((IDependencyConfig)rc.First()).DependencyItems = this.dependencyItems;
			}
		}
	}
}
