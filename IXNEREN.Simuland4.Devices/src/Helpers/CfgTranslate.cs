using System;
using System.Linq;
using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Display names of configs and their properties. A config takes the text of the nearest
    /// type in its class chain that has one (e.g. PortVlan6097Config shows PortVlanBaseConfig's),
    /// a property also that of an interface (IBasicBaseConfig_Hostname); without any, the key
    /// of the config's own type is shown, as Translate does for untranslated keys.
    /// </summary>
    public static class CfgTranslate
    {
        public static string Config(this IKey config)
        {
            foreach (Type t in TypeHierarchy.GetInheritanceChain(config.GetType()))
            {
                string s = Translate.TryGetConfigString(t.Name);
                if (s != null)
                    return s;
            }
            return config.GetType().Name;
        }

        /// <summary>
        /// The caption of a table of configs of one kind: the "_Group" text of the first config's
        /// type, else its single name.
        /// </summary>
        public static string ConfigGroup(this IKey[] configs)
        {
            foreach (Type t in TypeHierarchy.GetInheritanceChain(configs[0].GetType()))
            {
                string s = Translate.TryGetConfigString(t.Name + "_Group");
                if (s != null)
                    return s;
            }
            return Config(configs[0]);
        }

        public static string ConfigProperty(this IKey config, string propertyName)
        {
            foreach (Type t in TypeHierarchy.GetInheritanceChain(config.GetType()).Concat(config.GetType().GetInterfaces()))
            {
                string s = Translate.GetConfigPropertyString(t.Name, propertyName);
                if (s != t.Name + "_" + propertyName)
                    return s;
            }
            return config.GetType().Name + "_" + propertyName;
        }
    }
}
