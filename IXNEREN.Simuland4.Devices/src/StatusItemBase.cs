/*
 * Provides the common base for status items. ItemLabel turns a key into display text by searching
 * a bound WPF collection. StatusItemBase gives each item the shared OID prefix and a lazily
 * created Label. The port classes fix their OIDs in the constructor by appending a column number
 * and the port index to a table entry prefix, so one instance addresses one port's values.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Data;
using IXNEREN.Devices;
using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public class ItemLabel : DependencyObject
    {
        /// <summary>
        /// Filled through SetLabelsSourceCollection; until a binding supplies a collection,
        /// GetUserLabel finds nothing and falls back to Key.
        /// </summary>
        static protected readonly DependencyProperty LabelsCollectionProperty = DependencyProperty.Register("LabelsCollection", typeof(ICollection), typeof(StatusItemBase));

        public ItemLabel()
        {
            Key = "";
        }

        /// <summary>
        /// Set binding for LabelsCollection property to certain source.
        /// </summary>
        /// <param name="source">Source of the binding.</param>
        /// <param name="path">Path to ICollection in the source.</param>
        /// <returns>Information about binding BindingExpressionBase.</returns>
        public BindingExpressionBase SetLabelsSourceCollection(object source, string path)
        {
            // The path is resolved against the given source object rather than a DataContext.
            var binding = new Binding(path);

            binding.Source = source;

            return BindingOperations.SetBinding(this, LabelsCollectionProperty, binding);
        }

        protected ICollection LabelsCollection
        {
            get { return (ICollection)GetValue(LabelsCollectionProperty); }
            set { SetValue(LabelsCollectionProperty, value); }
        }

        public string Key { get; set; }

        /// <summary>
        /// Recomputed on every read, and each read blocks on the object's dispatcher.
        /// </summary>
        public string Value => GetUserLabel(); 

        protected string GetUserLabel()
        {
            string text = null;
            // GetValue on a DependencyObject must run on its owning thread, so the lookup runs
            // there synchronously through Invoke.
            Dispatcher.Invoke(() =>
            {
                if (LabelsCollection != null)
                    foreach (dynamic label in LabelsCollection)
                    {
                        string labelKey = label.Key;
                        if (labelKey != null && labelKey.Equals(Key))
                        {
                            text = label.Text;
                        }
                    }
            });
            // With no match, or a match whose Text is null, the key itself is returned, e.g. Key
            // "DI1" with no entry yields "DI1".
            return text ?? Key;
        }
    }

    public abstract class StatusItemBase
    {
        /// <summary>
        /// Subclasses append their table, column and index numbers to this prefix.
        /// </summary>
        protected static readonly string _oidBase = "1.3.6.1.4.1.38616";
        private ItemLabel _label;
        /// <summary>
        /// Created on first read and never replaced, so a binding set through
        /// Label.SetLabelsSourceCollection stays with the item.
        /// </summary>
        public ItemLabel Label
        {
            get
            {
                if (_label == null)
                    _label = new ItemLabel();
                return _label;
            }
        }
    }
    //-----------------------------------------------------------------------------

    public abstract class PortStatusItem : StatusItemBase
    {
        /// <summary> Creates a new instance in every property of the class.</summary>
        protected void InitRWItems()
        {
            // Assigns a fresh instance of its declared type to every public writable property whose
            // type has a public parameterless constructor, including non-RWItem ones. Any existing
            // values of those properties are replaced.
            foreach (var pi in GetType().GetProperties())
            {
                var type = pi.PropertyType;
                // Value types are always created, since Activator needs no declared constructor
                // for them. A string property has no parameterless constructor, so PortIfName
                // keeps its value.
                if (!pi.CanWrite || (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null))
                    continue;
                pi.SetValue(this, Activator.CreateInstance(type), null);
            }
        }

        /// <summary>
        /// PortIfName shows the name of port in Device HW HTTP GUI.
        /// </summary>
        public string PortIfName { get; set; }
        /// <summary>
        /// Set by each concrete constructor. Depending on the subclass, it reads a per-port column,
        /// a fixed scalar OID, or nothing.
        /// </summary>
        public RWItem<bool> Link { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class PortNonPoeStatusItemSwitch : PortStatusItem
    {
        static readonly string _oidBase_switchPortCtrlEntry = $"{_oidBase}.1.5.2.1";
        static readonly string _oidBase_switchPortStatisticsEntry = $"{_oidBase}.1.5.3.1";

        /// <summary>
        /// With portIdx 3, this gives Link at prefix.1.5.2.1.12.3, IngressTotal at
        /// prefix.1.5.3.1.2.3 and EgressTotal at prefix.1.5.3.1.4.3. PortIfName stays null here;
        /// the public overload sets it.
        /// </summary>
        protected PortNonPoeStatusItemSwitch(int portIdx)
        {
            Link = new RWItem<bool>() { Oid = new Oid($"{_oidBase_switchPortCtrlEntry}.{12}.{portIdx}") };

            EgressTotal = new RWItem<decimal>() { Oid = new Oid($"{_oidBase_switchPortStatisticsEntry}.{4}.{portIdx}") };
            IngressTotal = new RWItem<decimal>() { Oid = new Oid($"{_oidBase_switchPortStatisticsEntry}.{2}.{portIdx}") };

            // RstpPortStatusItem receives the same portIdx, so its values refer to this port.
            RSTP = new RstpPortStatusItem(portIdx);
        }

        public PortNonPoeStatusItemSwitch(int portIdx, string portIfName) : this(portIdx)
        {
            PortIfName = portIfName;
        }

        public RWItem<decimal> EgressTotal { get; set; }


        public RWItem<decimal> IngressTotal { get; set; }

        public RstpPortStatusItem RSTP { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class PortPoeStatusItemSwitch : PortNonPoeStatusItemSwitch
    {
        static readonly string _oidBase_poePortEntry = $"{_oidBase}.1.6.2.1";

        /// <summary>
        /// The base constructor runs first, so a PoE port has the link, traffic and RSTP OIDs plus
        /// Poe at prefix.1.6.2.1.4.portIdx.
        /// </summary>
        public PortPoeStatusItemSwitch(int portIdx) : base(portIdx)
        {
            Poe = new RWItem<PoeStatusState>() { Oid = new Oid($"{_oidBase_poePortEntry}.{4}.{portIdx}") };
        }

        public PortPoeStatusItemSwitch(int portIdx, string portIfName) : this(portIdx)
        {
            PortIfName = portIfName;
        }

        /// <summary>
        /// Represents current status of PoE port
        /// </summary>
        public RWItem<PoeStatusState> Poe { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class PortPoeWithoutEthernetStatusItemSwitch : PortStatusItem
    {
        static readonly string _oidBase_poePortEntry = $"{_oidBase}.1.6.2.1";

        public PortPoeWithoutEthernetStatusItemSwitch(int portIdx)
        {
            // Link gets an RWItem with no Oid, so only Poe addresses a device value for this kind
            // of port.
            Link = new RWItem<bool>();
            Poe = new RWItem<PoeStatusState>() { Oid = new Oid($"{_oidBase_poePortEntry}.{4}.{portIdx}") };
        }

        public PortPoeWithoutEthernetStatusItemSwitch(int portIdx, string portIfName) : this(portIdx)
        {
            PortIfName = portIfName;
        }

        /// <summary>
        /// Represents current status of PoE port
        /// </summary>
        public RWItem<PoeStatusState> Poe { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class PortStatusItemEdge : PortStatusItem
    {
        protected PortStatusItemEdge(int portIdx)
        {
            // Link uses one scalar OID ending in .0 rather than a per-port column, and its
            // converter turns any SNMP value received into true.
            Link = new RWItem<bool>(new BasicProductToBoolConverter())
            {
                Oid = new Oid($"{_oidBase}.1.1.1.0")
            };
        }

        public PortStatusItemEdge(int portIdx, string portIfName) : this(portIdx)
        {
            PortIfName = portIfName;
        }

        /// <summary>
        /// Reports presence rather than content: any AsnType value converts to true, and anything
        /// else, including null, converts to false.
        /// </summary>
        private class BasicProductToBoolConverter : AsnToBoolConverter
        {
            #region IValueConverter Members

            public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (targetType != typeof(bool))
                {
                    throw new System.ArgumentException($"Target type {targetType} is not valid type for conversion. Must be BOOL.");
                }

                if (value is SnmpSharpNet.AsnType)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Conversion is one-way; converting back throws NotImplementedException.
            /// </summary>
            public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }

            #endregion
        }
    }
}
