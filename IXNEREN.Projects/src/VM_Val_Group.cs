/*
 * Forms a tree of groups and value items: access rules are pushed down to every descendant, and
 * change and null flags are gathered up into the groups. Each group watches the children added to
 * its Groups and Items. When a child's IsChanged changes, the parent recomputes its own flag, and
 * that notification reaches the grandparent in turn. CalcAccess reaches all descendants through
 * GetChildrens, while the static FixAllIsChanged and FixAllIsNull refresh the flags by walking
 * down from a given group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Serialization;
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    public class VM_Val_Group : PermissionsObject, I_Changed
    {
        public ObservableCollection<VM_Val_Item> _orderedItems = new ObservableCollection<VM_Val_Item>();

        public ObservableCollection<VM_Val_Group> _orderedGroups = new ObservableCollection<VM_Val_Group>();

        private ObservableCollection<VM_Val_Group> _Groups = new ObservableCollection<VM_Val_Group>();
        public ObservableCollection<VM_Val_Group> Groups => _Groups;

        private ObservableCollection<VM_Val_Item> _Items = new ObservableCollection<VM_Val_Item>();
        public ObservableCollection<VM_Val_Item> Items => _Items;

        [XmlIgnore]
        public ObservableCollection<VM_Val_Item> OrderedItems => _orderedItems;

        [XmlIgnore]
        public ObservableCollection<VM_Val_Group> OrderedGroups => _orderedGroups;

        private string _GroupText;
        /// <summary>
        /// With ShowKeys the key is returned instead of the text. The setter still stores the text
        /// and copies it into the user label when that label is editable and holds a different
        /// text.
        /// </summary>
        public string GroupText
        {
            get
            {
                if (ShowKeys)
                {
                    return Key;
                }

                return _GroupText;
            }
            set
            {
                _GroupText = value;
                DoPropertyChanged("GroupText");

                if ((GroupTextIsEditable) && (!GroupUserLabel.Text.Equals(value)))
                {
                    GroupUserLabel.Text = value;
                }
            }
        }

        /// <summary>
        /// Editable only when a user label is attached and keys are not being shown.
        /// </summary>
        public bool GroupTextIsEditable
        {
            get
            {
                if ((GroupUserLabel != null) && (!ShowKeys))
                {
                    return true;
                }

                return false;
            }
        }

        private C_Label _groupUserLabel;
        public C_Label GroupUserLabel
        {
            get
            {
                return _groupUserLabel;
            }
            set
            {
                _groupUserLabel = value;
                DoPropertyChanged("GroupUserLabel");
                // GroupTextIsEditable depends on the label, so bindings to it are told too.
                DoPropertyChanged("GroupTextIsEditable");
            }
        }

        private object _Tag;
        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
                DoPropertyChanged("Tag");
            }
        }

        private bool _IsChanged;
        public bool IsChanged
        {
            get
            {
                return _IsChanged;
            }
            set
            {
                _IsChanged = value;
                DoPropertyChanged("IsChanged");
            }

        }

        private bool _IsNull;
        public bool IsNull
        {
            get
            {
                return _IsNull;
            }
            set
            {
                this._IsNull = value;
                DoPropertyChanged("IsNull");
            }
        }


        public VM_Val_Group()
        {
            Groups.CollectionChanged += CollectionChanged;
            Items.CollectionChanged += CollectionChanged;
        }


        /// <summary>
        /// Attaches MyPropChanged to added children and detaches it from removed ones, so only
        /// current children report IsChanged upward.
        /// </summary>
        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems.OfType<INotifyPropertyChanged>())
                {
                    item.PropertyChanged -= MyPropChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems.OfType<INotifyPropertyChanged>())
                {
                    item.PropertyChanged += MyPropChanged;
                }
            }
        }

        /// <summary>
        /// Only IsChanged matters here. Other property changes of a child are ignored.
        /// </summary>
        private void MyPropChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, nameof(IsChanged)))
                FixIsChanged();
        }

        /// <summary>
        /// Depth first: each subgroup is yielded before its own descendants, and a group's items
        /// come after all of its subgroup branches. Items whose view model is a VM_TableConfig are
        /// left out, so access overrides never reach them.
        /// </summary>
        private IEnumerable<PermissionsObject> GetChildrens(VM_Val_Group reference)
        {
            foreach (var gg in reference.Groups)
            {
                yield return gg;
                foreach (var gc in GetChildrens(gg))
                    yield return gc;
            }

            foreach (var ii in reference.Items)
            {
                if (!(ii.ItemVm is VM_TableConfig))
                    yield return ii;
            }
        }

        /// <summary>
        /// With DenyAll set, the group's own grants spread downward. A collapsed group becomes
        /// visible when any descendant is visible, and a visible, editable or readable group makes
        /// every descendant the same. Otherwise only restrictions spread, collapsing or locking
        /// every descendant. For example, a DenyAll group that is collapsed but holds one visible
        /// item ends up visible.
        /// </summary>
        protected override void CalcAccess()
        {
            base.CalcAccess();

            if (Permissions.DenyAll)
            {
                if (this._Visibility == Visibility.Collapsed)
                {
                    if (this.GetChildrens(this).Any(x => x.Visibility == Visibility.Visible))
                        OverrideVisibility = Visibility.Visible;

                }
                else
                {
                    if (_Visibility == Visibility.Visible)
                    {
                        // All is used only to visit each element. The lambda always returns true,
                        // so the walk never stops early.
                        GetChildrens(this).All(x =>
                        {
                            x.OverrideVisibility = Visibility.Visible;
                            return true;
                        });
                    }
                }

                if (_IsEditable)
                {
                    GetChildrens(this).All(x =>
                    {
                        x.OverrideIsEditable = true;
                        return true;
                    });
                }
                if (_IsReadable)
                {
                    GetChildrens(this).All(x =>
                    {
                        x.OverrideIsReadable = true;
                        return true;
                    });
                }
            }
            else
            {
                if (this._Visibility == Visibility.Collapsed)
                {
                    GetChildrens(this).All(x =>
                    {
                        x.OverrideVisibility = Visibility.Collapsed;
                        return true;
                    });
                }



                if (this._IsEditable == false)
                {
                    GetChildrens(this).All(x =>
                    {
                        x.OverrideIsEditable = false;
                        return true;
                    });
                }
                if (this._IsReadable == false)
                {
                    GetChildrens(this).All(x =>
                    {
                        x.OverrideIsReadable = false;
                        return true;
                    });
                }


            }
        }

        /// <summary>
        /// Becomes true at the first changed direct subgroup or item, checking groups before items.
        /// With no children, or none changed, it becomes false.
        /// </summary>
        public void FixIsChanged()
        {
            foreach (var sub in Groups)
            {
                if (sub.IsChanged)
                {
                    IsChanged = true;
                    return;
                }
            }

            foreach (var ii in Items)
            {
                if (ii.IsChanged)
                {
                    IsChanged = true;
                    return;
                }
            }

            IsChanged = false;
        }

        /// <summary>
        /// Copies each item's view model IsChanged onto the item, deepest groups first. Writing
        /// only on a difference avoids needless notifications, and each real change bubbles up
        /// through MyPropChanged.
        /// </summary>
        public static void FixAllIsChanged(VM_Val_Group gn)
        {
            foreach (var grp in gn.Groups)
            {
                FixAllIsChanged(grp);
            }

            foreach (var itm in gn.Items)
            {
                if (itm.IsChanged != itm.ItemVm.IsChanged)
                {
                    itm.IsChanged = itm.ItemVm.IsChanged;
                }
            }
        }

        /// <summary>
        /// Resets the flag, then sets it if any subgroup (after its own refresh) is null or any
        /// direct item's view model is null. For example, a group whose own item is not null but
        /// whose subgroup holds a null item ends up null.
        /// </summary>
        public static void FixAllIsNull(VM_Val_Group gn)
        {
            gn.IsNull = false;

            foreach (var grp in gn.Groups)
            {
                FixAllIsNull(grp);
                if (grp.IsNull)
                {
                    gn.IsNull = true;
                }
            }

            if (gn.Items.Any((x) => x.ItemVm.IsNull))
            {
                gn.IsNull = true;
            }
        }

        public override string ToString()
        {
            // Formats as "[x]" plus the text when changed and "[ ]" plus the text otherwise.
            return string.Format("[{1}]{0}", GroupText, IsChanged ? "x" : " ");
        }

    }
}
