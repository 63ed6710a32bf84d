/*
 * Tracks a port's ATU egress mode next to a default value. Setting the current mode raises a
 * property change and recomputes IsChanged against the default. SetDefault accepts the current
 * mode as the new default.
 */
using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Projects
{
    public class Cfg_PortAtuQuick : Cfg_PortQuick
    {
        private PortAtu6097EgressMode _AtuEgressModeDefault;
        private PortAtu6097EgressMode _AtuEgressMode;
        public Cfg_PortAtuQuick()
            : base()
        {
        }
        public PortAtu6097EgressMode AtuEgressModeDefault
        {
            get { return this._AtuEgressModeDefault; }
            set
            {
                this._AtuEgressModeDefault = value;
                this.DoPropertyChanged("AtuEgressModeDefault");
            }
        }
        public PortAtu6097EgressMode AtuEgressMode
        {
            get { return this._AtuEgressMode; }
            set
            {
                this._AtuEgressMode = value;
                this.DoPropertyChanged("AtuEgressMode");
                // For example, with a default of X, setting X gives false and setting any other
                // mode gives true. Changing only the default leaves IsChanged as it was until the
                // mode is set again.
                this.IsChanged = !this.AtuEgressModeDefault.Equals(this._AtuEgressMode);
            }
        }
        public override void SetDefault()
        {
            // The default is copied first, so the Equals check used for later mode changes
            // compares against this value.
            this.AtuEgressModeDefault = this.AtuEgressMode;
            this.IsChanged = false;
        }
    }
}
