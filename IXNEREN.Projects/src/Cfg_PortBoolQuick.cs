/*
 * Holds a boolean port setting and its default. Setting Val raises a property change and sets
 * IsChanged whenever Val differs from ValDefault. SetDefault makes the current value the default.
 */
using System;

namespace IXNEREN.Projects
{
    public class Cfg_PortBoolQuick : Cfg_PortQuick
    {
        private bool _ValDefault;
        private bool _Val;
        public Cfg_PortBoolQuick()
            : base()
        {
        }
        public bool ValDefault
        {
            get { return this._ValDefault; }
            set
            {
                this._ValDefault = value;
                this.DoPropertyChanged("ValDefault");
            }
        }
        public bool Val
        {
            get { return this._Val; }
            set
            {
                this._Val = value;
                this.DoPropertyChanged("Val");
                // For example, with ValDefault false, setting Val true gives IsChanged true, and
                // setting it back to false clears it.
                this.IsChanged = !ValDefault.Equals(this._Val);
            }
        }
        public override void SetDefault()
        {
            // After this, Val equals ValDefault, which matches the cleared flag.
            ValDefault = Val;
            this.IsChanged = false;
        }
    }
}
