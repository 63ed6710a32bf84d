/*
 * Drives a device test window from the shared thread registry in FactoryThread_Base.MyItems. The
 * constructor copies the current registry items into Rows, one per thread, and into Devs, one per
 * device thread, then subscribes to the registry so later additions and removals keep both lists
 * in step. Choosing a device through DevSelected rebuilds CIs, wrapping each of that device's
 * configuration items in a decorator that carries two shared commands. Those commands set a
 * boolean item's project value from either its default value or its downloaded value.
 */
using IXNEREN.Controls;
using IXNEREN.Devices;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;


namespace IXNEREN.Simuland4.Forms
{
    public class VM_DevTest : VM_BaseForm
    {
        private ObservableCollection<VM_DevTest_Row> _Rows = new ObservableCollection<VM_DevTest_Row>();
        private ObservableCollection<VM_DevTest_Dev> _Devs = new ObservableCollection<VM_DevTest_Dev>();
        private ObservableCollection<VM_DevTest_CI_Decorator> _CIs = new ObservableCollection<VM_DevTest_CI_Decorator>();

        public VM_DevTest()
        {
            // Holding the lock across both the copy loop and the subscription means an item added
            // by code that also locks MyItems shows up either in the loop or in a later event,
            // never in neither and never in both.
            lock (FactoryThread_Base.MyItems)
            {
                foreach (var ti in FactoryThread_Base.MyItems)
                {
                    // Rows and Devs are filled here for threads that existed before the window opened.
                    Rows.Add(new VM_DevTest_Row { Line = ti.MyThread.MyIndex, MyThread = ti.MyThread });
                    if (ti.MyThread is Thread_Device)
                    {
                        Devs.Add(new VM_DevTest_Dev { Line = ti.MyThread.MyIndex, MyDev = (ti.MyThread as Thread_Device).MyDevice });
                    }
                }
                FactoryThread_Base.MyItems.CollectionChanged += tt_CollectionChanged;
            }
        }
        /// <summary>
        /// Mirrors registry changes into Rows and Devs; only Add and Remove are handled, so
        /// Replace, Move and Reset events change nothing here.
        /// </summary>
        private void tt_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // OfType skips entries that are not ThreadItem_Base; Line comes from the
                    // thread's MyIndex, so the row and the device entry of one thread share a line
                    // number.
                    foreach (ThreadItem_Base ti in e.NewItems.OfType<ThreadItem_Base>())
                    {
                        Rows.Add(new VM_DevTest_Row { Line = ti.MyThread.MyIndex, MyThread = ti.MyThread });
                        if (ti.MyThread is Thread_Device)
                        {
                            Devs.Add(new VM_DevTest_Dev { Line = ti.MyThread.MyIndex, MyDev = (ti.MyThread as Thread_Device).MyDevice });
                        }
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (ThreadItem_Base ti in e.OldItems.OfType<ThreadItem_Base>())
                    {
                        if (ti.MyThread is Thread_Device)
                        {
                            // The device entry is matched by reference to the thread's device;
                            // Single throws if there is no match or more than one, e.g. when the
                            // same device object was added twice.
                            Devs.Remove(Devs.Where(w => w.MyDev == (ti.MyThread as Thread_Device).MyDevice).Single());
                        }
                        // Rows are matched by thread reference, with the same exactly-one
                        // requirement.
                        Rows.Remove(Rows.Where(w => w.MyThread == ti.MyThread).Single());
                    }
                    break;
            }
        }
        public ObservableCollection<VM_DevTest_Row> Rows { get { return _Rows; } }
        public ObservableCollection<VM_DevTest_Dev> Devs { get { return _Devs; } }
        public ObservableCollection<VM_DevTest_CI_Decorator> CIs { get { return _CIs; } }

