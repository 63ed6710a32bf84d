/*
 * Holds one slot's settings for a Mios device: a key, name, register, bit and device id, plus a
 * port label and a display description. Every property setter raises a change notification. The
 * row listens to its own notifications and to those of its current label, and rebuilds Description
 * whenever the id, register, bit, name, Mios or label text changes. Assigning Mios copies the
 * device's serial id and fetches the label for the current DevKey from that device's label set.
 */
using System;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    /// <summary>
    /// One Slot configuration Row
    /// </summary>
    public class Cfg_MiosSlotRow : IXNEREN.Share.C_NotifyPropertyChanged
    {
        public Cfg_MiosSlotRow()
        {
            // DevKey is still "" here, so the label is looked up with an empty key and no label
            // set; the PinLabel setter also runs DescUpdate once.
            PinLabel = C_Label.GetLabelPort(null, DevKey);
            PropertyChanged += my_PropertyChanged;
            DescUpdate();
        }

        /// <summary>
        /// Chains to the default constructor first, so each assignment below raises a notification
        /// that rebuilds Description.
        /// </summary>
        public Cfg_MiosSlotRow(string name, int reg, int bit) :this()
        {
            DevName = name;
            DevReg = reg;
            DevBit = bit;

        }

        public Cfg_MiosSlotRow(DeviceMios_NameRegBit nr) : this()
        {
            // DevKey is set after the label was fetched in the default constructor. PinLabel is
            // only fetched again when Mios is assigned.
            DevKey = nr.KeyName;
            DevName = nr.Name;
            DevReg = nr.Reg;
            DevBit = nr.Bit;
        }

        /// <summary>
        /// Starts as an empty string rather than null, because the default constructor passes it to
        /// GetLabelPort.
        /// </summary>
        string _DevKey = "";

        public string DevKey
        {
            get { return _DevKey; }
            set
            {
                _DevKey = value;
                DoPropertyChanged("DevKey");
            }
        }


        private void my_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Description, DevKey and PinLabel are left out of these checks. Description matters
            // most: DescUpdate sets it, and a match here would call DescUpdate again without end.
            if (e.PropertyName.Equals("DevId")) { DescUpdate(); return; }
            if (e.PropertyName.Equals("DevReg")) { DescUpdate(); return; }
            if (e.PropertyName.Equals("DevBit")) { DescUpdate(); return; }
            if (e.PropertyName.Equals("DevName")) { DescUpdate(); return; }
            if (e.PropertyName.Equals("Mios")) { DescUpdate(); return; }
        }


        Cfg_DeviceMios _Mios;

        public Cfg_DeviceMios Mios
        {
            get { return _Mios; }
            set
            {
                
                _Mios = value;
                // The notification fires before DevId and PinLabel change, so Description is
                // rebuilt once with old values and again after each of the next assignments.
                DoPropertyChanged("Mios");
                if (_Mios != null)
                {
                    DevId = _Mios.SerialId;
                    PinLabel = C_Label.GetLabelPort(_Mios.Labels, DevKey);
                }
                else PinLabel = C_Label.GetLabelPort(null, DevKey);

            }
        }


        /// <summary>
        /// Label for PinName
        /// </summary>
        C_Label _PinLabel;
        public C_Label PinLabel
        {
            get { return _PinLabel; }
            set
            {
                // Unhooks the old label so that its later text changes no longer rewrite this
                // row's Description.
                if (_PinLabel != null) _PinLabel.PropertyChanged -= _PinLabel_PropertyChanged;

                _PinLabel = value;
                DoPropertyChanged("PinLabel");
                if (_PinLabel != null) _PinLabel.PropertyChanged += _PinLabel_PropertyChanged;
                DescUpdate();
            }
        }

        private void _PinLabel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            DescUpdate();
        }
        #region Description
        /// <summary>
        /// Create Description Text for this row
        /// </summary>
        void DescUpdate()
        {
            string prodname = "";
            if (Mios != null) prodname = Mios.Product;
            // Only the label text and DevName appear in the result; for example, label "Lamp" and
            // name "Out1" give "Lamp [Out1]".
            Description = string.Format("{5} [{3}]", DevId, DevReg, DevBit, DevName, prodname, PinLabel.Text);




        }

        string _Description;
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                DoPropertyChanged("Description");
            }
        }



        #endregion


        int _DevId;

        public int DevId
        {
            get { return _DevId; }
            set
            {
                _DevId = value;
                DoPropertyChanged("DevId");
            }
        }
        int _DevReg;

        public int DevReg
        {
            get { return _DevReg; }
            set
            {
                _DevReg = value;
                DoPropertyChanged("DevReg");
            }
        }

        int _DevBit;
        public int DevBit
        {
            get { return _DevBit; }
            set
            {
                _DevBit = value;
                DoPropertyChanged("DevBit");
            }
        }

        string _DevName;
        public string DevName
        {
            get { return _DevName; }
            set
            {
                _DevName = value;
                DoPropertyChanged("DevName");
            }
        }


        public override bool Equals(object obj)
        {

            // Objects that are not rows fall back to the base comparison.
            if (!(obj is Cfg_MiosSlotRow)) return base.Equals(obj);
            var o1 = (Cfg_MiosSlotRow)obj;
            // Two rows count as equal when their id, register and bit all match; name, key and
            // Mios are ignored.
            if (!DevId.Equals(o1.DevId)) return false;
            if (!DevReg.Equals(o1.DevReg)) return false;
            if (!DevBit.Equals(o1.DevBit)) return false;

            return true;

        }



        public void UpdateFrom(Cfg_MiosSlotRow r)
        {

            // DevKey is copied before Mios so that the Mios setter fetches the label with the new
            // key. The register and bit are kept, while DevId comes from the new Mios only when it
            // is not null.
            DevKey = r.DevKey;
            Mios = r.Mios;
            DevName = r.DevName;
            
        }

        
    }



}
