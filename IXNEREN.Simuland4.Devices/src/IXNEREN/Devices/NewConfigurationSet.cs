/*
 * Abstract holder of a device's configuration and status groups, each a BaseNewConfig that
 * enumerates RWItem values. The protected constructor creates the empty Config and Status lists
 * and then calls the subclass's InitConfig. That override therefore runs before any subclass
 * constructor body and can rely only on Device and the two lists. Enumerating the set yields the
 * items of each Config group in list order, StatusEnumerable does the same for Status, and the
 * connection is either assigned by a constructor or built on first read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Simuland4.Devices;
using ShareIxneren.Interfaces;

namespace IXNEREN.Devices
{
  public abstract class NewConfigurationSet : IEnumerable<RWItem>
  {
    protected abstract void InitConfig(IDevice device);

    private readonly object Lock = new object();
    #region Ctor
    protected NewConfigurationSet(IDevice device)
    {
      Device = device;
      Config = new List<BaseNewConfig>();
      Status = new List<BaseNewConfig>();
      InitConfig(Device);
    }

    public NewConfigurationSet(IDeviceIxneren device) : this((IDevice) device)
    {
        Connection = new NewEthIxnerenConnection(device);
    }


    public NewConfigurationSet(IDeviceSlave device) : this((IDevice)device)
    {
        // For a slave, the connection is made to its master device rather than to the slave
        // itself.
        Connection = new NewEthIxnerenConnection(device.MasterDevice);
    } 
    #endregion

    #region Prop

    public List<BaseNewConfig> Status { get; set; }
    public List<BaseNewConfig> Config { get; set; }
    protected IDevice Device { get; set; }
    private NewEthIxnerenConnection _connection;
    public NewEthIxnerenConnection Connection
    {
        get
        {
            lock (Lock)
            {
                // Lazily built on first read under the lock; the cast requires Device to be an
                // IDeviceIxneren when no connection was assigned.
                if (_connection == null)
                {
                    _connection = new NewEthIxnerenConnection((IDeviceIxneren)Device);
                }

                return _connection;
            }
          }
        set
        {
          lock (Lock)
          {
            _connection = value;
          }
        }
      }
    #endregion

    #region Enumerable
    public IEnumerator<RWItem> GetEnumerator()
    {
      foreach (BaseNewConfig item in Config)
      {
        foreach (RWItem rwItem in item)
        {
          yield return rwItem;
        }
      }
    }

    
    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    } 
    #endregion

    public bool IsDownloaded
    {
      get
      {
        if (Config == null)
          return false;
        BasicConfigItem basicConfigItem = Config.OfType<BasicConfigItem>().FirstOrDefault();
        if (basicConfigItem == null)
          return false;  // never

        // True when at least one item of the first BasicConfigItem holds something other than null
        // or its type's default. For example, all items null, 0 or false gives false, while one
        // item equal to 5 gives true.
        if (basicConfigItem.All(y => y.Value == null || y.Value.Equals(GetDefaultValue(y.Value.GetType()))))
          return false; // not any

        return true;  // at least one
      }
    }
    private object GetDefaultValue(System.Type t)
    {
      if (t.IsValueType)
      {
        // Value types yield their zero value, such as 0 for int or false for bool, which
        // IsDownloaded compares against.
        return System.Activator.CreateInstance( t);
      }
      else
      {
        return null; // reference types default to null
      }
    }
    public IEnumerable<RWItem> StatusEnumerable
    {
      get
      {
        foreach (BaseNewConfig item in Status)
        {
          foreach (RWItem rwItem in item)
          {
            yield return rwItem;
          }
        }
      }
    }
  }
}