        private VM_DevTest_Dev _DevSelected;
        public VM_DevTest_Dev DevSelected
        {
            get { return _DevSelected; }
            set
            {
                _DevSelected = value;
                DoPropertyChanged("DevSelected");
                FixConfigs();
            }
        }
        /// <summary>
        /// Clearing first means a null selection leaves CIs empty and a new selection never keeps
        /// decorators from the previous device.
        /// </summary>
        private void FixConfigs()
        {
            CIs.Clear();
            if (DevSelected == null)
            { return; }
            foreach (var ci in DevSelected.MyDev.Config.MyItems)
            {
                VM_DevTest_CI_Decorator ci_dec = new VM_DevTest_CI_Decorator(ci);
                // Both commands come from static accessors, so every decorator shares one instance
                // of each.
                ci_dec.CmdSetDefault = Cmd_SetDefault.New();
                ci_dec.CmdRevertChanges = Cmd_RevertChanges.New();
                CIs.Add(ci_dec);
            }
        }
    }

    public class VM_DevTest_CI_Decorator: VM_BaseControl
    {
        public VM_DevTest_CI_Decorator(CI_Base orig)
        {
            Original= orig;
        }
        private CI_Base _Original;
        /// <summary>
        /// Setting Original also raises MyBool, since MyBool reads the same field, and refreshes
        /// OriginalType, which is null for a null item and the item's runtime type otherwise.
        /// </summary>
        public CI_Base Original { get { return _Original; } set
            {
                _Original = value; 
                DoPropertyChanged("Original"); 
                DoPropertyChanged("MyBool");
                if (Original==null)
                {
                    OriginalType=null;
                }
                else
                { OriginalType = Original.GetType(); }  }  }
        /// <summary>
        /// The cast runs on every read, so this is usable only while Original is a CI_Bool; for any
        /// other item type it throws, and for null it returns null.
        /// </summary>
        public CI_Bool MyBool { get { return (CI_Bool)_Original; }}
        private System.Windows.Input.ICommand _CmdSetDefault;
        public System.Windows.Input.ICommand CmdSetDefault { get { return _CmdSetDefault; } set { _CmdSetDefault = value; DoPropertyChanged("CmdSetDefault"); } }
        private System.Windows.Input.ICommand _CmdRevertChanges;
        public System.Windows.Input.ICommand CmdRevertChanges { get { return _CmdRevertChanges; } set { _CmdRevertChanges = value; DoPropertyChanged("CmdRevertChanges"); } }
        private Type _OriginalType;
        public Type OriginalType { get { return _OriginalType; } set { _OriginalType = value; DoPropertyChanged("OriginalType"); } }
    }

    /// <summary>
    /// Created once on first request; CanExecute always returns true and CanExecuteChanged discards
    /// handlers, so the command is never shown as disabled.
    /// </summary>
    public class Cmd_SetDefault : ICommand
    {

        /// <summary>
        /// The command parameter must be a decorator whose item is a CI_Bool; its default value
        /// becomes the project value.
        /// </summary>
        public void Execute(object o)
        {
            var dec = (VM_DevTest_CI_Decorator)o;
            dec.MyBool.ProjectValue = dec.MyBool.DefaultValue;
        }
        public bool CanExecute(object o) { return true; }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        private static Cmd_SetDefault cmd;
        public static ICommand New()
        {
            if (cmd == null)
            {
                cmd = new Cmd_SetDefault();
            }
            return cmd;
        }
    }


    public class Cmd_RevertChanges : ICommand
    {
        /// <summary>
        /// Same shape as Cmd_SetDefault, but the project value is restored from the downloaded
        /// value.
        /// </summary>
        public void Execute(object o)
        {
            var dec = (VM_DevTest_CI_Decorator)o;
            dec.MyBool.ProjectValue = dec.MyBool.DownloadValue;
        }
        public bool CanExecute(object o) { return true; }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        private static Cmd_RevertChanges cmd;
        public static ICommand New()
        {
            if (cmd == null)
            {
                cmd = new Cmd_RevertChanges();
            }
            return cmd;
        }
    }



    /// <summary>
    /// One device entry of the test window, numbered by the owning thread's MyIndex.
    /// </summary>
    public class VM_DevTest_Dev : VM_BaseControl
    {
        private int _Line;
        public int Line { get { return _Line; } set { _Line = value; DoPropertyChanged("Line"); } }
        private Cfg_Device _MyDev;
        public Cfg_Device MyDev { get { return _MyDev; } set { _MyDev = value; DoPropertyChanged("MyDev"); } }
    }

    /// <summary>
    /// One thread entry; the registry handler finds it again by the MyThread reference when the
    /// thread is removed.
    /// </summary>
    public class VM_DevTest_Row : VM_BaseControl
    {
        private int _Line;
        public int Line { get { return _Line; } set { _Line = value; DoPropertyChanged("Line"); } }
        private Thread_Base _MyThread;
        public Thread_Base MyThread { get { return _MyThread; } set { _MyThread = value; DoPropertyChanged("MyThread"); } }

    }


}
