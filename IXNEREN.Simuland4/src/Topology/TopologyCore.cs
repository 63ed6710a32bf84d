/*
 * Builds topology views for the current project by reading LLDP neighbour tables and ring or RSTP
 * settings from each device and loading them into the shared Model singleton. The constructor
 * resets Model.Instance, registers callbacks in the TopologyGraphic settings and forwards project
 * device additions and removals to the model. DetermineTopology swaps in a new model;
 * ReadTopologyInfo then shows a progress window and starts a background thread. That thread runs
 * LLDPReading and then RingReading for each device in parallel and posts the results to the UI
 * dispatcher, which stores them in the form's Result dictionary. When the user confirms,
 * readingForm_OkClicked passes that dictionary to CreateTopology and then either merges the new
 * model into the previous one or opens it in a tab. The fields _oldModel, _readingForm,
 * readingThread and tokenSource link these steps, so DetermineTopology must run before the OK
 * handler.
 */
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Forms;
using IXNEREN.Translates;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using TopologyGraphic.Controls;
using TopologyGraphic.Delegates;
using TopologyGraphic.Global;

namespace IXNEREN.Simuland4.Topology
{
  /// <summary>
  /// Only one reading run is tracked at a time, because the thread, token source and form are
  /// single fields that each new run overwrites.
  /// </summary>
  public class TopologyCore
  {
    /// <summary>
    /// Model.Instance as it was when DetermineTopology ran; readingForm_OkClicked dereferences it,
    /// so it must be set before OK is clicked.
    /// </summary>
    private Model _oldModel;
    /// <summary>
    /// The form from the latest ReadTopologyInfo call; RefreshAll and the final Stop in
    /// ReadDataFromDevices use this field, not the event sender.
    /// </summary>
    private Form_ReadingInfo _readingForm;
    /// <summary>
    /// Background thread running ReadDataFromDevices; replaced on each refresh, and
    /// readingForm_Abort only acts while it is alive.
    /// </summary>
    private Thread readingThread;
    /// <summary>
    /// Replaced at the start of every ReadDataFromDevices run; cancelling it makes the pending
    /// per-device waits throw, so each device reports Stopped.
    /// </summary>
    private CancellationTokenSource tokenSource;

    public TopologyCore()
    {
      // Destruct runs before anything is registered, so the AddDevice and subscription below act
      // on the model after the reset.
      Model.Instance.Destruct();
      InitDelegates();
      // Seeds the model with every device already in the project; devices added later arrive
      // through Devices_CollectionChanged.
      Model.Instance.AddDevice(App_Global.CurrentProject.Devices2);
      // Keeps the model in step with the project list; the handler acts only on Add and Remove.
      App_Global.CurrentProject.Devices2.CollectionChanged += Devices_CollectionChanged;
    }

    private void InitDelegates()
    {
      // Device templates come from the Devices_v4 XML resource manager.
      TopologyGraphic.Properties.Settings.Default.DevicesTemplates = Devices.Devices_v4.XML.DeviceTemplates.ResourceManager;
      // TopologyGraphic resolves device ids through GetInstance against the project list.
      TopologyGraphic.Properties.Settings.Default.GetDeviceInstanceCallback = GetInstance;
      // Each request for the add-device dialog builds a new Form_AddDevice in AddAndSelectOne mode
      // for the current project.
      TopologyGraphic.Properties.Settings.Default.GetWndAddDeviceCallback = () => {return new Form_AddDevice(App_Global.CurrentProject, Form_AddDevice.FormModes.AddAndSelectOne); };
      // Removal goes through the project collection; the resulting CollectionChanged event then
      // calls RemoveDevice on the model, so the graphic side never edits the model directly.
      TopologyGraphic.Properties.Settings.Default.GetRemoveDeviceCallback = (IDevice dev) => { App_Global.CurrentProject.Devices2.Remove((Cfg_Device)dev); };
    }


    //#####################################################################################################################

    private void Devices_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      // Replace, Move and Reset notifications fall through both branches and change nothing in the
      // model.
      if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
      {
        foreach (IDevice newDevice in e.NewItems)
        {
          AddDevice(newDevice);
        }

      }
      else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
      {
        foreach (IDevice removedDevice in e.OldItems)
        {
          RemoveDevice(removedDevice);
        }
      }
    }
    //********************************************************

    //Otevreni TopologyTabControl diky vytvoreni Modelu
    public void OpenTopology(Model model)
    {
      // The tab shows the model's top topology as a Con_Category and uses the topology's ToString
      // as its title.
      Con_Category con = new Con_Category(model.TopTopology);
      ((Application.Current.MainWindow as Form_Main).TabControlManager).
        OpenControl(con, model.TopTopology, TabControls.TopologyTab, model.TopTopology.ToString());
      con.Unloaded += Form_Main.control_Unloaded;
      con.OpenDeviceProperties += Form_Main.OpenDeviceProperties;
      // Each call adds another handler, so removing a topology later closes its tab through
      // CloseTopologyTab.
      model.TopologyWasRemoved += CloseTopologyTab;
    }

