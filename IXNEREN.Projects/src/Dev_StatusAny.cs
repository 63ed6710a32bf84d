using IXNEREN.Simuland4.Devices;
using System.Collections.Generic;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Base for per-family device status handlers; every virtual member defaults to doing nothing,
    /// so a subclass overrides only what its family supports.
    /// </summary>
    public abstract class Dev_StatusAny : Cfg_Base
    {
        public Dev_StatusAny()
        { }
        /// <summary>
        /// Order matters: the ObretoGama check must come before the general Ixneren fallback, since
        /// an ObretoGama device is also a Ixneren device. Any other family throws
        /// NotImplementedException.
        /// </summary>
        static public Dev_StatusAny NewDevice(Cfg_Device d)
        {
            if (d is Cfg_DeviceIxneren)
            {
                if (d is Cfg_DeviceIxnerenObretoGama)
                    return new Dev_StatusObretoGama((Cfg_DeviceIxnerenObretoGama)d);
                return new Dev_StatusIxneren(d as Cfg_DeviceIxneren);
            }

            if (d is Cfg_DeviceMios)
                return new Dev_StatusMios(d as Cfg_DeviceMios);
            throw new System.NotImplementedException();
        }
        /// <summary>
        /// Always builds a Ixneren handler whatever isFile is; a non-Ixneren device reaches it as
        /// null.
        /// </summary>
        static public Dev_StatusAny NewDevice(Cfg_Device d, bool isFile)
        {
            return new Dev_StatusIxneren(d as Cfg_DeviceIxneren, isFile);
        }
        public virtual List<BaseConfig> Configs
        {
            get { return null; }
        }

        public virtual void SaveStatusFile(string fname)
        { }

        public virtual void SaveFile(string fname, VM_DeviceConfig d,
                                        VM_Val_Group g)
        { }

        /// <summary>
        /// The base never reports errors: it returns an empty array once LoadFile returns.
        /// </summary>
        public virtual BaseError[] TryLoadFile(string fname)
        {
            LoadFile(fname);
            return new BaseError[0];
        }
        public virtual void LoadFile(string fname)
        { }

        public virtual void Save()
        { }

        public virtual void Connect()
        { }

        public virtual void Disconnect()
        { }

        public virtual void FillRoot(VM_Val_Group r)
        { }

        public virtual void FillRoot(VM_DeviceStatus d)
        { }
        /// <summary>
        /// Reads into the status view's own root group.
        /// </summary>
        public void Read(VM_DeviceStatus d)
        {
            Read(d, d.MyRoot);
        }
        public virtual void Read(VM_DeviceStatus d, VM_Val_Group g)
        { }
        public void Write(VM_DeviceStatus d)
        {
            Write(d, d.MyRoot);
        }
        public virtual void Write(VM_DeviceStatus d, VM_Val_Group g)
        { }
    }
}
