/*
 * Abstract base for device configuration editors. A static factory picks the concrete editor from
 * the runtime type of a Cfg_Device. Subclasses must supply saving, modification tracking and
 * device refresh, while the load, save, read, write, connect and download hooks default to doing
 * nothing. The Read and Write overloads without a group forward to the ones taking the view
 * model's root group, and TryLoadFile wraps LoadFile. The class also holds shared editor state: a
 * dispatcher, permissions, key visibility, a write-default flag, a device pick list and a download
 * progress event.
 */
using IXNEREN.Projects.Converters;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using ShareIxneren;
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.ComponentModel;

namespace IXNEREN.Projects
{
    public abstract class Dev_ConfigAny : Cfg_Base
    {
        /// <summary>
        /// A public delegate field rather than an event, so any holder can invoke it or replace
        /// every subscriber with one assignment.
        /// </summary>
        public EventHandler ButtonClick;
        
        /// <summary>
        /// Obreto Gama is tested before the general Ixneren type because it is more specific;
        /// unknown device types throw.
        /// </summary>
        public static Dev_ConfigAny NewDevice(Cfg_Device d, bool isFile, bool isNonProject)
        {
            // A null d matches no test and reaches the throw below.
            if (d is Cfg_DeviceIxneren)
            {
                if(d is Cfg_DeviceIxnerenObretoGama)
                {
                    return new Dev_ConfigObretoGama((Cfg_DeviceIxnerenObretoGama)d, isFile, isNonProject);
                }
                else
                {
                    // The as cast cannot give null here because the type was tested above.
                    return new Dev_ConfigIxneren(d as Cfg_DeviceIxneren, isFile, isNonProject);
                }
            }
            else if (d is Cfg_DeviceMios)
            {
                return new Dev_ConfigMios(d as Cfg_DeviceMios, isFile, isNonProject);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// The shorter overloads set isFile and isNonProject to false; NewDeviceNonProject sets
        /// only isNonProject to true.
        /// </summary>
        public static Dev_ConfigAny NewDevice(Cfg_Device d, bool isFile)
        {
            return NewDevice(d, isFile, false);
        }

        public static Dev_ConfigAny NewDevice(Cfg_Device d)
        {
            return NewDevice(d, false);
        }

        public static Dev_ConfigAny NewDeviceNonProject(Cfg_Device d)
        {
            return NewDevice(d, false, true);
        }

        /// <summary>
        /// These defaults return null, so callers must handle null for any editor that does not
        /// override them.
        /// </summary>
        public virtual IEnumerable<IKey> Configs { get { return null; } }
        public virtual IEnumerable<IKey> ConfigsDef { get { return null; } }
        public virtual Connection Con { get { return null; } }
        public abstract bool Save();
        public abstract bool IsConfigModified();
        public abstract void IsLocalConfigModified(bool isModified);


        /// <summary>
        /// Not set in this class; it stays null until a caller assigns it.
        /// </summary>
        public System.Windows.Threading.Dispatcher Dispatcher;

        private PermissionSettings _Permissions;
        public PermissionSettings Permissions
        {
            get
            {
                return _Permissions;
            }
            set
            {
                _Permissions = value;
                DoPropertyChanged("Permissions");
            }
        }

        /// <summary>
        /// Like the other setters here, it notifies on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        bool _ShowKeys;
        public bool ShowKeys
        {
            get
            {
                return _ShowKeys;
            }
            set
            {
                _ShowKeys = value;
                DoPropertyChanged("ShowKeys");
            }
        }

        public virtual void SaveFile(string fname) { }
        public virtual void SaveFile(string fname, VM_DeviceConfig d, VM_Val_Group g) { }
        public virtual void LoadFile(string fname) { }
        /// <summary>
        /// The default reports no errors; any failure in LoadFile propagates as an exception.
        /// </summary>
        public virtual BaseError[] TryLoadFile(string fname) 
        {
            LoadFile(fname);
            // Returns an empty array, not null, so callers can iterate the result without a check.
            return new BaseError[] { };
        }
        public virtual void SaveDownload() { }
        public virtual void SaveDef() { }
        public virtual void Connect(bool fast=false) { }
        public virtual void Disconnect() { }
        protected abstract void RefreshDeviceInfo();
        public abstract void RefreshDeviceConnections();
        public virtual void FillRoot(VM_DeviceConfig d) { }
        public virtual void Download() { }
        public void Read(VM_DeviceConfig d)
        {
            // Uses d.MyRoot as the group, so a null d throws before the virtual overload runs.
            this.Read(d, d.MyRoot);
        }
        public virtual void Read(VM_DeviceConfig d, VM_Val_Group g) { }
       public void Write(VM_DeviceConfig d)
        {
            // Forwards the same way as Read, with the root group of d.
            this.Write(d, d.MyRoot);
        }
        public virtual void Write(VM_DeviceConfig d, VM_Val_Group g) { }

        /// <summary>
        /// Null until Devices is assigned.
        /// </summary>
        protected C_Ev_Item dd1;
        /// <summary>
        /// Write-only: rebuilds dd1 with "-" as the first entry, followed by one "[product]
        /// description" entry per device; a null sequence throws.
        /// </summary>
        public IEnumerable<Cfg_DeviceIxneren> Devices
        {
            set
            {
                // Each assignment replaces the whole list rather than adding to it: devices with
                // Product 1, Description Pump and Product 2, Description Valve give "-", "[1]
                // Pump" and "[2] Valve".
                dd1 = new C_Ev_Item();
                dd1.MyItems.Add(
                    new C_Ev_Item()
                    {
                        Label = string.Format("-")
                    }
                );
                foreach(var d in value)
                {
                    dd1.MyItems.Add(
                        new C_Ev_Item()
                        {
                            Label = string.Format("[{0}] {1}", d.Product, d.Description)
                        }
                    );
                }
            }
            
        }
        
        bool _IsEnabledWriteDefault;
        public bool IsEnabledWriteDefault
        {
            get { return _IsEnabledWriteDefault; }
            set
            {
                _IsEnabledWriteDefault = value;
                DoPropertyChanged("IsEnabledWriteDefault");
            }
        }

        /// <summary>
        /// Raised only through OnDownloadProgressChanged, which passes the sender and arguments on
        /// unchanged.
        /// </summary>
        public event PropertyChangedEventHandler DownloadProgressChanged;
        /// <summary>
        /// Copies the handler once so that an unsubscribe between check and call cannot cause a
        /// null call.
        /// </summary>
        protected void OnDownloadProgressChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raise the event in a thread-safe manner using the ?. operator.
            DownloadProgressChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// The base accepts every download and every loaded configuration; subclasses may override
        /// these to apply their own checks.
        /// </summary>
        public virtual bool IsValidDownload()
        {
            return true;
        }
        public virtual bool IsLoadedConfigCompatible()
        {
            return true;
        }

        /// <summary>
        /// An internal no-op, so only overrides within the same assembly can give it behaviour.
        /// </summary>
        internal virtual void FillBackup(VM_DeviceConfig vm)
        {
        }
    }
}
