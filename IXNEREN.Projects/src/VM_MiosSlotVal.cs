/*
 * Keeps two ways of choosing a MIOS slot in step: the selected row, which is the value itself, and
 * three integer view models for id, register and bit. A change on either side is converted to the
 * other. The blockVm flag is held during each conversion so that the change it causes is not
 * converted back. The integer view models are watched only once all three are assigned, and
 * picking a device narrows the offered rows and selects its first row.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    public class VM_MiosSlotVal : VM_BaseVal
    {
        /// <summary>
        /// Every converting handler checks this flag first, which stops the two conversions from
        /// triggering each other without end.
        /// </summary>
        private bool blockVm;

        /// <summary>
        /// Remembers the subscribed row so that its handler can be removed when another row is
        /// selected.
        /// </summary>
        private Cfg_MiosSlotRow LastRow;

        public VM_MiosSlotVal()
        {
            PropertyChanged += my_PropertyChanged;
        }

        private void my_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // User Eingaben

            if (e.PropertyName.Equals("Val"))
            {
                // SelectedRow is Val cast to a row, so bindings to SelectedRow are notified as
                // well.
                DoPropertyChanged("SelectedRow");

                if (LastRow != null)
                {
                    // Only the current row is watched. Without unsubscribing, edits to a
                    // previously selected row would still overwrite the integers.
                    LastRow.PropertyChanged -= r_PropertyChanged;
                    LastRow = null;
                }

                LastRow = SelectedRow;

                if (LastRow != null)
                {
                    LastRow.PropertyChanged += r_PropertyChanged;
                }

                // When the change came from ConvertIntToCombo, blockVm is already set and the
                // integers are not written back.
                if (!blockVm)
                {
                    blockVm = true;
                    ConvertComboToInt();
                    blockVm = false;
                }

                return;
            }

            // Assigning any of the three view models goes through CheckVm, which does nothing
            // until all three exist.
            if (e.PropertyName.Equals("VmId"))
            {
                CheckVm();
                return;
            }

            if (e.PropertyName.Equals("VmReg"))
            {
                CheckVm();
                return;
            }

            if (e.PropertyName.Equals("VmBit"))
            {
                CheckVm();
                return;
            }

            if (e.PropertyName.Equals("SelectedMios"))
            {
                DoPropertyChanged("MiosRows");

                if (!blockVm)
                {
                    blockVm = true;

                    var mios = SelectedMios;

                    if (mios != null)
                    {
                        // Picks the device's first row, or null if it has none. Setting it raises
                        // the Val handler while blockVm is held, so the integers change only
                        // through the explicit call below.
                        SelectedRow = Rows.Where(w => w.DevId.Equals(mios.SerialId)).FirstOrDefault();

                        ConvertComboToInt();
                    }

                    blockVm = false;
                }
            }
        }

        /// <summary>
        /// Removing before adding keeps each handler attached only once, even though CheckVm runs
        /// on every assignment. The direct call at the end syncs the selection to the current
        /// integers at once.
        /// </summary>
        private void CheckVm()
        {
            if (VmId == null)
            {
                return;
            }

            if (VmReg == null)
            {
                return;
            }

            if (VmBit == null)
            {
                return;
            }

            VmId.PropertyChanged -= Vm_PropertyChanged;
            VmReg.PropertyChanged -= Vm_PropertyChanged;
            VmBit.PropertyChanged -= Vm_PropertyChanged;

            VmId.PropertyChanged += Vm_PropertyChanged;
            VmReg.PropertyChanged += Vm_PropertyChanged;
            VmBit.PropertyChanged += Vm_PropertyChanged;

            Vm_PropertyChanged(null, null);
        }

        /// <summary>
        /// IsChanged is recomputed on every change, including changes made by ConvertComboToInt.
        /// Only the conversion back to a row is suppressed.
        /// </summary>
        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CheckIsChanged();

            if (blockVm)
            {
                return;
            }

            blockVm = true;

            ConvertIntToCombo();

            blockVm = false;
        }

        /// <summary>
        /// Builds a row from the three integers. If no device with that serial id exists, it adds
        /// one holding just the id, and if no equal row exists, it adds the new row. Row matching
        /// uses the row type's Equals, and SingleOrDefault throws when more than one device or row
        /// matches. Both selections are set while blockVm is held, so their handlers only notify.
        /// </summary>
        private void ConvertIntToCombo()
        {
            var now = new Cfg_MiosSlotRow
            {
                DevId = VmId.ValInt,
                DevReg = VmReg.ValInt,
                DevBit = VmBit.ValInt,
            };

            now.Mios = Mioses.Where(w => w.SerialId == now.DevId).SingleOrDefault();

            if (now.Mios == null)
            {
                now.Mios = new Cfg_DeviceMios
                {
                    SerialId = now.DevId
                };

                Mioses.Add(now.Mios);
            }

            var find = Rows.Where(w => w.Equals(now)).SingleOrDefault();

            if (find == null)
            {
                Rows.Add(now);

                find = now;
            }

            SelectedMios = now.Mios;
            SelectedRow = find;
        }

        /// <summary>
        /// Does nothing when no row is selected, so the integers keep their values.
        /// </summary>
        private void ConvertComboToInt()
        {
            var result = SelectedRow;

            if (result == null)
            {
                return;
            }

            VmId.Val = result.DevId;
            VmReg.Val = result.DevReg;
            VmBit.Val = result.DevBit;
        }

        /// <summary>
        /// A change inside the watched row goes through ConvertComboToInt, not the reverse, and it
        /// checks blockVm.
        /// </summary>
        private void r_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (blockVm)
            {
                return;
            }

            blockVm = true;
            ConvertComboToInt();
            blockVm = false;
        }

        private ObservableCollection<Cfg_DeviceMios> _Mioses;
        public ObservableCollection<Cfg_DeviceMios> Mioses
        {
            get
            {
                return _Mioses;
            }
            set
            {
                _Mioses = value;
                DoPropertyChanged("Mioses");
            }
        }

        private Cfg_DeviceMios _SelectedMios;
        public Cfg_DeviceMios SelectedMios
        {
            get
            {
                return _SelectedMios;
            }
            set
            {
                _SelectedMios = value;
                DoPropertyChanged("SelectedMios");
            }
        }

        private ObservableCollection<Cfg_MiosSlotRow> _Rows;
        public ObservableCollection<Cfg_MiosSlotRow> Rows
        {
            get
            {
                return _Rows;
            }
            set
            {
                _Rows = value;
                DoPropertyChanged("Rows");
            }
        }

        /// <summary>
        /// Returns the rows whose device equals the selected one, or all rows when no device is
        /// selected.
        /// </summary>
        public Cfg_MiosSlotRow[] MiosRows
        {
            get
            {
                if (SelectedMios == null)
                {
                    return Rows.ToArray();
                }

                return Rows.Where(w => SelectedMios.Equals(w.Mios)).ToArray();
            }
        }

        // Beide Modi, per COMBO oder Id,Reg,Bit

        private VM_IntVal _VmId;
        public VM_IntVal VmId
        {
            get
            {
                return _VmId;
            }
            set
            {
                _VmId = value;
                DoPropertyChanged("VmId");
            }
        }

        private VM_IntVal _VmReg;
        public VM_IntVal VmReg
        {
            get
            {
                return _VmReg;
            }
            set
            {
                _VmReg = value;
                DoPropertyChanged("VmReg");
            }
        }

        private VM_IntVal _VmBit;
        public VM_IntVal VmBit
        {
            get
            {
                return _VmBit;
            }
            set
            {
                _VmBit = value;
                DoPropertyChanged("VmBit");
            }
        }

        public Cfg_MiosSlotRow SelectedRow
        {
            get
            {
                return (Cfg_MiosSlotRow)Val;
            }
            set
            {
                Val = value;
            }
        }

        /// <summary>
        /// True if any of the three view models is changed. The flag is left untouched while any of
        /// them is unassigned.
        /// </summary>
        private void CheckIsChanged()
        {
            if (VmId == null)
            {
                return;
            }

            if (VmReg == null)
            {
                return;
            }

            if (VmBit == null)
            {
                return;
            }

            IsChanged = VmId.IsChanged || VmReg.IsChanged || VmBit.IsChanged;
        }

    }
}
