/*
 * Wraps the given config list without copying it and filters it again on every access, so later
 * changes to that list show through.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
  public class InputPinList
  {
    private List<BaseConfig> Configs;
    public InputPinList(List<BaseConfig> cfg) { Configs = cfg; }
    public InputPinBaseConfig this[int idx]
    {
      // Matches on Index, not on list position; Single throws when no pin or several pins share
      // that index.
      get { return Configs.Where(c => c is InputPinBaseConfig && (c as InputPinBaseConfig).Index == idx).Single() as InputPinBaseConfig; }
    }
    public int Count
    {
      get { return Configs.Where(c => c is InputPinBaseConfig).Count(); }
    }
  }
}
