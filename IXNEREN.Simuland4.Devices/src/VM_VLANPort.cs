/*
 * Models one port's VLAN membership as four mutually exclusive flags, Tagged, Untagged, Unmodified
 * and NotMember, backed by an Enum State that is either a Vlan107Membership or a
 * Vlan6097Membership. Setting a flag to true clears the others through their own setters, then
 * stores the matching state and raises its own notification last. The State setter instead sets
 * the matching backing flag directly and raises nothing. StateDef holds the default that
 * VM_VLANList compares State against.
 */
using System;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class VM_VLANPort : VM_BaseVal
    {
        #region Constructors

        public VM_VLANPort(){ }

        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        string _name = string.Empty;

        bool _isVlan107;
        /// <summary>
        /// Set only by the State setter when it receives a Vlan107Membership, and it selects how
        /// State and StateDef are cast.
        /// </summary>
        public bool IsVlan107 { get { return _isVlan107; } }

        bool _isTagged;
        public bool IsTagged
        {
            get
            {
                return _isTagged;
            }
            set
            {
                if (value == _isTagged)
                    return;

                // Clearing another flag raises that flag's notification while _state still holds
                // the old value. For example, Untagged to Tagged raises "IsUntagged" first and
                // then "IsTagged" with State already Tag.
                if (value)
                {
                    _isTagged = true;
                    IsUntagged = false;
                    IsUnmodified = false;
                    IsNotAMember = false;
                    if (_isVlan107)
                        _state = Vlan107Membership.Tag;
                    else
                        _state = Vlan6097Membership.Tag;
                }
                else
                    _isTagged = false;

                DoPropertyChanged("IsTagged");
            }
        }

        bool _isUntagged;
        public bool IsUntagged
        {
            get
            {
                return _isUntagged;
            }
            set
            {
                if (value == _isUntagged)
                    return;

                if (value)
                {
                    IsTagged = false;
                    _isUntagged = true;
                    IsUnmodified = false;
                    IsNotAMember = false;
                    if (_isVlan107)
                        _state = Vlan107Membership.Untag;
                    else
                        _state = Vlan6097Membership.Untag;
                }
                else
                    _isUntagged = false;

                DoPropertyChanged("IsUntagged");
            }
        }

        bool _isUnmodified;
        public bool IsUnmodified
        {
            get
            {
                return _isUnmodified;
            }
            set
            {
                if (value == _isUnmodified)
                    return;

                if (value)
                {
                    IsTagged = false;
                    IsUntagged = false;
                    _isUnmodified = true;
                    IsNotAMember = false;
                    // Always uses the Vlan6097 scheme, since Vlan107Membership has no Unmodified
                    // value in this code.
                    _state = Vlan6097Membership.Unmodified;
                }
                else
                    _isUnmodified = false;

                DoPropertyChanged("IsUnmodified");
            }
        }

        bool _isNotAMember;
        public bool IsNotAMember
        {
            get
            {
                return _isNotAMember;
            }
            set
            {
                if (value == _isNotAMember)
                    return;

                if (value)
                {
                    IsTagged = false;
                    IsUntagged = false;
                    IsUnmodified = false;
                    _isNotAMember = true;
                    if (_isVlan107)
                        _state = Vlan107Membership.NotMember;
                    else
                        _state = Vlan6097Membership.NotMember;
                }
                else
                    _isNotAMember = false;

                DoPropertyChanged("IsNotAMember");
            }
        }

        Enum _state;
        public Enum State
        {
            get
            {
                // Both getters cast by the scheme flag, so State should be assigned before
                // StateDef is read.
                if (_isVlan107)
                    return (Vlan107Membership)_state;

                return (Vlan6097Membership)_state;
            }
            set 
            {
                if (value == null)
                    return;
                // The comparison is between boxed references, so an equal value in a different box
                // is still applied.
                if (value == _state)
                    return;
                // Only the matching flag is set and none is cleared, so this expects a port whose
                // flags are all false, like the fresh ports built by VM_VLANList.
                if(value is Vlan107Membership)
                {
                    _isVlan107 = true;
                    switch((Vlan107Membership)value)
                    {
                        case Vlan107Membership.Tag:
                            _isTagged = true;
                            break;
                        case Vlan107Membership.Untag:
                            _isUntagged = true;
                            break;
                        case Vlan107Membership.NotMember:
                            _isNotAMember = true;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch ((Vlan6097Membership)value)
                    {
                        case Vlan6097Membership.Tag:
                            _isTagged = true;
                            break;
                        case Vlan6097Membership.Untag:
                            _isUntagged = true;
                            break;
                        case Vlan6097Membership.Unmodified:
                            _isUnmodified = true;
                            break;
                        case Vlan6097Membership.NotMember:
                            _isNotAMember = true;
                            break;
                        default:
                            break;
                    }
                }
                
                // Stored even when no case matched and no flag was set.
                _state = value;
            }
        }

        Enum _stateDef;
        public Enum StateDef
        {
            get
            {
                if (_isVlan107)
                    return (Vlan107Membership)_stateDef;

                return (Vlan6097Membership)_stateDef;
            }
            set
            {
                if (value == null)
                    return;
                // Stored without touching any flag or raising a notification; the port's IsChanged
                // is recomputed by VM_VLANList.
                if (value == _stateDef)
                    return;
                _stateDef = value;
            }
        }
        #endregion
    }
}
