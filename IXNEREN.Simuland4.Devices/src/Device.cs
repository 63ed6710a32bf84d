/*
 * Models a device whose configuration objects read and write their properties through per-property
 * protocols over a connection. Subclasses register configs with AddCfg and bind each property to a
 * Protocol with SetCfgRW. AfterConfig then rebinds the read and write delegates, builds
 * dependencies between configs and calls the cache hook. A property read raises PropReading,
 * queries the protocol only when a connection exists, and passes the value through
 * CfgPropAfterRead. A write raises PropWriting and hands the value to the protocol. With no
 * connection the device counts as virtual, and security configs are unlocked locally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Management;
using System.Windows;
using ShareIxneren;
using ShareIxneren.Interfaces;

namespace IXNEREN.Simuland4.Devices
{
    public class Device
    {
        private const int WM_DEVICECHANGE = 537;
        private const int DBT_DEVNODES_CHANGED = 7;

        public Device()
        {
        }

        public event DeviceOperation PropReading;
        public event DeviceOperation PropWriting;

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropReading(BaseConfig c, string pname)
        {
            DeviceOperation handler = PropReading;
            if (handler != null)
            {
                DeviceOperationEventArgs e = new DeviceOperationEventArgs();
                e.Conf = c;
                e.PropName = pname;
                handler(this, e);
            }
        }
        protected void OnPropWriting(BaseConfig c, string pname)
        {
            DeviceOperation handler = PropWriting;
            if (handler != null)
            {
                DeviceOperationEventArgs e = new DeviceOperationEventArgs();
                e.Conf = c;
                e.PropName = pname;
                handler(this, e);
            }
        }
        private Connection _con;
        public Connection Con
        {
            get { return _con; }
            set
            {
                // For an Ethernet device only an EthIxnerenConnection of that exact type is
                // accepted, and it is rewrapped with the default auth settings. Any other value,
                // including null or a subclass, is ignored and the previous connection stays.
                if (this is IEthConnection) // если устр-во через eth, то -->
                {                                       
                    if (value != null && value.GetType() == typeof(EthIxnerenConnection))
                    {
                        _con = new NewEthIxnerenConnection(value.ConString, Cfg_AuthIxneren.Default);                        
                    }
                }
                else // если устр-во иначе, то --> устанавливаем -->                
                {
                    // Non-Ethernet devices take any value, null included, and a null value makes
                    // the device virtual.
                    _con = value;
                }
            }
        }

        /// <summary>
        /// Connect and Disconnect do nothing when no connection is set.
        /// </summary>
        public void Connect()
        {
            if (Con == null)
            {
                return;
            }            
            Con.Connect();
        }
        public void Disconnect() 
        {
            if (Con == null)
            {
                return;
            }
            Con.Disconnect();
        }
        public virtual Device GetDevice()
        {
            return this;
        }
        /// <summary>
        /// Возвращает флаг, показывающий, что физического подключения нет
        /// </summary>
        public bool IsVirtual
        {
            get { return this.Con == null; }
        }

        /// <summary>
        /// Configs keeps registration order. CfgRW is keyed by config instance and then by property
        /// name. CfgPropRead and CfgPropWrite index both levels directly, so a property never bound
        /// by SetCfgRW throws KeyNotFoundException on a connected read or on any write.
        /// </summary>
        public List<BaseConfig> Configs = new List<BaseConfig>();
        // описание конфигураций и метод чтения из устройства
        public Dictionary<BaseConfig, Dictionary<string, Protocol>> CfgRW = new Dictionary<BaseConfig, Dictionary<string, Protocol>>();   
        protected void AddCfg(BaseConfig c)
        {
            // The match is on the exact type, so subclasses of SecurityIxnerenConfig are not
            // unlocked. Offline there is no login, so the Master level and a finished login are
            // set directly.
            if (this.IsVirtual && c.GetType().Equals(typeof(SecurityIxnerenConfig)))
            {
                SecurityIxnerenConfig conf = (SecurityIxnerenConfig)c;
                conf.ActualLevel = LoginLevelIxnerenDevice.Master;
                conf.LoginDone = true;
            }
            // The delegates point back at this device, so every property access on the config
            // passes through the events and the CfgRW map.
            c.ReadFunc = new CfgRead(this.CfgPropRead);
            c.WriteFunc = new CfgWrite(this.CfgPropWrite);
            Configs.Add(c);
        }
        /// <summary>
        /// Repeats AddCfg's binding and security unlock for every config already in the list, so
        /// the configs match the current connection state.
        /// </summary>
        protected void UpdateConfigs()
        {
            foreach (var item in Configs)
            {
                if (this.IsVirtual && item.GetType().Equals(typeof(SecurityIxnerenConfig)))
                {
                    SecurityIxnerenConfig conf = (SecurityIxnerenConfig)item;
                    conf.ActualLevel = LoginLevelIxnerenDevice.Master;
                    conf.LoginDone = true;
                }
                item.ReadFunc = new CfgRead(this.CfgPropRead);
                item.WriteFunc = new CfgWrite(this.CfgPropWrite);
            }
        }
        protected virtual void CreateConfigDependency()
        {
            // OfType is lazy, so each dependency creator enumerates Configs anew and sees only
            // configs implementing IDependencyConfig.
            IEnumerable<IDependencyConfig> cfgs = Configs.OfType<IDependencyConfig>();
            new CfgDependencyCreatorTopology().Add(cfgs);
            new CfgDependencyCreatorPortPoePowerLimit().Add(cfgs);
        }

        /// <summary>
        /// By default both hooks return the value unchanged; subclasses override them to convert
        /// values.
        /// </summary>
        public virtual object CfgPropAfterRead(object o, BaseConfig c, PropDescriptor pd)
        {
            return o;
        }
        public virtual object CfgPropBeforeWrite(object o, BaseConfig c, PropDescriptor pd)
        {
            return o;
        }

        public object CfgPropRead(BaseConfig c, PropDescriptor pd)
        {
            object o = null;

            // The event fires even when the device is virtual. In that case o stays null, so the
            // after-read hook receives null, and its result is what the config gets.
            OnPropReading(c, pd.Name);
            if (!IsVirtual)
            {
                o = this.CfgRW[c][pd.Name].Read(this.Con);
            }
            o = CfgPropAfterRead(o, c, pd);

            return o;
        }
        public void CfgPropWrite(BaseConfig c, PropDescriptor pd, object val)
        {
            object o = val;
            OnPropWriting(c, pd.Name);
            // Unlike reading, writing always goes to the protocol, even on a virtual device, with
            // Con passed as it is.
            this.CfgRW[c][pd.Name].Write(this.Con, o);
        }

        public BaseConfig[] GetConfigs()
        {
            // Returns a copy, so callers cannot add or remove entries in Configs.
            BaseConfig[] items = new BaseConfig[Configs.Count];
            Configs.CopyTo(items);
            return items;
        }
       /// <summary>
       /// Устанавлив. рабочее св-во
       /// </summary>
       /// <param name="e"></param>
       /// <param name="dp"></param>
       protected void SetCfgRW(System.Linq.Expressions.Expression<Func<object>> e, Protocol dp)
        {
            // Expects a lambda such as () => Cfg.Speed. For a value-type property the body is
            // wrapped in a Convert node, which is unwrapped here. me is the property access, ex is
            // the access to the field holding the config, and the constant under ex is the object
            // owning that field. GetField(name) finds only public fields, and its value is read by
            // reflection. In the example, the protocol is stored for the config in field Cfg under
            // the key "Speed".
            System.Linq.Expressions.MemberExpression me = e.Body as System.Linq.Expressions.MemberExpression;
            if (e.Body is System.Linq.Expressions.UnaryExpression)
            {
                me = (e.Body as System.Linq.Expressions.UnaryExpression).Operand as System.Linq.Expressions.MemberExpression;                
            }
            System.Linq.Expressions.MemberExpression ex = me.Expression as System.Linq.Expressions.MemberExpression;
            object o = (ex.Expression as System.Linq.Expressions.ConstantExpression).Value;
            BaseConfig c = (BaseConfig)o.GetType().GetField(ex.Member.Name).GetValue(o);
            // Repeated calls for one config share one inner map; binding the same property name
            // again replaces the earlier protocol.
            if (!CfgRW.ContainsKey(c))
            {
                CfgRW[c] = new Dictionary<string, Protocol>();
            }
            CfgRW[c][me.Member.Name] = dp;
        }
        protected virtual void InitConfig()
        {
        }
        /// <summary>
        /// Метод вызывается каждый раз при переустановке конфигу-ля устр-ва
        /// </summary>
        protected void AfterConfig()
        {
            // Delegates are rebound first, so dependencies and caching operate on configs wired to
            // this device.
            UpdateConfigs();
            CreateConfigDependency();
            InstallCacheCon();
        }
        /// <summary>
        /// Метод вызывается каждый раз при переустановке конфигу-ля устр-ва
        /// || Если возникают проблемы - выключить кэширование!!!
        /// </summary>
        protected virtual void InstallCacheCon()
        {
        }
    }
}