    private void CloseTopologyTab(object sender, object topology)
    {
      // Looks among open topology tabs for the GraphicControl whose Topology equals the removed
      // object; if none is open, nothing happens.
      GraphicControl tabTopologyControl = (from x in (Application.Current.MainWindow as Form_Main).TabControlManager.OfType(TabControls.TopologyTab).OfType<TopologyGraphic.Controls.GraphicControl>() where object.Equals(x.Topology, topology) select x).FirstOrDefault();
      if (tabTopologyControl != null)
      {
        (Application.Current.MainWindow as Form_Main).TabControlManager.CloseControl(tabTopologyControl, false, false);
      }
    }




    private IDevice GetInstance(int id)
    {
      // Single throws when no project device has the id or more than one does, so ids in Devices2
      // must be unique.
      return App_Global.CurrentProject.Devices2.Single(x => (x ).Id.Equals(id));
    }

    public static void OpenTopology(Cfg_Topology topology)
    {
      // A null topology returns without opening anything.
      if (topology == null) return;

      GraphicControl ctrl = null;
      // The control type follows the topology's runtime type; a front topology also passes its
      // Device, and an unlisted type throws NotImplementedException carrying the file and line
      // taken from the stack trace.
      if (topology is Cfg_TopologyTop) ctrl = new Con_Category((Cfg_TopologyTop)topology);
      else if (topology is Cfg_TopologyMiddle) ctrl = new Con_Topology((Cfg_TopologyMiddle)topology);
      else if (topology is Cfg_TopologyFront) ctrl = new Con_DeviceDetail((topology as Cfg_TopologyFront).Device, (Cfg_TopologyFront)topology);
      else if (topology is Cfg_TopologyTemp) ctrl = new Con_Temp((Cfg_TopologyTemp)topology);
      else if (topology is Cfg_TopologySlaves) ctrl = new Con_MiosDetail((Cfg_TopologySlaves)topology);
      else throw new NotImplementedException(
          "File: " + new StackTrace(true).GetFrame(0).GetFileName() +
            "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());

      (Application.Current.MainWindow as Form_Main).TabControlManager.OpenControl(ctrl, topology, TabControls.TopologyTab, topology.ToString());
      // Handlers are attached after the tab is opened, so the Form_Main handlers receive unload
      // and device-properties requests from this control.
      ctrl.Unloaded += Form_Main.control_Unloaded;
      ctrl.OpenDeviceProperties += Form_Main.OpenDeviceProperties;
    }

    //#####################################################################################################################

    #region ReadingInfo_Section

    private bool LLDPReading(Cfg_DeviceIxneren deviceIxneren)
    {
      // The Lldp ProjectDir is saved here and written back after Dev is replaced, so the
      // replacement does not change the value the caller set.
      var cachedPath = deviceIxneren.Lldp.ProjectDir;
      // A virtual device is used only when the offlinelldp argument is set and a cache file named
      // "L_" plus the current connection string exists in the project directory; in every other
      // case a real device is created for the IP address.
      if (!(File.Exists(App_Global.CurrentProject.ProjectDir + "\\L_" + deviceIxneren.Dev.Con.ConString) && ApplicationArgs.Instance.IsArgSet("offlinelldp")))
      {
        deviceIxneren.Dev = DeviceIxneren.GetIxnerenDevice(deviceIxneren.IxnerenProduct, deviceIxneren.IxnerenVersion, ((Cfg_DeviceIp)deviceIxneren).IpConn.ToString());
      } 
      else
      {
        deviceIxneren.Dev = DeviceIxneren.GetVirtualDevice(deviceIxneren.IxnerenProduct, deviceIxneren.IxnerenVersion, ((Cfg_DeviceIp)deviceIxneren).IpConn.ToString());
      }


      // The device's own connection is kept aside and a "NEW_" connection built from the IP and
      // the device's authentication is used for LLDP; the finally block puts the original back
      // whatever happens, so RingReading later uses the normal connection.
      Devices.Connection tmpCon = deviceIxneren.Dev.Con;
      deviceIxneren.Dev.Con = Devices.Connection.NewConnection(string.Format("NEW_{0}", ((Cfg_DeviceIp)deviceIxneren).IpConn.ToString()), deviceIxneren.Authentification);

      deviceIxneren.Lldp.ProjectDir = cachedPath;


      try
      {
        // Only a NewEthIxnerenConnection is handled; any other connection type throws, and the
        // exception leaves the method through the rethrow below.
        if (deviceIxneren.Dev.Con is NewEthIxnerenConnection)
        {
          // Returns false, meaning LLDP is unsupported, when the device lacks SNMP or the local
          // table read fails; the remote table is then not read.
          if (!((Cfg_DeviceIp)deviceIxneren).IsSnmpSupported || !deviceIxneren.Lldp.Get_LLDPLocTable())
            return false;
        }
        else throw new NotImplementedException(
          "File: " + new StackTrace(true).GetFrame(0).GetFileName() +
            "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());

        // The project directory is set again before the remote table is read.
        deviceIxneren.Lldp.ProjectDir = App_Global.CurrentProject.ProjectDir;
        deviceIxneren.Lldp.Get_LLDPRemTable();
        return true;
      }
      catch (Exception e)
      {
        // Rethrowing makes the LLDP task fault, which ReadDataFromDevices reports as a connection
        // error.
        throw e;
      }
      finally
      {
        deviceIxneren.Dev.Con = tmpCon;
      }
    }

    /// <summary>
    /// Loads the device configuration from a cache file or over a login session, then turns its
    /// ring list and topology mode into TopologyProtocol entries; devices without ring support
    /// yield an empty array.
    /// </summary>
    private TopologyProtocol[] RingReading(Cfg_DeviceIxneren deviceIxneren)
    {
      var list = new List<TopologyProtocol>();

      // Set only when the configuration came from the "C_" cache file; no session is opened then,
      // so logout and disconnect are skipped later.
      bool backupConfFile = false;

      //nacitam zarizeni
      if (File.Exists(string.Concat(App_Global.CurrentProject.ProjectDir, "\\C_", deviceIxneren.Dev.Con.ConString)) && ApplicationArgs.Instance.IsArgSet("offlinelldp"))
      {
        DebugExtension.BaseConfigSerializable baseConfig = SerializableStream.Load(string.Concat(App_Global.CurrentProject.ProjectDir, "\\C_", deviceIxneren.Dev.Con.ConString)) as DebugExtension.BaseConfigSerializable;
        if (baseConfig != null)
        {
          DebugExtension.DebugExtension.CopyFrom(deviceIxneren.Dev, baseConfig.Convert());
          backupConfFile = true;
        }
      }
      else
      {
        // The login method follows the protocol detected by Connect: Pgm uses the user password,
        // SNMPv2c the write community, SNMPv3 the read user credentials.
        deviceIxneren.Dev.Connect();
        deviceIxneren.Dev.Con.sim4SkipPublic = true;
        switch (deviceIxneren.Dev.Con.ProtocolDetected)
        {
          case DevProtocol.Pgm:
            {
              deviceIxneren.Dev.Login(LoginLevelIxnerenDevice.User, deviceIxneren.Authentification.PgmUserPass);
              break;
            }
          case DevProtocol.Snmpv2c:
            {
              deviceIxneren.Dev.LoginSnmpV2c(deviceIxneren.Authentification.SNMPv2WriteCommunity);
              break;
            }
          case DevProtocol.Snmpv3:
            {
              deviceIxneren.Dev.LoginSnmpV3(
                deviceIxneren.Authentification.SNMPv3ReadUser,
                deviceIxneren.Authentification.SNMPv3ReadAuthPass, deviceIxneren.Authentification.SNMPv3ReadAuthProto,
                deviceIxneren.Authentification.SNMPv3ReadPrivPass, deviceIxneren.Authentification.SNMPv3ReadPrivProto);
              break;
            }
          default:
            {
              // An unrecognised protocol disconnects and throws, so the ring task faults and the
              // device is shown with an error status.
              deviceIxneren.Dev.Disconnect();
              throw new InvalidOperationException();
            }
        }
      }
      // nacitani rinku

      RingBaseConfig[] rings = null;
      TopologyMode? TopologyMode = null;

      // IRingList devices can report several rings; the switch-ring and G-series types report one
      // ring each and a mode only when their TopologyMode object is present.
      if (deviceIxneren.Dev is IRingList)
      {
        // Rings are copied into an array sized to the list's Count at this moment.
        rings = new RingBaseConfig[(deviceIxneren.Dev as IRingList).Rings.Count];
        for (int i = 0; i < (deviceIxneren.Dev as IRingList).Rings.Count; i++)
          rings[i] = (deviceIxneren.Dev as IRingList).Rings[i];
        TopologyMode = (deviceIxneren.Dev as IRingList).Mode;
      }
      else if (deviceIxneren.Dev is DeviceIxnerenSwitchRing)
      {
        rings = new RingBaseConfig[] { ((deviceIxneren.Dev as DeviceIxnerenSwitchRing).RingConfig) };
        if ((deviceIxneren.Dev as DeviceIxnerenSwitchRing).TopologyMode != null)
          TopologyMode = (deviceIxneren.Dev as DeviceIxnerenSwitchRing).TopologyMode.Mode;
      }
      else if (deviceIxneren.Dev is DeviceIxnerenSwitchG)
      {
        var dev = deviceIxneren.Dev as DeviceIxnerenSwitchG;
        rings = new RingBaseConfig[] { (dev.RingConfig) };
        if (dev.TopologyMode != null)
          TopologyMode = (dev.TopologyMode.Mode);
      }
      else
      {
        // Devices of any other type produce no protocol entries; the session is still closed and
        // the cache still written before the empty array is returned.
        if (!backupConfFile)
        {
          deviceIxneren.Dev.Logout();
          deviceIxneren.Dev.Disconnect();
        }

        // The cache is written only when offlinelldp is set and no "C_" file exists yet, so the
        // first run with that argument records the configuration that later runs load.
        if (!File.Exists(string.Concat(App_Global.CurrentProject.ProjectDir, "\\C_", deviceIxneren.Dev.Con.ConString)) && ApplicationArgs.Instance.IsArgSet("offlinelldp"))
        {
          IEnumerable<BaseConfig> baseConfigs = DebugExtension.DebugExtension.GetCachedValues(deviceIxneren.Dev);
          DebugExtension.BaseConfigSerializable baseConfigWrapper = new DebugExtension.BaseConfigSerializable();
          baseConfigWrapper.AddFromBaseConfigs(baseConfigs);
          SerializableStream.Save(string.Concat(App_Global.CurrentProject.ProjectDir, "\\C_", deviceIxneren.Dev.Con.ConString), baseConfigWrapper);
        }

        return list.ToArray();
      }

      // With no mode, the list stays empty even when rings were found.
      if (TopologyMode != null)
      {
        switch (TopologyMode)
        {
          case Simuland4.Devices.TopologyMode.NONE:
            {
              // NONE yields a single disabled entry with RingID -1.
              list.Add(new IxnerenRing() { RingEnabled = false, RingID = -1 }); break;
            }
          case Simuland4.Devices.TopologyMode.LAN_RINGMIX:
            {
              // LAN_RINGMIX yields one entry per ring, in ring order; for example two V54 rings,
              // one with a version and one with Version None, give an enabled entry carrying its
              // RingId followed by a disabled entry with RingID -1.
              foreach (var ring in rings)
              {
                // V54 configurations are tested before plain RingIxnerenConfig, so they take the
                // versioned branch.
                if (ring is RingIxnerenConfigV54)
                {
                  if (TopologyMode != null)
                  {
                    if ((ring as RingIxnerenConfigV54).Version != RingIxnerenVersion.None)
                    {
                      list.Add(new IxnerenRing() { RingEnabled = true, RingID = ring.RingId, RingVersion = (RingVersion)(ring as RingIxnerenConfigV54).Version });
                    }
                    else
                    {
                      list.Add(new IxnerenRing() { RingEnabled = false, RingID = -1 });
                    }
                  }
                  else if ((ring as RingIxnerenConfigV54).Version != RingIxnerenVersion.None)
                  {
                    list.Add(new IxnerenRing() { RingEnabled = true, RingID = ring.RingId, RingVersion = (RingVersion)(ring as RingIxnerenConfigV54).Version });
                  }
                  else
                  {
                    list.Add(new IxnerenRing() { RingEnabled = false, RingID = -1 });
                  }
                }
                else if (ring is RingIxnerenConfig)
                {
                  // Older configurations have no version field; enabled rings are reported as v1.
                  if ((ring as RingIxnerenConfig).Enabled)
                    list.Add(new IxnerenRing() { RingEnabled = true, RingID = ring.RingId, RingVersion = RingVersion.v1 });
                  else
                    list.Add(new IxnerenRing() { RingEnabled = false, RingID = -1 });
                }
                else
                {
                  // Any other ring configuration type aborts the reading and faults the ring task.
                  throw new Exception("Nemohu rozpoznat verzi RING.ring: " + ring.GetType());
                }
              }
              break;
            }
          case Simuland4.Devices.TopologyMode.M_RSTP:
            {
              // M_RSTP yields one enabled RSTP entry and ignores the ring list.
              list.Add(new RstpProtocol() { Enabled = true, RstpProtocolType = RstpProtocolTypes.RSTP });
              break;
            }
          default:
            {
              // Other mode values add no entry.
              Debugger.Break();
              break;
            }
        }
      }

      // Only a session opened above is closed; cached reads skip this.
      if (!backupConfFile)
      {
        deviceIxneren.Dev.Logout();
        deviceIxneren.Dev.Disconnect();
      }


      // Same cache write as the early-return branch, done after the session has closed.
      if (!File.Exists(string.Concat(App_Global.CurrentProject.ProjectDir, "\\C_", deviceIxneren.Dev.Con.ConString)) && ApplicationArgs.Instance.IsArgSet("offlinelldp"))
      {
        IEnumerable<BaseConfig> baseConfigs = DebugExtension.DebugExtension.GetCachedValues(deviceIxneren.Dev);
        DebugExtension.BaseConfigSerializable baseConfigWrapper = new DebugExtension.BaseConfigSerializable();
        baseConfigWrapper.AddFromBaseConfigs(baseConfigs);
        SerializableStream.Save(string.Concat(App_Global.CurrentProject.ProjectDir, "\\C_", deviceIxneren.Dev.Con.ConString), baseConfigWrapper);
      }

      return list.ToArray();
    }

    #endregion ReadingInfo_Section

    //#####################################################################################################################

    private void ReadTopologyInfo(IEnumerable<IDevice> inputDevices)
    {
      // Only project devices of type Cfg_DeviceIxneren whose Id matches an input device are read;
      // other devices are dropped silently.
      var cfgDevices = new List<Cfg_DeviceIxneren>();

      foreach (var idev in inputDevices)
      {
        var w = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>().Where(x => (x).Id.Equals((idev).Id)).SingleOrDefault();
        if (w != null) cfgDevices.Add(w);
      }

      // Each item starts in the Reading state; this collection becomes the form's ItemSource, from
      // which ReadDataFromDevices takes the device list.
      var infoList = new System.Collections.ObjectModel.ObservableCollection<InfoItem>();
      foreach (var cfgdeviceIxneren in cfgDevices)
      {
        infoList.Add(new InfoItem(cfgdeviceIxneren) { Msg = TM_Progress.Reading });
      }

      // Every call builds a new form and wires its OK, abort and refresh events to this instance.
      _readingForm = new Form_ReadingInfo(infoList);
      _readingForm.OkClicked += readingForm_OkClicked;
      _readingForm.AbortEvent += readingForm_Abort;
      _readingForm.RefreshAllEvent += readingForm_RefreshAll;

      // Filled on the UI thread by ReadDataFromDevices and read by the OK handler.
      _readingForm.Result = new Dictionary<IDevice, TopologyProtocol[]>();
      _readingForm.Owner = Application.Current.MainWindow;
      _readingForm.Show();
      // Start runs synchronously on the dispatcher before the reading thread exists.
      Application.Current.Dispatcher.Invoke(new Action(() => { _readingForm.Start(); }));
      readingThread = new Thread(() => { ReadDataFromDevices(_readingForm); });
      readingThread.Start();

    }

    private void ReadDataFromDevices(Form_ReadingInfo readingForm)
    {
      // Devices come from the form's items, so a refresh reads the same set again.
      var infoList = readingForm.ItemSource;
      IEnumerable<Cfg_DeviceIxneren> cfgDevices = (from x in infoList select x.Device).OfType<Cfg_DeviceIxneren>();
      // Each run gets its own token source, overwriting the one RefreshAll created.
      tokenSource = new CancellationTokenSource();

      var ct = tokenSource.Token;
      try
      {
        // Devices are read concurrently; for each one LLDP reading finishes before ring reading
        // starts, and this thread blocks until every device is done.
        Parallel.ForEach(cfgDevices, cfgdeviceIxneren =>
        {
          // Devices without SNMP are not contacted; they are marked LLDP-unsupported and get no
          // Result entry.
          if (cfgdeviceIxneren.IsSnmpSupported)
          {
            cfgdeviceIxneren.Lldp.ProjectDir = App_Global.CurrentProject.ProjectDir;
            // Wait(ct) throws once the token is cancelled, even if the task itself is still
            // running.
            Task<bool> task1 = Task<bool>.Factory.StartNew(() => LLDPReading(cfgdeviceIxneren), ct, TaskCreationOptions.AttachedToParent, TaskScheduler.Current);
            try
            {
              task1.Wait(ct);
              // A cancellation that arrives after the task has finished still counts as Stopped.
              if (ct.IsCancellationRequested) throw new TaskCanceledException();
            }
            catch (Exception)
            {
              // UI changes go through BeginInvoke because this runs on a worker thread; Single
              // expects each device to appear exactly once in the item list.
              if (ct.IsCancellationRequested)
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                  infoList.Single(x => (x.Device).Equals(cfgdeviceIxneren)).Msg = TM_Text.Stopped;
                  readingForm.AddLog(string.Format("{0} {1}, IP: {2}, {3}", TM_Text.Product, (cfgdeviceIxneren).Product, (cfgdeviceIxneren).Ip.ToString(), TM_Text.ReadingWasStopped), LogImageType.Warning);
                }));
              else
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                  infoList.Single(x => (x.Device).Equals(cfgdeviceIxneren)).Msg = TM_Text.ConnectionError;
                  readingForm.AddLog(string.Format("{0} {1}, IP: {2}, {3}!!",
                  TM_Text.Product, (cfgdeviceIxneren).Product, (cfgdeviceIxneren).Ip.ToString(), TM_Text.DeviceIsUnreachable), LogImageType.Error);
                }));
              // Returning ends only this device's iteration; the others continue.
              return;
            }
            // Ring reading also runs when LLDP reading returned false; only an LLDP exception
            // skips it.
            Task<TopologyProtocol[]> task2 = Task<TopologyProtocol[]>.Factory.StartNew(() => RingReading(cfgdeviceIxneren), ct, TaskCreationOptions.AttachedToParent, TaskScheduler.Current);
            try
            {
              task2.Wait(ct);
              if (ct.IsCancellationRequested) throw new TaskCanceledException();
              // The indexer overwrites an earlier entry for the same device, so a refresh replaces
              // that device's result.
              Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                  (readingForm.Result as Dictionary<IDevice, TopologyProtocol[]>)[(IDevice)cfgdeviceIxneren] = task2.Result;
                }

              ));
            }
            catch (Exception)
            {
              if (ct.IsCancellationRequested)
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                  infoList.Single(x => (x.Device).Equals(cfgdeviceIxneren)).Msg = TM_Text.Stopped;
                  readingForm.AddLog(string.Format("{0} {1}, IP: {2}, {3}", TM_Text.Product, (cfgdeviceIxneren).Product, (cfgdeviceIxneren).Ip.ToString(), TM_Text.ReadingWasStopped), LogImageType.Warning);
                }));
              else
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                  // A ring reading failure is shown as a progress error, whereas an LLDP failure
                  // is shown as a connection error.
                  infoList.Single(x => (x.Device).Equals(cfgdeviceIxneren)).Msg = TM_Progress.Error;
                  readingForm.AddLog(string.Format("{0} {1}, IP: {2}, {3}!",
                  TM_Text.Product, (cfgdeviceIxneren).Product, (cfgdeviceIxneren).Ip.ToString(), TM_Text.DeviceIsUnreachable), LogImageType.Error);
                }));
              return;
            }


            // The final status reflects only the LLDP result: a false result shows
            // LLDP-unsupported even though the ring result was already stored.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
              {
                if (!task1.Result)
                {
                  infoList.Single(x => (x.Device).Equals(cfgdeviceIxneren)).Msg = TM_Text.LLDP_unsupported_short;
                  readingForm.AddLog(string.Format("{0} {1}, IP: {2}, {3}!",
                        TM_Text.Product, (cfgdeviceIxneren).Product, (cfgdeviceIxneren).Ip.ToString(), TM_Text.LLDP_unsupported_long), LogImageType.Warning);
                }
                else
                {
                  infoList.Single(x => (x.Device).Equals(cfgdeviceIxneren)).Msg = TM_Text.Ok;
                  readingForm.AddLog(string.Format("{0} {1}, IP: {2}, OK.",
                        TM_Text.Product, (cfgdeviceIxneren).Product, (cfgdeviceIxneren).Ip.ToString()), LogImageType.OK);
                }
              }));
          }
          else
          {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
              infoList.Single(x => (x.Device).Equals(cfgdeviceIxneren)).Msg = TM_Text.LLDP_unsupported_short;
              readingForm.AddLog(string.Format("{0} {1}, IP: {2}, {3}!",
              TM_Text.Product, (cfgdeviceIxneren).Product, (cfgdeviceIxneren).Ip.ToString(), TM_Text.LLDP_unsupported_long), LogImageType.Warning);
            }));
          }
        });
        // Stop is posted only after every device iteration has returned.
        Application.Current.Dispatcher.Invoke(new Action(() => { _readingForm.Stop(); }));
      }
      catch (ThreadAbortException)
      {
        // Aborting the thread cancels the pending tasks; any other exception ends the run silently
        // and skips the Stop call above.
        tokenSource.Cancel();           //Cancel tasks
      }
      catch (Exception)
      {
      }
    }

    //#####################################################################################################################

    private void readingForm_Abort(object sender, EventArgs e)
    {
      // Acts only while a reading thread runs: cancelling first makes the per-device waits throw
      // before the form switches to its aborted state.
      if (readingThread.IsAlive) { tokenSource.Cancel(); (sender as Form_ReadingInfo).Abort(); }
    }

    private void readingForm_RefreshAll(object sender, EventArgs e)
    {
      // Restart runs on the dispatcher, and a new thread then reads into the same form, keeping
      // its Result dictionary.
      Application.Current.Dispatcher.Invoke(new Action(() => { _readingForm.Restart(); }));
      tokenSource = new CancellationTokenSource();
      readingThread = new Thread(() => { ReadDataFromDevices(_readingForm); });

      readingThread.Start();
    }

    private void readingForm_OkClicked(object sender, EventArgs e)
    {
      // The dictionary filled during reading; it may lack devices that failed or were skipped.
      var result = (Dictionary<IDevice, TopologyProtocol[]>)(sender as Form_ReadingInfo).Result;

      // With offlinelldp, the device order is fixed across runs: the first run saves the result's
      // key Ids to "T_ORDER", and later runs rebuild the result in that saved order.
      if (ApplicationArgs.Instance.IsArgSet("offlinelldp"))
      {
        if (File.Exists(App_Global.CurrentProject.ProjectDir + "\\T_ORDER"))
        {
          var list = (List<int>)SerializableStream.Load(App_Global.CurrentProject.ProjectDir + "\\T_ORDER");

          if (list != null)
          {
            var newDict = new Dictionary<IDevice, TopologyProtocol[]>();

            foreach (int devId in list)
            {
              // A missing Id yields the default pair, which the comparison skips; devices absent
              // from the saved list drop out. For example, saved [3, 1] and keys {1, 2, 3} give
              // entries 3 then 1, and 2 is dropped.
              var one = result.SingleOrDefault(x => x.Key.Id == devId);
              if (!one.Equals(new KeyValuePair<IDevice, TopologyProtocol[]>()))
              {
                newDict.Add(one.Key, one.Value);
              }

            }
            result = newDict;
          }

        }
        else
        {
          List<int> list = new List<int>();
          foreach (var item in result)
          {
            list.Add(item.Key.Id);
          }

          SerializableStream.Save(App_Global.CurrentProject.ProjectDir + "\\T_ORDER", list);
        }

      }

      // Builds into Model.Instance, which is still the model installed by DetermineTopology.
      CreateTopology(result);

      // When another model was active before, the new content is imported into it and it becomes
      // the singleton again; otherwise the new model is marked loaded and opened in a tab.
      if (!_oldModel.Equals(Model.Instance))
      {
        _oldModel.ImportModel(Model.Instance);
        Model.Instance = _oldModel;
      }
      else
      {
        Model.Instance.IsLoaded = true;

        OpenTopology(Model.Instance);
      }
    }

    #region AutoPaste

    /// <summary>
    /// A non-null ring creates a ring topology that receives the device's mini block; a null ring
    /// places the block in the top topology. Blocks are flagged for automatic insertion.
    /// </summary>
    [Obsolete]
    private void PasteToTopology(Dictionary<IDevice, IxnerenRing> deviceRingPairInfo)
    {
      foreach (var p in deviceRingPairInfo)
      {
        if (p.Value != null)
        {
          Cfg_Topology topologyRing = Model.Instance.AddRing(p.Value).Topology;
          Cfg_BlockDev block = Model.Instance.GetBlockDevMini(p.Key);

          if (block != null)
          {
            block.InsertAutomatically = true;
            topologyRing.TopologyManager.AddBlock(block);
          }
        }
        else
        {
          Cfg_BlockDev block = Model.Instance.GetBlockDevMini(p.Key);
          block.InsertAutomatically = true;
          Model.Instance.TopTopology.TopologyManager.AddBlock(block);
        }
      }
    }

    #endregion AutoPaste

    //********************************************************************

    #region ConnectionsSection

    private static IEnumerable<TopologyGraphic.Global.Connection> ConvertToConnection(
  IEnumerable<KeyValuePair<LldpLocalDevice, Cfg_DeviceIxneren>> localLLDP_DeviceKeyPair,
  IEnumerable<KeyValuePair<LldpRemoteDevice, Cfg_DeviceIxneren>> remoteLLDP_DeviceKeyPair)
    {
      // Each remote LLDP entry becomes at most one connection: Head is the device that recorded
      // the entry, and Tail is the device whose local LLDP data equals it.
      var retVal = new List<TopologyGraphic.Global.Connection>();
      foreach (var remoteLLDP_Device in remoteLLDP_DeviceKeyPair)
      {
        try
        {
          IDevice remoteDevice = remoteLLDP_Device.Value;
          IDevice localDevice = null;

          var rLLDP_DL_KeyPair = localLLDP_DeviceKeyPair.Where(x => (x.Key).Equals(remoteLLDP_Device.Key));
          // Anything other than exactly one matching local entry skips this remote entry.
          if (rLLDP_DL_KeyPair.Count() == 1)
          {
            localDevice = rLLDP_DL_KeyPair.First().Value;
          }
          else continue;

          // Looks up the recording device's own local entry to find the port on its side.
          rLLDP_DL_KeyPair = localLLDP_DeviceKeyPair.Where(x => (x.Value).Equals(remoteLLDP_Device.Value));

          string localPortId = "";
          if (rLLDP_DL_KeyPair.Count() == 1)
          {
            // bIfIdx is treated as 1-based, so an index of 3 reads PortId[2]; if the lookup above
            // did not find exactly one entry, the port stays empty.
            localPortId = Encoding.Default.GetString((rLLDP_DL_KeyPair.First().Key.PortId[remoteLLDP_Device.Key.PortId.bIfIdx - 1] as Simuland4.Devices.LldpTlv).Data);
          }
          string remotePortId = Encoding.Default.GetString((remoteLLDP_Device.Key.PortId as Simuland4.Devices.LldpTlv).Data);

          // NUL padding in the decoded TLV data is removed so port names compare and display as
          // text.
          localPortId = localPortId.Replace("\0", "");
          remotePortId = remotePortId.Replace("\0", "");

          if (remoteDevice != null && localDevice != null)
          {
            TopologyGraphic.Global.Connection con = new TopologyGraphic.Global.Connection();
            con.Head = remoteDevice;
            con.Tail = localDevice;
            con.HeadPort = localPortId;
            con.TailPort = remotePortId;
            retVal.Add(con);
          }
        }
        catch (Exception) { }
      }

      // Duplicates are removed according to ConnectionComparer's equality; the result is evaluated
      // lazily over retVal.
      return retVal.Distinct(new ConnectionComparer());
    }

    /// <summary>
    /// Builds the same LLDP lookup tables as the instance ConvertToConnection, clears the automatic
    /// connections and refreshes routing.
    /// </summary>
    [Obsolete]
    private void EvaluateTopologyInfo(Dictionary<IDevice, IxnerenRing> deviceRingPairInfo)
    {
      var lldpLocalDict = new Dictionary<LldpLocalDevice, Cfg_DeviceIxneren>();
      var lldpRemoteDict = new Dictionary<LldpRemoteDevice, Cfg_DeviceIxneren>();

      foreach (var p in deviceRingPairInfo)
      {

        if (p.Key is Cfg_DeviceIxneren)
        {
          Cfg_DeviceIxneren dev = (Cfg_DeviceIxneren)p.Key;
          lldpLocalDict.Add(dev.Lldp.Local, dev);
          foreach (var remote in dev.Lldp.Remote)
          {
            lldpRemoteDict.Add(remote, dev);

          }
        }

      }


      var bportcons = new List<KeyValuePair<LldpRemoteDevice, Cfg_DeviceIxneren>>();

      foreach (var device in from x in deviceRingPairInfo where x.Value == null select x.Key)
      {
        foreach (var d in lldpRemoteDict.Where(x => (x.Value).Equals((object)device)))
        {
          bportcons.Add(d);
        }
      }

      Model.Instance.RemoveAutoConnections();
      foreach (var con in ConvertToConnection(lldpLocalDict, lldpRemoteDict))
      {
      }
      Model.Instance.RefreshRouting();

    }

    /// <summary>
    /// Builds LLDP lookup tables from every Cfg_DeviceIxneren key; Dictionary.Add throws if two
    /// devices report equal local data or the same remote entry, and that exception is not caught
    /// in CreateTopology.
    /// </summary>
    private IEnumerable<TopologyGraphic.Global.Connection> ConvertToConnection(Dictionary<IDevice, TopologyProtocol[]> deviceRingPairInfo)
    {
      var lldpLocalDict = new Dictionary<LldpLocalDevice, Cfg_DeviceIxneren>();
      var lldpRemoteDict = new Dictionary<LldpRemoteDevice, Cfg_DeviceIxneren>();

      foreach (var p in deviceRingPairInfo)
      {
        if (p.Key is Cfg_DeviceIxneren)
        {
          Cfg_DeviceIxneren dev = (Cfg_DeviceIxneren)p.Key;
          lldpLocalDict.Add(dev.Lldp.Local, dev);
          foreach (var remote in dev.Lldp.Remote)
          {
            lldpRemoteDict.Add(remote, dev);

          }
        }

      }


      var bportcons = new List<KeyValuePair<LldpRemoteDevice, Cfg_DeviceIxneren>>();

      foreach (var device in from x in deviceRingPairInfo where x.Value == null select x.Key)
      {
        foreach (var d in lldpRemoteDict.Where(x => (x.Value).Equals((object)device)))
        {
          bportcons.Add(d);
        }
      }

      // Computing connections also clears the model's existing automatic connections before
      // CreateTopology adds the new ones.
      Model.Instance.RemoveAutoConnections();
      return ConvertToConnection(lldpLocalDict, lldpRemoteDict);
    }
    #endregion ConnectionsSection

    //#####################################################################################################################

    #region MainCall

    public void DetermineTopology(Model model)
    {
      // The current model is saved first so the OK handler can merge into it; this method returns
      // as soon as the reading thread starts.
      _oldModel = Model.Instance;
      Model.Instance = model;
      ReadTopologyInfo(Model.Instance.Devices);
    }

    /// <summary>
    /// Rings and RSTP come from the protocol arrays, temporary topologies and neighbours from the
    /// LLDP connections, then the top level is built and the connections are added; the lazy
    /// connections sequence is enumerated again by each step that uses it.
    /// </summary>
    public void CreateTopology(Dictionary<IDevice, TopologyProtocol[]> deviceRingPairInfo)
    {
      var connections = ConvertToConnection(deviceRingPairInfo);


      try
      {
        Model.Instance.CreateRings(deviceRingPairInfo);
        Model.Instance.CreateRstp(deviceRingPairInfo);
        Model.Instance.CreateTemps(connections);

        Model.Instance.CreateNeighbors(connections);
        Model.Instance.CreateTop();
        Model.Instance.AddConnections(connections);
      }
      catch (Exception)
      {
        // Any failure shows one error message; steps that finished before it keep their changes in
        // the model.
        WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.TopologyBuildFailed, TM_Text.Simuland, Share.MessageBox.MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }
    #endregion MainCall

    //#####################################################################################################################

    #region DynamicTopologyChange
    public void AddDevice(IDevice device)
    {
      // Targets whichever model is current, so between DetermineTopology and OK, project changes
      // go to the new model.
      Model.Instance.AddDevice(device);
    }

    public bool RemoveDevice(IDevice device)
    {
      // Returns the model's own result for the removal.
      return Model.Instance.RemoveDevice(device);
    }

    #endregion DynamicTopologyChange

  }
}
