/*
 * Holds the VLAN membership of a set of ports as editable VM_VLANPort objects and converts them to
 * and from a MultiEnums value. Assigning Val rebuilds the ports and decides from the first entry's
 * type whether the Vlan107Membership or Vlan6097Membership scheme applies. Reading Val builds a
 * fresh MultiEnums in input order. Assigning ValDef copies each default into the StateDef of the
 * port with the same name. Both setters then run ArePortsChanged, while edits on a single port are
 * tracked through Port_PropertyChanged. Set Val before ValDef, since UpdatePortsStateDef does
 * nothing while no Val is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class VM_VLANList : VM_BaseVal
    {
        bool _isVlan107;
        public bool IsVlan107 { get { return _isVlan107; } }

        #region Constructors

        public VM_VLANList(){ }

        /// <summary>
        /// Detaches Port_PropertyChanged from the ports still held in Ports when the list is
        /// collected.
        /// </summary>
        ~VM_VLANList()
        {
            if (_ports.Any())
            {
                foreach (VM_VLANPort port in _ports)
                {
                    port.PropertyChanged -= new PropertyChangedEventHandler(Port_PropertyChanged);
                }
            }
        }

        #endregion

        #region Properties

        ObservableCollection<VM_VLANPort> _ports = new ObservableCollection<VM_VLANPort>();
        public ObservableCollection<VM_VLANPort> Ports
        {
            get
            {
                return _ports;
            }
            set
            {
                _ports = value;
                DoPropertyChanged("Ports");
            }
        }

        /// <summary>
        /// Keeps the ports in the order of the incoming MultiEnums, so the Val getter returns
        /// entries in that order while Ports shows the CPU port last.
        /// </summary>
        VM_VLANPort[] _unsortedPorts = new VM_VLANPort[] {};
        public VM_VLANPort[] SelectedPorts
        {
            get
            {
                return _selectedPorts;
            }
            set
            {
                _selectedPorts = value;
            }
        }
        VM_VLANPort[] _selectedPorts;

        MultiEnums _val;
        public object Val
        {
            get
            {
                var enums = new MultiEnums();
                // Builds a new object on each read from the ports' current flags, so edits made
                // through the ports are visible without writing Val back.
                foreach (var port in _unsortedPorts)
                {
                    var multiEnum = new MultiEnum { Name = port.Name };
                    if (port.IsVlan107)
                    {
                        // For a Vlan107 port with none of the three flags set, Value is left
                        // unassigned. A Vlan6097 port with no flag set falls back to NotMember.
                        if (port.IsTagged)
                            multiEnum.Value = Vlan107Membership.Tag;
                        else if (port.IsUntagged)
                            multiEnum.Value = Vlan107Membership.Untag;
                        else if(port.IsNotAMember)
                            multiEnum.Value = Vlan107Membership.NotMember;
                    }
                    else
                    {
                        if (port.IsTagged)
                            multiEnum.Value = Vlan6097Membership.Tag;
                        else if (port.IsUntagged)
                            multiEnum.Value = Vlan6097Membership.Untag;
                        else if (port.IsUnmodified)
                            multiEnum.Value = Vlan6097Membership.Unmodified;
                        else
                            multiEnum.Value = Vlan6097Membership.NotMember;
                    }
                    enums.Enums.Add(multiEnum);
                }                
                return enums;
            }
            set
            {
                // Null, non-MultiEnums, empty, and the same reference already held are all
                // ignored. The comparison is by reference because value is typed object.
                if (value == null ||
                    value == _val ||
                    (!(value is MultiEnums)) ||
                    (value as MultiEnums).Count == 0)
                    return;
                // Only the first entry is inspected. The flag is only ever set to true here.
                if (((MultiEnums)value)[0].Value is Vlan107Membership)
                    _isVlan107 = true;
                // Both port collections are emptied before rebuilding; if PopulatePorts fails they
                // stay empty.
                _unsortedPorts = new VM_VLANPort[] { };
                _ports.Clear();
                _val = (MultiEnums)value;
                PopulatePorts();
                ArePortsChanged();
            }
        }

        MultiEnums _valDef;
        public object ValDef
        {
            get
            {
                return _valDef;
            }
            set
            {
                if (value == null ||
                    value == _valDef ||
                    (!(value is MultiEnums)) ||
                    (value as MultiEnums).Count == 0)
                    return;
                _valDef = (MultiEnums)value;
                // Defaults must reach the ports' StateDef before ArePortsChanged compares states.
                UpdatePortsStateDef();
                ArePortsChanged();
            }
        }

        #endregion

        #region Methods

        void PopulatePorts()
        {
            var vms = new List<VM_VLANPort>();
            try
            {
                // Any exception while building returns early, before _unsortedPorts and Ports are
                // assigned.
                for (int i = 0; i < _val.Count; i++)
                {
                    // State is initialised before StateDef, so the port's scheme flag is already
                    // set when StateDef is read.
                    var vm = new VM_VLANPort
                    {
                        Name = _val[i].Name,
                        State = _val[i].Value,
                        StateDef = _val[i].Value
                    };
                    vm.PropertyChanged += new PropertyChangedEventHandler(Port_PropertyChanged);
                    vms.Add(vm);
                }
            }
            catch (Exception)
            {
                return;
            }            
            _unsortedPorts = vms.ToArray();
            // OrderBy sorts false before true and is stable. For example, names "1", "CPU", "2"
            // show as "1", "2", "CPU".
            vms.OrderBy(port => String.Equals(port.Name, "CPU", StringComparison.InvariantCultureIgnoreCase) 
                                  || String.Equals(port.Name, "CPU port", StringComparison.InvariantCultureIgnoreCase))
                .ForEach(vm => Ports.Add(vm));
        }

        void Port_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Filters to the four membership flags. Each flag setter raises its own name last,
            // after the port's State has been updated.
            if (!e.PropertyName.Equals("IsUnmodified") && !e.PropertyName.Equals("IsUntagged") && !e.PropertyName.Equals("IsTagged") && !e.PropertyName.Equals("IsNotAMember"))
                return;

            var port = (VM_VLANPort)sender;
            // When a port returns to its default, the list stays changed only while some other
            // port still differs.
            if (port.State.Equals(port.StateDef))
            {
                this.IsChanged = false;
                port.IsChanged = false;
                if (_ports.Any(_port => _port.IsChanged))
                {
                    this.IsChanged = true;
                }
            }
            else
            {
                this.IsChanged = true;
                port.IsChanged = true;
            }
        }

        private void ArePortsChanged()
        {
            if (_val == null)
            {
                // Changed exactly when a default exists but no value does.
                IsChanged = !(ValDef == null);
                return;
            }

            if (_valDef == null)
            {
                // Val's getter never returns null, so this sets IsChanged to true.
                IsChanged = !(Val == null);
                return;
            }

            // Compares a freshly built MultiEnums with the defaults, using MultiEnums.Equals.
            if (!((MultiEnums)Val).Equals(_valDef))
            {
                var ports = new List<VM_VLANPort>();
                for (int i = 0; i < _valDef.Count; i++)
                {
                    var vm = new VM_VLANPort
                    {
                        Name = _valDef[i].Name,
                        State = _valDef[i].Value,
                        StateDef = _valDef[i].Value
                    };
                    ports.Add(vm);
                }
                
                // Ports are matched to defaults by name. Ports that match their default are not
                // reset here, and ports with no default of that name are left untouched.
                foreach (var port in _ports)
                {
                    foreach (var def in ports)
                    {
                        if (port.Name != def.Name)
                            continue;

                        if (!port.State.Equals(def.State))
                            port.IsChanged = true;
                        break;
                    }
                }

                IsChanged = true;
                DoPropertyChanged("IsChanged");
            }
            else
            {
                // When everything equals the defaults, every port flag is cleared together with
                // the list flag.
                foreach (var port in _ports)
                {
                    port.IsChanged = false;
                }

                IsChanged = false;
                DoPropertyChanged("IsChanged");
            }
        }

        private void UpdatePortsStateDef()
        {
            // No ports exist before Val is set, so there is nothing to update.
            if (_val == null)
                return;

            var ports = new List<VM_VLANPort>();
            for (int i = 0; i < _valDef.Count; i++)
            {
                var vm = new VM_VLANPort
                {
                    Name = _valDef[i].Name,
                    State = _valDef[i].Value,
                    StateDef = _valDef[i].Value
                };
                ports.Add(vm);
            }

            foreach (var port in _ports)
            {
                // There is no break after a match, so if a name appears twice in the defaults the
                // last one wins. Only StateDef changes; State is kept.
                foreach (var def in ports)
                {
                    if (port.Name != def.Name)
                        continue;

                    if (!port.StateDef.Equals(def.StateDef))
                        port.StateDef = def.StateDef;
                }
            }
        }

        #endregion
    }
}
