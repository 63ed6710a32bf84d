/*
 * Form view model for a time-setting dialog, holding the device Dev and two times, DevTime and
 * NewTime, each of which raises a change notification when set.
 */
using System;
using IXNEREN.Projects;
using IXNEREN.Share;

namespace IXNEREN.Controls
{
    public class VM_ConfigSetTime : VM_BaseForm
    {
        public VM_ConfigSetTime()
        {
            IsClosed = false;
            // Both start as local time, but from two separate DateTime.Now calls, so they may
            // differ by a few ticks.
            DevTime = DateTime.Now;
            NewTime = DateTime.Now;
        }

        public Cfg_Device Dev
        {
            get { return _Dev; }
            set
            {
                _Dev = value;
                DoPropertyChanged("Dev");
            }
        }
        private Cfg_Device _Dev;

        public DateTime DevTime
        {
            get { return _DevTime; }
            set
            {
                _DevTime = value;
                DoPropertyChanged("DevTime");
            }
        }
        private DateTime _DevTime;

        public DateTime NewTime
        {
            get { return _NewTime; }
            set
            {
                _NewTime = value;
                DoPropertyChanged("NewTime");
            }
        }
        private DateTime _NewTime;
    }
}
