/*
 * Wraps the given config list without copying it and filters it again on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
  public class OutputPinList
  {
    private List<BaseConfig> Configs;
    public OutputPinList(List<BaseConfig> cfg) { Configs = cfg; }
    public OutputPinBaseConfig this[int idx]
    {
      // Matches on Index, not on list position; Single throws when no output pin or several output
      // pins share that index.
      get { return Configs.Where(c => c is OutputPinBaseConfig && (c as OutputPinBaseConfig).Index == idx).Single() as OutputPinBaseConfig; }
    }
    public int Count
    {
      get { return Configs.Where(c => c is OutputPinBaseConfig).Count(); }
    }
  }
}
