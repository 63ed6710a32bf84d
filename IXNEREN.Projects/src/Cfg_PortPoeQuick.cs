/*
 * Tracks whether PoE is enabled on a port, next to a default. Setting PoeEnabled raises a property
 * change and flags a difference from the default through IsChanged. SetDefault adopts the current
 * state as the default.
 */
using System;

namespace IXNEREN.Projects
{
    public class Cfg_PortPoeQuick : Cfg_PortQuick
    {
        private bool _PoeEnabledDefault;
        private bool _PoeEnabled;
        public Cfg_PortPoeQuick()
            : base()
        {
        }
        public bool  PoeEnabledDefault
        {
            get { return this._PoeEnabledDefault; }
            set
            {
                // Only the default is stored here; IsChanged is recomputed only when PoeEnabled is
                // next set.
                this._PoeEnabledDefault = value;
                this.DoPropertyChanged("PoeEnabledDefault");
            }
        }
        public bool PoeEnabled
        {
            get { return this._PoeEnabled; }
            set
            {
                this._PoeEnabled = value;
                this.DoPropertyChanged("PoeEnabled");
                // For example, with a default of true, setting false gives IsChanged true.
                this.IsChanged = !this.PoeEnabledDefault.Equals(this._PoeEnabled);
            }
        }
        public override void SetDefault()
        {
            // Current and default now match, so the flag is cleared to agree.
            this.PoeEnabledDefault = this.PoeEnabled;
            this.IsChanged = false;
        }
    }
}
