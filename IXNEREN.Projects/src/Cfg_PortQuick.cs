/*
 * Base for per-port quick settings. It holds an availability flag and a change flag, each raising
 * a property change when set. Derived classes set IsChanged when their value leaves its default
 * and override SetDefault.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public class Cfg_PortQuick : Cfg_Base
    {
        private bool _IsAvailable;
        private bool _IsChanged;
        public Cfg_PortQuick()
            : base()
        {
            // Both flags are set through their properties, so the constructor already raises
            // change notifications.
            this.IsAvailable = false;
            this.IsChanged = false;
        }
        public bool IsAvailable
        {
            get { return _IsAvailable; }
            set
            {
                this._IsAvailable = value;
                this.DoPropertyChanged("IsAvailable");
            }
        }
        public bool IsChanged
        {
            get { return this._IsChanged; }
            // Only derived classes can set the flag, since it must follow their own value and
            // default comparison.
            protected set
            {
                this._IsChanged = value;
                this.DoPropertyChanged("IsChanged");
            }
        }

        /// <summary>
        /// Derived versions also copy the current value into the default before clearing the flag.
        /// </summary>
        public virtual void SetDefault()
        {
            this.IsChanged = false;
        }
    }
}
