/*
 * Searches the network for devices that can take a firmware upgrade. A dedicated background thread
 * drains a queue of jobs every 500 ms, and most handlers only add work to that queue, so the
 * running-task counter is changed only inside queued jobs. StartUpgradeSearchAsync starts the
 * thread, which hooks the internal delegate wiring, loads the project devices, probes each of them
 * by address and runs a network broadcast. Each answering address is read in a worker task, merged
 * into a dictionary keyed by serial and connection address, and then handed on to a MIOS module
 * scan. OverallSearchCompleted is raised when the counter returns to zero. Refresh restarts the
 * search, and Abort or the timeout cancels all of it through one shared cancellation source.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using DeviceGenerator;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Models
{

    /// <summary>
    /// Trida modelu pro hledani updatovatelnych zarizeni
    /// </summary>
    public class M_UpgradeSearch
    {
        /// <summary>
        /// Udalost provadejici se na zacatku hledani updatovatelnych zarizeni
        /// </summary>
        public Action DeviceSearchStarted;

        /// <summary>
        /// Udalost provadejici se na konci hledani updatovatelnych zarizeni
        /// </summary>
        public Action DeviceSearchCompleted;

        /// <summary>
        /// Udalost provadejici se na konci celeho hledani
        /// </summary>
        public Action OverallSearchCompleted;

        /// <summary>
        /// Udalost provadejici se po dalsim dokonceni dilcich asynchronnich ukolu
        /// </summary>
        public Action TaskDone;

        /// <summary>
        /// Udalost provadejici se na konci cteni PGM informaci jednoho porizeni
        /// </summary>
        public Action<Cfg_DeviceIp> PgmReadingCompleted;

        /// <summary>
        /// Udalost provadejici se na konci celeho MIOS hledani
        /// </summary>
        public Action MiosSearchCompleted;

        /// <summary>
        /// Udalost provadejici se po nalezeni validniho (updatovatelneho) zarizeni
        /// </summary>
        public Action<Cfg_DeviceIp> ValidateResults;

        /// <summary>
        /// Udalost provadejici se na pridani nove fronty dokumentu
        /// </summary>
        public Action FoundQueueuAdded;
        /// <summary>
        /// Udalost provadejici se na pridani noveho claenu (Cfg_DeviceIp/IxnerenFound) do seznamu found dokumentu
        /// </summary>
        public Action<Cfg_DeviceIp> FoundDevicesAdded;
        /// <summary>
        /// Udalost provadejici se na pridani novych clenu (Cfg_DeviceIxneren) do seznamu projektovych dokumentu
        /// </summary>
        public Action AddProjectDevices;

        /// <summary>
        /// Timer pro nastaveni maximalni doby hledani
        /// </summary>
        private readonly DispatcherTimer _deviceSearchTimeout;

        /// <summary>
        /// Seznam ukolu pro procesu hledani projektovych zarizeni
        /// </summary>
        private List<Task> _projectDevicesTasks;

        /// <summary>
        /// Pocitadlo ukolu provadejici se v danem momentu
        /// </summary>
        private int runningTasks;

        /// <summary>
        /// Fronta ukolu pro procesu hledani updatovatelnych zarizeni
        /// </summary>
        private ConcurrentQueue<Action> _searchOverseerTasks;

        /// <summary>
        /// Rada do ktere se pridavaji nalezena zarizeni
        /// </summary>
        private ConcurrentQueue<Cfg_DeviceIxnerenFound> _deviceFoundQueue;

        /// <summary>
        /// Fronta do ktere se pridavaji nalezena zarizeni
        /// </summary>
        public ConcurrentQueue<Cfg_DeviceIxnerenFound> DeviceFoundQueue
        {
            // Returns whatever queue instance the field holds now. Abort and UpgradeSearchRefresh
            // swap in a new queue, so a reference taken before a reset keeps pointing at the
            // discarded queue.
            get
            {
                return _deviceFoundQueue;
            }
        }

        /// <summary>
        /// Slovni k udrzovani uniknoupech hodnot hashu z Cfg_DeviceIxnerenFound
        /// </summary>
        private ConcurrentDictionary<int, Cfg_DeviceIxnerenFound> _foundDevices;

        /// <summary>
        /// Seznam projektovych zarizeni
        /// </summary>
        private List<Cfg_DeviceIxnerenFound> _projectDevices;

        /// <summary>
        /// Prostredek pro blokovani ukolu spojenych s timto procesem
        /// </summary>
        private CancellationTokenSource _tokenSource;

        /// <summary>
        /// Vlakno celeho procesu hledani
        /// </summary>
        private readonly Thread _searchOverseer;

        private const string PRODUCT_OID = "1.3.6.1.4.1.38616.1.1.1.0";
        private const string SERIAL_OID = "1.3.6.1.4.1.38616.1.1.2.0";
        private const string FIRMWARE_OID = "1.3.6.1.4.1.38616.1.1.3.0";
        private const string DESCRIPTION_OID = "1.3.6.1.4.1.38616.1.1.4.0";
        private const string PRODUCT_ID_OID = "1.3.6.1.4.1.38616.1.1.6.0";
        private const string CPU_ID_OID = "1.3.6.1.4.1.38616.1.1.10.1.0";
        private const string CPU_REVISION_OID = "1.3.6.1.4.1.38616.1.1.10.2.0";
        private const string MAC_ADDR_OID = "1.3.6.1.4.1.38616.1.1.20.0";
        private const string FIRMWARE_SUBVERSION_OID = "1.3.6.1.4.1.38616.1.1.30.0";
        private const string FIRMWARE_MAJORVERSION_OID = "1.3.6.1.4.1.38616.1.1.32.0";

        /// <summary>
        /// Polled by the overseer loop once per pass. Setting it true ends the loop after the
        /// current batch of jobs and at most one 500 ms sleep; the thread then unhooks its handlers
        /// and calls Abort.
        /// </summary>
        public bool FormIsClosing { get; set; }

        // Konstruktor
        public M_UpgradeSearch()
        {
            _projectDevicesTasks = new List<Task>();

            _projectDevices = new List<Cfg_DeviceIxnerenFound>();
            _searchOverseerTasks = new ConcurrentQueue<Action>();
            _deviceFoundQueue = new ConcurrentQueue<Cfg_DeviceIxnerenFound>();
            _foundDevices = new ConcurrentDictionary<int, Cfg_DeviceIxnerenFound>();
            // A DispatcherTimer raises Tick through the dispatcher of the thread that creates it.
            // That is the thread constructing this model, not the overseer thread, which is why
            // SearchTimeoutExpired only enqueues Abort.
            _deviceSearchTimeout = new DispatcherTimer();
            _tokenSource = new CancellationTokenSource();


            // The thread is built here but not started. A Thread cannot be started twice, so
            // StartUpgradeSearchAsync works once per instance and Refresh is the way to run
            // another search. IsBackground keeps the thread from holding the process open.
            _searchOverseer = new Thread(UpgradeSearchThreadRun)
            {
                Name = "searchOverseer Thread",
                IsBackground = true
            };

            runningTasks = 0;
        }

        /// <summary>
        /// Funkce obsahujici celkovou logiku hledani updatovatelych zarizeni
        /// </summary>
        /// <param name="timeoutSeconds">casovy interval maximalni doby hledani</param>
        private void UpgradeSearchThreadRun(object timeoutSeconds)
        {
            // The boxed argument must be an int, as StartUpgradeSearchAsync passes. Zero leaves
            // the timer interval untouched; 30, for example, gives an interval of 30 seconds,
            // after which the Tick queues Abort.
            if ((int)timeoutSeconds != 0)
            {
                _deviceSearchTimeout.Interval = new TimeSpan(0, 0, (int)timeoutSeconds);
            }

            // Handlers are attached before ThreadStart because ThreadStart raises
            // AddProjectDevices and DeviceSearchStarted, and with nothing attached those raises
            // would do nothing.
            HookEventHandlers();

            ThreadStart();

            // Jobs run one after another on this thread. This keeps the ++ and -- on runningTasks,
            // and the exists-then-AddOrUpdate pair in FoundDevicesAddOrUpdate, from interleaving
            // with each other.
            while (!FormIsClosing)
            {
                //
                // HANDLE OVERSEER EVENT QUEUE
                //
                while (_searchOverseerTasks.TryDequeue(out var task))
                {
                    // Null entries are skipped. The queue field is read again on each TryDequeue,
                    // so when Refresh or Abort swaps in a new queue, the loop drains the new one
                    // and jobs left in the old one never run.
                    if (task == null)
                        continue;

                    // Exceptions from a job are not caught by this loop, so a job that can fail
                    // must handle that itself.
                    task.Invoke();
                }

                //
                // SLEEP
                //
                Thread.Sleep(500);
            }

            //
            // CLEAN UP
            //
            UnhookEventHandlers();
            // Abort cancels running tasks, empties the collections and raises
            // OverallSearchCompleted once more as the thread ends.
            Abort();
            _searchOverseer.Abort();
        }

        /// <summary>
        /// Funkce pro refresh seznamu updatovatelnych zarizeni
        /// </summary>
        public void Refresh()
        {
            // Cancelling first stops the worker tasks of the current run, and the fresh queue
            // drops every job not yet run. The reset job below is therefore the next thing the
            // overseer does, whatever thread called Refresh.
            _tokenSource.Cancel();
            _searchOverseerTasks = new ConcurrentQueue<Action>();

            _searchOverseerTasks.Enqueue(() =>
            {
                // The reset comes before the restart because UpgradeSearchRefresh creates a new
                // token source; without it, the jobs and tasks that ThreadStart sets off would
                // start already cancelled.
                UpgradeSearchRefresh();
                ThreadStart();
            });
        }

        /// <summary>
        /// Funkce zajisti opetovne nastaveni jazyka vlakna a spusteni event handleru s timerem pro ukonceni hledani
        /// </summary>
        private void ThreadStart()
        {
            C_ShareGlobal.SetThreadLanguage();

            // Order matters here: AddProjectDevices queues the job that fills _projectDevices
            // before DeviceSearchStarted queues the probing job. Jobs run in FIFO order, so the
            // probing job sees the full project list.
            OnAddProjectDevices();
            OnDeviceSearchStarted();

            // The timeout counts from here. If it ticks before the counter reaches zero, the
            // queued Abort ends the search.
            _deviceSearchTimeout.Start();
        }

        /// <summary>
        /// Metoda pro pridani projektovych zarizeni do listu _projectDevices z globalni projektu aplikace
        /// </summary>
        public void AddDevicesFromCurrentProject()
        {
            // The whole job runs on the overseer thread and blocks it in Task.WaitAll until every
            // project-device task ends, so no other queued job runs in the meantime.
            _searchOverseerTasks.Enqueue(() =>
            {
                // OfType keeps only the Cfg_DeviceIxneren entries of the current project; any
                // other kind of entry in Devices2 is ignored.
                foreach (Cfg_DeviceIxneren device in App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>())
                {
                    // One task per project device wraps it in a found-device record. The token is
                    // passed to StartNew, so a task not yet started when the search is cancelled
                    // never runs and ends as Canceled.
                    var task = Task.Factory.StartNew(() =>
                    {
                        ThrowIfCancellationRequested(_tokenSource.Token);

                        // Pool threads are reused, so the name is given only to a thread that has
                        // none yet.
                        if (Thread.CurrentThread.Name == null)
                            Thread.CurrentThread.Name = "Project Devices Task";

                        ThrowIfCancellationRequested(_tokenSource.Token);

                        var foundDev = new Cfg_DeviceIxnerenFound(device)
                        {
                            IsInProject = true
                        };

                        // Project entries start marked not alive. FoundDevicesAddOrUpdate keeps
                        // that false instead of treating the entry as a live sighting.
                        foundDev.IsAlive = false;

                        ThrowIfCancellationRequested(_tokenSource.Token);

                        // The probe address comes from IpConn. StartDeviceSearch later passes this
                        // same IPAddress object to the read.
                        foundDev.Ip = foundDev.IpConn;

                        ThrowIfCancellationRequested(_tokenSource.Token);

                        return foundDev;

                    }, _tokenSource.Token);

                    _projectDevicesTasks.Add(task);
                }

                try
                {
                    // Once all tasks have finished, WaitAll throws AggregateException if any of
                    // them was cancelled or faulted. The catch lets the loop below keep the ones
                    // that completed.
                    Task.WaitAll(_projectDevicesTasks.ToArray());
                }
                catch (AggregateException)
                {
                    // Tasks that did not complete are skipped below.
                }

                // Every item in the list was created above as Task<Cfg_DeviceIxnerenFound>, so the
                // Cast succeeds. Only tasks in RanToCompletion have a Result that can be read
                // without throwing.
                foreach (Task<Cfg_DeviceIxnerenFound> task in _projectDevicesTasks.Cast<Task<Cfg_DeviceIxnerenFound>>())
                {
                    if (task.Status == TaskStatus.RanToCompletion)
                        _projectDevices.Add(task.Result);
                }

                // A new list is made so that a later run of this job neither waits on nor re-adds
                // the tasks from this one.
                _projectDevicesTasks = new List<Task>();
            });
        }

        /// <summary>
        /// Metoda pro refresh hledani updatovatelnych zarizeni
        /// </summary>
        private void UpgradeSearchRefresh()
        {
            // Unhooking and then hooking again keeps each handler attached exactly once, because
            // += alone would attach a second copy. It also brings back the external broadcast
            // handlers, which DeviceSearchCompleted removed in the previous run.
            UnhookEventHandlers();

            _deviceSearchTimeout.Stop();
            // These fresh collections drop every result of the previous run; runningTasks goes
            // back to zero for the same reason.
            _deviceFoundQueue = new ConcurrentQueue<Cfg_DeviceIxnerenFound>();
            _foundDevices = new ConcurrentDictionary<int, Cfg_DeviceIxnerenFound>();
            _projectDevices = new List<Cfg_DeviceIxnerenFound>();

            runningTasks = 0;

            // The old source stays cancelled after Refresh; a new one lets the next run's tasks
            // start.
            _tokenSource = new CancellationTokenSource();

            HookEventHandlers();
        }

        /// <summary>
        /// Funkce pro spusteni asynchunniho hledani updatovatelnych zarizeni
        /// </summary>
        /// <param name="timeoutSeconds">casovy interval maximalni doby hledani</param>
        public void StartUpgradeSearchAsync(int timeoutSeconds)
        {
            // Starts the overseer thread with the timeout boxed as its argument. Thread.Start
            // throws ThreadStateException on a second call, so this can be used only once per
            // instance.
            _searchOverseer.Start(timeoutSeconds);
        }

        /// <summary>
        /// Funkce zajisti start hledani projektovych zarizeni pomoci tcp spojeni a POSLANI paketu PING na porizeni v Boot modu.
        /// A zaroven ve stejny cas spusti broadcast vyhledavani pro vyhledani vsech dostupnych zarizeni v siti. 
        /// </summary>
        private void StartDeviceSearch()
        {
            // Runs as a job after the project-device job, so _projectDevices is already filled.
            // The probes are only queued here: each call below enqueues a job of its own.
            _searchOverseerTasks.Enqueue(() =>
            {

                foreach (Cfg_DeviceIxnerenFound device in _projectDevices)
                {
                    // Every project device is probed as a normally running device, with bootloader
                    // version -1 for unknown. Devices whose product maps to the Mios project get a
                    // second probe in boot mode, and FoundDevicesAddOrUpdate merges the two reads
                    // when their serial and address key match.
                    EthIxnerenConnectionDeviceFound(device.Ip, -1, false);

                    try
                    {
                        if (device.IxnerenProduct.GetProjectFromProduct() == E_Projects.Mios)
                        {
                            EthIxnerenConnectionDeviceInBootFound(device.Ip, -1, false);
                        }
                    }
                    catch (Exception e)
                    {
                        // A product that cannot be mapped only breaks into an attached debugger;
                        // the device has still had its normal probe above.
                        if (System.Diagnostics.Debugger.IsAttached)
                            System.Diagnostics.Debugger.Break();
                    }
                }

                // The broadcast counts as one running task. The probe jobs queued above sit ahead
                // of any DecreaseTasks the broadcast can later queue, so their own increments
                // happen before the counter can reach zero.
                runningTasks++;

                Task.Factory.StartNew(() =>
                {
                    // LongRunning asks the default scheduler for a dedicated thread, rather than a
                    // pool thread, for this call.
                    StarBroadcast(_tokenSource.Token);
                }, _tokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            });
        }

        /// <summary>
        /// Metoda na start broadcast vyhledavani pro vyhledani vsech dostupnych zarizeni v siti a overeni jejich Ip
        /// </summary>
        private void StarBroadcast(CancellationToken token)
        {
            ThrowIfCancellationRequested(token);

            // Answers to the broadcast arrive through the DeviceFound and DeviceInBootFound
            // handlers hooked in HookExternalEventHandlers, and each answer queues a read.
            EthIxnerenConnection.SendIxnerenBroadcastCancellable(token);

            ThrowIfCancellationRequested(token);

            // DeviceSearchCompleted has UnhookExternalEventHandlers attached, so broadcast answers
            // after this point start no more reads. A cancellation thrown between these steps ends
            // the task before TaskDone, leaving the count to Abort or Refresh.
            OnDeviceSearchCompleted();

            ThrowIfCancellationRequested(token);

            OnTaskDone();
        }

        /// <summary>
        /// Funkce na ukonceni hledani po vyprseni timeru nastaveneho v <see cref="UpgradeSearchThreadRun"/>
        /// </summary>
        private void SearchTimeoutExpired(object sender, EventArgs e)
        {
            // Tick arrives on the dispatcher thread; queueing the call moves Abort onto the
            // overseer thread alongside the other jobs.
            _searchOverseerTasks.Enqueue(() =>
            {
                Abort();
            });
        }

        /// <summary>
        /// Funkce pro ukonceni celeho hledani pri zavreni window form
        /// </summary>
        public void Abort()
        {
            // Cancelling first makes running tasks stop at their next
            // ThrowIfCancellationRequested. The source is not replaced here, so any task started
            // with it afterwards is cancelled at once; Refresh creates the next source.
            _tokenSource.Cancel();

            _deviceSearchTimeout.Stop();
            // Replacing the queue drops every job not yet run, including pending reads and
            // DecreaseTasks calls.
            _searchOverseerTasks = new ConcurrentQueue<Action>();
            _deviceFoundQueue = new ConcurrentQueue<Cfg_DeviceIxnerenFound>();
            _foundDevices = new ConcurrentDictionary<int, Cfg_DeviceIxnerenFound>();
            _projectDevices = new List<Cfg_DeviceIxnerenFound>();

            // OverallSearchCompleted is raised here directly rather than through the counter,
            // since cancelled tasks stop before their TaskDone.
            OnOverallSearchCompleted();
        }

        /// <summary>
        /// Metoda pro zachyceni ip obsaheho porizeni nalezeneho kdyz porizeni neni v boot modu
        /// </summary>
        /// <param name="ip">ip nalezeneho porizeni</param>
        /// <param name="btl_version">verze porizru btl, pokud je udaj dostupny</param>
        /// <param name="isPGMUnsupported">nepouziva se</param>
        private void EthIxnerenConnectionDeviceFound(IPAddress ip, short btl_version, bool isPGMUnsupported)
        {
            // The signature matches EthIxnerenConnection.DeviceFound so the method can be hooked
            // there, and StartDeviceSearch also calls it directly. The count goes up inside the
            // job, on the overseer thread, just before the read task starts.
            _searchOverseerTasks.Enqueue(() =>
            { 
                runningTasks++;

                // Each read raises the count once. The read chain gives it back with one TaskDone:
                // in StartRead, or at the end of DoMiosSearch when the read succeeds.
                Task.Factory.StartNew(() =>
                {
                    StartRead(ip, btl_version, false, _tokenSource.Token);

                }, _tokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            });
        }

        /// <summary>
        /// Metoda pro zachyceni ip obsaheho porizeni nalezeneho kdyz porizeni je v boot modu
        /// </summary>
        /// <param name="ip">ip nalezeneho porizeni</param>
        /// <param name="btl_version">verze porizru btl, pokud je udaj dostupny</param>
        /// <param name="isPGMUnsupported">nepouziva se</param>
        private void EthIxnerenConnectionDeviceInBootFound(IPAddress ip, short btl_version, bool isPGMUnsupported)
        {
            // Works like the normal-mode probe, but the read is started with inBoot true, so
            // ReadPGM talks to the device through DeviceIxnerenBoot.
            _searchOverseerTasks.Enqueue(() =>
            {
                runningTasks++;

                Task.Factory.StartNew(() =>
                {
                    StartRead(ip, btl_version, true, _tokenSource.Token);

                }, _tokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            });
        }

        /// <summary>
        /// Funkce na vytvoreni Cfg_DeviceIxnerenFound zarizeni z dostupnych dat podle jestli je zarizeni v boot modu nebo ne
        /// </summary>
        /// <param name="ip">ip nalezeneho porizeni</param>
        /// <param name="btl_version">verze porizru btl, pokud je udaj dostupny</param>
        /// <param name="inBoot">urcuje je zarizeni v btl modu</param>
        private void StartRead(IPAddress ip, short btl_version, bool inBoot, CancellationToken token)
        {
            // Builds the found record for one address. The cancellation checks between steps let
            // Abort or Refresh stop the read at any point; the OperationCanceledException then
            // ends the task without raising TaskDone.
            ThrowIfCancellationRequested(token);

            Thread.CurrentThread.Name = "StartRead Task";

            ThrowIfCancellationRequested(token);

            // This record is the one finally reported. A btl_version of -1 means no version came
            // with the sighting, as with probes from StartDeviceSearch.
            var device = new Cfg_DeviceIxnerenFound() { Ip = ip, IxnerenVersion = btl_version };

            ThrowIfCancellationRequested(token);

            // A known version also becomes the firmware string, so 25, for example, gives "25".
            if (device.IxnerenVersion != -1)
                device.FwVerDeviceString = $"{device.IxnerenVersion}";

            ThrowIfCancellationRequested(token);

            // ReadPGM returns null on any failure, cancellation included. The check right after it
            // turns a cancelled read into an exception instead of the not-answered path.
            var resultDevice = ReadPGM(ip, inBoot, token);

            ThrowIfCancellationRequested(token);

            bool isMiosFlowPossible = true;

            ThrowIfCancellationRequested(token);

            // When the device did not answer, a project device with the same address stands in, so
            // a configured device that is offline still appears in the list. With no project
            // devices, or no address match, nothing is reported and only TaskDone is raised.
            if (resultDevice == null)
            {
                ThrowIfCancellationRequested(token);

                isMiosFlowPossible = false;

                // Whatever project device stands in below, the device itself did not answer.
                device.IsAlive = false;

                ThrowIfCancellationRequested(token);

                if (!_projectDevices.Any())
                {
                    ThrowIfCancellationRequested(token);

                    OnTaskDone();

                    ThrowIfCancellationRequested(token);

                    return;
                }

                ThrowIfCancellationRequested(token);

                foreach (Cfg_DeviceIxnerenFound projectDevice in _projectDevices)
                {
                    ThrowIfCancellationRequested(token);

                    // IPAddress does not overload ==, so this is a reference comparison. It
                    // matches when the probe was started with that project entry's IPAddress
                    // object, as StartDeviceSearch does.
                    if (projectDevice.Ip == ip)
                    {
                        ThrowIfCancellationRequested(token);

                        // A new instance is built from the project entry and marked IsInProject,
                        // so the entry kept in _projectDevices is not the object that gets
                        // reported.
                        resultDevice = new Cfg_DeviceIxnerenFound(projectDevice)
                        {
                            IsInProject = true
                        };

                        ThrowIfCancellationRequested(token);

                        resultDevice.Copy(projectDevice);

                        ThrowIfCancellationRequested(token);

                        break;
                    }
                }

                ThrowIfCancellationRequested(token);

                if (resultDevice == null)
                {
                    ThrowIfCancellationRequested(token);

                    OnTaskDone();

                    ThrowIfCancellationRequested(token);

                    return;
                }
            }
            else
            {
                ThrowIfCancellationRequested(token);

                // Check if device is in project, if not skip
                if (_projectDevices.Any())
                {
                    ThrowIfCancellationRequested(token);

                    foreach (Cfg_DeviceIxnerenFound projectDevice in _projectDevices)
                    {
                        ThrowIfCancellationRequested(token);

                        // if device is found among project ones
                        if (projectDevice.Serial == resultDevice.Serial)
                        {
                            ThrowIfCancellationRequested(token);

                            // Project data goes into device first, and the Copy from resultDevice
                            // below layers the read values over it. Matching here uses the serial
                            // string, which the successful read supplied.
                            device.Copy(projectDevice);

                            resultDevice.IsInProject = true;

                            ThrowIfCancellationRequested(token);

                            break;
                        }
                    }
                }
            }

            ThrowIfCancellationRequested(token);

            device.Copy(resultDevice);

            ThrowIfCancellationRequested(token);

            // Reporting before validating matters here. Both handlers only queue jobs, and the
            // merge job queued here hooks Device_CpuCheck_PropertyChanged before the validation
            // job sets IsValid, so that change triggers the CPU check.
            OnFoundDeviceAdded(device);

            ThrowIfCancellationRequested(token);

            if (isMiosFlowPossible)
            {
                OnValidateResults(device);

                OnPgmReadingCompleted(device);

                return;
            }

            OnTaskDone();
        }

        /// <summary>
        /// Metoda na podmineno znazorneni informacni na nalezene zarizeni co se tyce updatovatelnosti, pokud je zarizeni v projektu
        /// </summary>
        private void ValidateFoundResult(Cfg_DeviceIp device)
        {
            // Runs as a job on the overseer thread, on the reported instance, which may be a
            // duplicate the merge did not keep. Its IsValid change still reaches the kept entry,
            // because Device_CpuCheck_PropertyChanged looks that entry up by key.
            _searchOverseerTasks.Enqueue(() =>
            {
                var newDevice = (Cfg_DeviceIxnerenFound)device;

                if (IsResultValid(newDevice))
                {
                    newDevice.ErrorLog = null;
                    newDevice.IsValid = true;
                }
                else
                {
                    // When the check fails, IsValid is left as it was; only the error text is set.
                    newDevice.ErrorLog = TM_Text.InformationNotLoaded;
                }

                // Devices flagged as in development are blocked unless the application was started
                // with the pUpgrade argument. This overrides a passing IsResultValid result,
                // replacing both ErrorLog and the shown Product text.
                if (newDevice.IsDeviceInDevelopment && !ApplicationArgs.Instance.IsArgSet("pUpgrade"))
                {
                    newDevice.IsValid = false;
                    newDevice.ErrorLog = TM_Text.Device_Unsupported_InDevelopment;
                    newDevice.Product = TM_Text.Device_Unsupported_InDevelopment;
                    return;
                }
            });
        }

        /// <summary>
        /// Funkce pro validaci nalezneho zarizeni
        /// </summary>
        /// <param name="cfg_DeviceIxnerenFound">nalezene zarizeni</param>
        private bool IsResultValid(Cfg_DeviceIxnerenFound cfg_DeviceIxnerenFound)
        {
            // Boot-mode records pass at once; the checks below would reject them, because ReadPGM
            // sets their firmware string to "-".
            if (cfg_DeviceIxnerenFound.InBoot)
                return true;

            if (cfg_DeviceIxnerenFound.IxnerenVersion != 0)
            {
                if (cfg_DeviceIxnerenFound.IpString.Equals("127.0.0.1")
                    || cfg_DeviceIxnerenFound.Product.Equals("Unknown")
                    || cfg_DeviceIxnerenFound.Serial.Equals("-")
                    || cfg_DeviceIxnerenFound.IxnerenProduct == ProductIxneren.Unknown
                    || cfg_DeviceIxnerenFound.FwVerDeviceString.Equals("-"))
                {
                    return false;
                }

                // Dev is null for boot reads and set for normal reads. This repeats the
                // in-development rule from ValidateFoundResult, with the same pUpgrade exception
                // and the same texts.
                if (cfg_DeviceIxnerenFound.Dev != null && cfg_DeviceIxnerenFound.Dev.IsInDevelopment() && !ApplicationArgs.Instance.IsArgSet("pUpgrade"))
                {
                    cfg_DeviceIxnerenFound.IsValid = false;
                    cfg_DeviceIxnerenFound.Product = TM_Text.Device_Unsupported_InDevelopment;
                    cfg_DeviceIxnerenFound.ErrorLog = TM_Text.Device_Unsupported_InDevelopment;
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Metoda na nahrani konfiguracnich dat podle PGM04 variany nalezeneho zarizeni
        /// </summary>
        /// <param name="ip">ip adresa porizeni</param>
        /// <param name="inBoot">urcuje je zarizeni v btl modu</param>
        /// <returns></returns>
        private Cfg_DeviceIxnerenFound ReadPGM(IPAddress ip, bool inBoot, CancellationToken token)
        {
            // Opens a short-lived connection to read identity and firmware data, then closes it
            // again. Every exception becomes null, so callers cannot tell a refused connection
            // from a cancelled read.
            ThrowIfCancellationRequested(token);

            DeviceIxneren dev = null;

            ThrowIfCancellationRequested(token);

            try
            {
                ThrowIfCancellationRequested(token);

                var device = new Cfg_DeviceIxnerenFound { Ip = ip, InBoot = inBoot };

                ThrowIfCancellationRequested(token);

                if (inBoot)
                {
                    ThrowIfCancellationRequested(token);

                    // On the boot path, after CmdTest the boot client's Product, Serial and
                    // Description are copied before disconnecting. No firmware version is read, so
                    // the string becomes "-", and Dev stays null because dev is not assigned on
                    // this path.
                    var deviceBoot = new DeviceIxnerenBoot(device.Ip.ToString());

                    ThrowIfCancellationRequested(token);

                    deviceBoot.Connect();

                    ThrowIfCancellationRequested(token);

                    deviceBoot.CmdTest();

                    ThrowIfCancellationRequested(token);

                    device.Product = Translate.GetEnumString(deviceBoot.Product);

                    ThrowIfCancellationRequested(token);

                    device.Serial = deviceBoot.Serial;

                    ThrowIfCancellationRequested(token);

                    device.Description = deviceBoot.Description;

                    ThrowIfCancellationRequested(token);

                    deviceBoot.Disconnect();

                    ThrowIfCancellationRequested(token);

                    device.Protocol = E_Protocol.Btl;

                    ThrowIfCancellationRequested(token);

                    device.FwVerDeviceString = "-";

                    ThrowIfCancellationRequested(token);

                    device.IxnerenProduct = deviceBoot.Product;

                    ThrowIfCancellationRequested(token);

                    device.Dev = dev;
                }
                else
                {
                    ThrowIfCancellationRequested(token);

                    // On the normal path, a base config object is made first and replaced below
                    // when the device uses a derived config class.
                    var basic = new BasicIxnerenConfig();

                    ThrowIfCancellationRequested(token);

                    dev = new DeviceIxneren(0, device.Ip.ToString());

                    ThrowIfCancellationRequested(token);

                    // SNMP is skipped while connecting and logging in anonymously, and switched
                    // back on after the disconnect; the connection object stays reachable through
                    // the record's Dev.
                    dev.Con.SkipSnmp = true;

                    ThrowIfCancellationRequested(token);

                    dev.Connect();

                    ThrowIfCancellationRequested(token);

                    dev.Login(LoginLevelIxnerenDevice.Anonymous, "");

                    // An Unknown product ends the read with null, which StartRead treats the same
                    // as no answer.
                    if (dev.Basic.Product == ProductIxneren.Unknown)
                        return null;

                    ThrowIfCancellationRequested(token);

                    dev = (DeviceIxneren)dev.GetDevice();

                    ThrowIfCancellationRequested(token);

                    // When the runtime type differs, a fresh instance of that exact type is
                    // created, so CopyFrom and the type tests below see the version-specific
                    // fields. Activator needs a public parameterless constructor on that type.
                    if (basic.GetType() != dev.Basic.GetType())
                    {
                        ThrowIfCancellationRequested(token);

                        basic = (BasicIxnerenConfig)Activator.CreateInstance(dev.Basic.GetType());
                    }

                    ThrowIfCancellationRequested(token);

                    basic.CopyFrom(dev.Basic, true);

                    ThrowIfCancellationRequested(token);

                    basic.Detail = dev.Basic.Detail;

                    ThrowIfCancellationRequested(token);

                    basic.HwId = dev.Basic.HwId;

                    ThrowIfCancellationRequested(token);

                    basic.Serial = dev.Basic.Serial;

                    ThrowIfCancellationRequested(token);

                    dev.Disconnect();

                    ThrowIfCancellationRequested(token);

                    dev.Con.SkipSnmp = false;

                    ThrowIfCancellationRequested(token);

                    device.Protocol = Cfg_DeviceIxneren.GetProtocol(dev.Con.ProtocolDetected);

                    ThrowIfCancellationRequested(token);

                    var revision = "0";

                    ThrowIfCancellationRequested(token);

                    var version = 0;

                    ThrowIfCancellationRequested(token);

                    // dynamic binds FlashType at run time on whichever of the two V61 types basic
                    // is.
                    if (basic is BasicIxnerenConfigV61 || basic is BasicIxnerenConfigV61withoutPoE)
                    {
                        ThrowIfCancellationRequested(token);

                        device.FlashMemoryType = ((dynamic)basic).FlashType;
                    }

                    ThrowIfCancellationRequested(token);

                    // V54 configs, and subclasses since is matches them, carry a dotted revision
                    // whose number before the first dot becomes the version: "34.2" gives 34. A
                    // first part that is not a number throws FormatException, which the outer
                    // catch turns into null. Other configs give Version directly, and its text
                    // becomes the firmware string.
                    if (basic is BasicIxnerenConfigV54)
                    {
                        ThrowIfCancellationRequested(token);

                        revision = ((BasicIxnerenConfigV54)basic).Revision;

                        ThrowIfCancellationRequested(token);

                        version = int.Parse(revision.Split('.')[0]);

                        ThrowIfCancellationRequested(token);

                        device.CPU_Id = (HwModel)((BasicIxnerenConfigV54)basic).CpuType;

                        ThrowIfCancellationRequested(token);

                        device.Mac = ((BasicIxnerenConfigV54)basic).MacAddr.MacBytes;
                    }
                    else
                    {
                        ThrowIfCancellationRequested(token);

                        revision = basic.Version.ToString();

                        ThrowIfCancellationRequested(token);

                        version = basic.Version;
                    }

                    ThrowIfCancellationRequested(token);

                    device.Description = basic.Description;

                    ThrowIfCancellationRequested(token);

                    device.Serial = basic.Serial;

                    ThrowIfCancellationRequested(token);

                    device.Product = Translate.GetEnumString(basic.Product);

                    ThrowIfCancellationRequested(token);

                    device.FwVerDeviceString = revision;

                    ThrowIfCancellationRequested(token);

                    device.IxnerenVersion = version;

                    ThrowIfCancellationRequested(token);

                    device.IxnerenProduct = basic.Product;

                    ThrowIfCancellationRequested(token);

                    device.Dev = dev;

                    device.IsDeviceInDevelopment = dev.IsInDevelopment();
                }

                ThrowIfCancellationRequested(token);

                return device;
            }
            catch (OperationCanceledException oe) when (oe.CancellationToken == token)
            {
                return null;
            }
            catch (Exception e)
            {
                // For other failures, a cancellation requested in the meantime is rethrown instead
                // of hidden as null. Otherwise an open connection is closed, and any error from
                // that is ignored.
                ThrowIfCancellationRequested(token);

                try
                {
                    if (dev.Con.IsConnected)
                    {
                        dev.Disconnect();
                    }
                }
                catch { }

                ThrowIfCancellationRequested(token);

                return null;
            }
        }

        /// <summary>
        /// Metoda na start vyhledavani na mios zarizeni na prihlasenem device
        /// </summary>
        /// <param name="ixnerenDevice"></param>
        private void StartMiosSearch(Cfg_DeviceIp ixnerenDevice)
        {
            // Queued for every successful read. The cast requires the record to be a
            // Cfg_DeviceIxneren; a null record passes the cast, and DoMiosSearch then only raises
            // TaskDone.
            _searchOverseerTasks.Enqueue(() =>
            {
                Task.Factory.StartNew(() =>
                {
                    DoMiosSearch((Cfg_DeviceIxneren)ixnerenDevice, _tokenSource.Token);
                }, 
                _tokenSource.Token, 
                TaskCreationOptions.LongRunning, 
                TaskScheduler.Default);
            });
        }

        /// <summary>
        /// Metoda pro provedeni vyhledavani mios zarizeni
        /// </summary>
        /// <param name="ixnerenDevice">device kteremu je nutne se pripojit</param>
        private void DoMiosSearch(Cfg_DeviceIxneren ixnerenDevice, CancellationToken token)
        {
            // Reads the MIOS modules behind an Ixneren device over the device's own connection and
            // reports each one as a found record. It then raises TaskDone, which gives back the
            // count that the originating read took.
            ThrowIfCancellationRequested(token);

            Thread.CurrentThread.Name = "MiosSearch Task";

            ThrowIfCancellationRequested(token);

            if (ixnerenDevice == null)
            {
                ThrowIfCancellationRequested(token);

                OnTaskDone();

                ThrowIfCancellationRequested(token);

                return;
            }

            ThrowIfCancellationRequested(token);

            List<Cfg_DeviceMiosFound> miosDevices = new List<Cfg_DeviceMiosFound>();

            ThrowIfCancellationRequested(token);

            try
            {
                ThrowIfCancellationRequested(token);

                // A device whose connection is already open is skipped without scanning.
                if (ixnerenDevice.Dev.Con.IsConnected)
                {
                    ThrowIfCancellationRequested(token);

                    OnTaskDone();

                    ThrowIfCancellationRequested(token);

                    return;
                }

                ThrowIfCancellationRequested(token);

                if (!ixnerenDevice.Connect(true))
                {
                    ThrowIfCancellationRequested(token);

                    OnTaskDone();

                    ThrowIfCancellationRequested(token);

                    return;
                }

                ThrowIfCancellationRequested(token);

                PgmMiosScan miosScan = new PgmMiosScan(ixnerenDevice.Dev.Con);

                ThrowIfCancellationRequested(token);

                var ver = 0;

                ThrowIfCancellationRequested(token);

                // The count includes position 0, which is read only for the root version. Modules
                // sit at positions 1 to count-1: a count of 3 scans positions 1 and 2, and a count
                // of 1 scans none.
                var count = miosScan.ReadCount();

                ThrowIfCancellationRequested(token);

				// A failed root-version read leaves ver at 0, which rules out the idle-mode check
				// below.
				try
				{
					ThrowIfCancellationRequested(token);

					ver = miosScan.ReadVersion(0);
				}
				catch
				{
					ThrowIfCancellationRequested(token);
				}

				ThrowIfCancellationRequested(token);

				for (int i = 1; i < count; i++)
				{
                    ThrowIfCancellationRequested(token);

                    try
					{
						ThrowIfCancellationRequested(token);

						// If reading the id or the product fails, the catch below drops the whole
						// position. A failure in the later detail reads keeps the entry with the
						// values read so far.
						var found = new Cfg_DeviceMiosFound(ixnerenDevice)
						{
							Ip = ixnerenDevice.Ip,
							Serial = miosScan.ReadIdDev(i).ToString(),
							Description = "-",
							Mac = new byte[6],
							MiosProduct = miosScan.ReadProduct(i)
						};

						ThrowIfCancellationRequested(token);

						found.Product = found.MiosProduct.GetStringName();

						ThrowIfCancellationRequested(token);

						found.IsUpdateRequired = false;

						ThrowIfCancellationRequested(token);

						try
						{
							ThrowIfCancellationRequested(token);

							found.MiosVersion = miosScan.ReadVersion(i);

							ThrowIfCancellationRequested(token);

							// The version string with its subversion is looked up by serial, not
							// by position.
							found.FwVerDeviceString = miosScan.ReadVerWithSub(found.Serial);

							ThrowIfCancellationRequested(token);

							found.Description = miosScan.ReadDescription(i);

							ThrowIfCancellationRequested(token);

							found.MiosRootVersion = miosScan.ReadVersion(0);
						}
						catch (Exception e)
						{
							ThrowIfCancellationRequested(token);
						}

						ThrowIfCancellationRequested(token);

						miosDevices.Add(found);
					}
					catch
					{
                        ThrowIfCancellationRequested(token);
                    }
				}

				ThrowIfCancellationRequested(token);

				// With a root version of 3 or more and no modules (a count of 1), a record marked
				// InBoot with an unknown serial is added, but only when IsInUpgradeIdleMode
				// reports true; its product comes from GetBtlDeviceType.
				if (ver >= 3 && count == 1)
				{
					ThrowIfCancellationRequested(token);

					var found = new Cfg_DeviceMiosFound(ixnerenDevice)
					{
						Ip = ixnerenDevice.Ip,
						MiosRootVersion = ver,
						InBoot = true,
						Description = "-",
						Mac = new byte[6],
						FwVerDeviceString = "-",
						Serial = TM_Text.Unknown
					};

					ThrowIfCancellationRequested(token);

					try
					{
                        ThrowIfCancellationRequested(token);

                        if (found.IsInUpgradeIdleMode())
						{
							ThrowIfCancellationRequested(token);

							found.MiosProduct = Convert.ToInt32(found.GetBtlDeviceType()).GetProductFromMiosDevicesSelectedType();

							ThrowIfCancellationRequested(token);

							found.Product = found.MiosProduct.GetStringName();

							ThrowIfCancellationRequested(token);

							miosDevices.Add(found);
						}
					}
					catch
					{
                        ThrowIfCancellationRequested(token);
                    }
				}
			}
            catch (Exception e)
            {
                ThrowIfCancellationRequested(token);
            }

            ThrowIfCancellationRequested(token);

            // The disconnect is tried even after scan errors. A cancellation during it ends the
            // method without reporting any module or raising TaskDone; other errors are ignored.
            try
            {
                ThrowIfCancellationRequested(token);

                ixnerenDevice.Disconnect();
            }
            catch (OperationCanceledException oe) when (oe.CancellationToken == token)
            {
                return;
            }
            catch (Exception e)
            {
                ThrowIfCancellationRequested(token);
            }

            ThrowIfCancellationRequested(token);

            // Every scanned module is reported alive. IsValidCpu is true only when the root
            // version is 3 or higher, so a root version of 2 marks a module not valid.
            foreach (Cfg_DeviceMiosFound cfg_DeviceMiosFound in miosDevices)
            {
                ThrowIfCancellationRequested(token);

                cfg_DeviceMiosFound.IsAlive = true;

                ThrowIfCancellationRequested(token);

                if (cfg_DeviceMiosFound.MiosRootVersion >= 3)
                {
                    ThrowIfCancellationRequested(token);

                    cfg_DeviceMiosFound.IsValidCpu = true;
                }
                else
                {
                    ThrowIfCancellationRequested(token);

                    cfg_DeviceMiosFound.IsValidCpu = false;
                }

                ThrowIfCancellationRequested(token);

                OnFoundDeviceAdded(cfg_DeviceMiosFound);
            }

            ThrowIfCancellationRequested(token);

            OnTaskDone();
        }

        /// <summary>
        /// Metoda pro pridani zmen u clenu Cfg_DeviceIxnerenFound, ktere se nachazeji v _foundDevices
        /// </summary>
        private void Device_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Hooked only on instances that lost the merge to an existing entry with the same key.
            // A change to any property with a public getter and setter is copied onto the kept
            // entry, so later updates to the discarded instance still show in the list.
            if (sender is Cfg_DeviceIxnerenFound device)
            {
                // A record whose Serial or IpConn changed gets a new key and no longer finds its
                // entry, so that change is dropped.
                if (!_foundDevices.TryGetValue(GetDeviceHash(device), out Cfg_DeviceIxnerenFound existingDevice))
                {
                    return;
                }

                try
                {
                    // A name with no matching public property leaves propertyInfo null; the
                    // resulting exception is swallowed by the catch, as are errors from the getter
                    // or setter.
                    PropertyInfo propertyInfo = typeof(Cfg_DeviceIxnerenFound).GetProperty(e.PropertyName);

                    if (propertyInfo.CanWrite && propertyInfo.CanRead)
                    {
                        // v bootu se deviceFoundUpdate nemusi pridat, protoze je to zarizeni nepouzitelne, ktere se stejnym hashem jako casem zarizeni v aplikaci
                        if (existingDevice.InBoot && !device.InBoot)
                            return;

                        propertyInfo.SetValue(existingDevice, propertyInfo.GetValue(device));
                    }
                }
                catch (Exception ex)
                {
                    // Ignored
                }
            }
        }

        /// <summary>
        /// Metoda na kontrolu (duplikace zarizeni) zmenych hodnot, u nalezencu Cfg_DeviceIxnerenFound
        /// </summary>
        private void Device_CpuCheck_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Hooked on every reported instance, kept or not, and it always acts on the kept entry
            // found by key, so a duplicate's changes still trigger checks on the listed record.
            // The sender must be a Cfg_DeviceIxnerenFound, or the cast throws.
            var device = (Cfg_DeviceIxnerenFound)sender;

            if (!_foundDevices.TryGetValue(GetDeviceHash(device), out Cfg_DeviceIxnerenFound existingDevice))
            {
                return;
            }

            // IsValid turning true, as ValidateFoundResult sets it, starts the CPU check; IsValid
            // turning false does nothing here.
            if (e.PropertyName == nameof(Cfg_DeviceIxnerenFound.IsValid))
            {
                if (device.IsValid)
                {
                    CpuTypeCheck(existingDevice);
                }
            }
            else if (e.PropertyName == nameof(Cfg_DeviceIxneren.IxnerenProduct) ||
                     e.PropertyName == nameof(Cfg_DeviceIxneren.Serial) ||
                     e.PropertyName == nameof(Cfg_DeviceIxneren.IxnerenVersion))
            {
                // Identity or version changes re-run the check only when the kept entry has a
                // known product, a serial other than "0", "-", empty or null, and a version other
                // than -1. Otherwise only the error text is set.
                if (existingDevice.IxnerenProduct != ProductIxneren.Unknown
                    && existingDevice.Serial != "0"
                    && existingDevice.Serial != "-"
                    && existingDevice.Serial != string.Empty
                    && existingDevice.Serial != null
                    && existingDevice.IxnerenVersion != -1)
                {
                    CpuTypeCheck(existingDevice);
                }
                else
                {
                    existingDevice.ErrorLog = "Unknown serial number or firmware version.";
                }
            }
        }

        /// <summary>
        /// Metoda pro kontrolu, zda je zarizeni updatovatelne
        /// </summary>
        /// <param name="device">nalezenec pro validovani</param>
        private void CpuTypeCheck(Cfg_DeviceIxnerenFound device)
        {
            // Sets IsValidCpu and ErrorLog, and sometimes OfferFwForUpgrade. Branches are tried in
            // order: AVplus-based projects first, then the device class of Dev, or of a virtual
            // device for the product when Dev is null, as it is for boot reads.
            if (device == null)
                return;

            // The first four serial characters are read as a year, so Serial needs at least four
            // characters or Substring throws ArgumentOutOfRangeException. "2015..." gives year
            // 2015, while "AB12..." leaves isInt false and year 0.
            var isInt = int.TryParse(device.Serial.Substring(0, 4), out int year);

            var dev = device.Dev ?? DeviceIxneren.GetVirtualDevice(device.IxnerenProduct, 0);

            if (device.BasedProject == E_Projects.AVplus)
            {
                device.IsValidCpu = true;
                device.ErrorLog = null;
            }
            else if (dev is DeviceIxnerenSwitch)
            {
                // Na vsechny switche jde updatnout v aplikaci
                if (ApplicationArgs.Instance.IsArgSet("pUpgrade"))
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                    return;
                }

                // A switch is rejected when it runs normal firmware below version 22, when its
                // serial has no numeric year, or when that year is before 2013 and not 1980. A
                // serial year of 2012 fails even in boot mode, 1980 passes, and version 21 outside
                // boot fails.
                if ((!device.InBoot && device.IxnerenVersion < 22)
                    || !isInt
                    || (year < 2013 && year != 1980))
                {
                    device.IsValidCpu = false;
                    device.ErrorLog = TM_Text.IncompatibleHW;
                }
                else
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                }
            }
            else if (dev is DeviceLan232Mini || dev is DeviceLan485Mini)
            {
                // Every Lan232/Lan485 Mini branch ends with IsValidCpu true; the branches differ
                // only in the firmware offer. In boot mode, a version below 29 withholds the
                // offer. Outside boot, version 34, a serial year of 2017 or later, or CPU Dev1512
                // leave OfferFwForUpgrade unchanged, and anything else withholds it.
                if (device.InBoot)
                {
                    if (device.IxnerenVersion < 29)
                    {
                        device.OfferFwForUpgrade = false;
                    }

                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                }
                else if (device.IxnerenVersion == 34 || (isInt && year >= 2017))
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                }
                else if (device.CPU_Id == HwModel.Dev1512)
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                }
                else
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                    device.OfferFwForUpgrade = false;
                }
            }
            else
            {
                // Any other device class is accepted without conditions.
                device.IsValidCpu = true;
                device.ErrorLog = null;
            }
        }

        /// <summary>
        /// Metoda pro kontrolu nalezence (Cfg_DeviceIxnerenFound) a validaci jeho argumentu pres metedu IsResultValid
        /// </summary>
        /// <param name="device">insstance Cfg_DeviceIxnerenFound (nalezenec)</param>
        private void FoundDevicesAddOrUpdate(Cfg_DeviceIp device)
        {
            // Runs as a job on the overseer thread, so no other merge job can come between the
            // exists test and AddOrUpdate. The cast requires a Cfg_DeviceIxnerenFound or a
            // subclass.
            _searchOverseerTasks.Enqueue(() =>
            {
                var newDevice = (Cfg_DeviceIxnerenFound)device;

                // Only a project device standing in for one that could not be read comes marked
                // not alive; every other sighting is alive.
                newDevice.IsAlive = newDevice.IsAlive != false;

                // The key is checked before AddOrUpdate, so the queueing step below runs only for
                // a key seen for the first time in this run.
                bool exists = _foundDevices.ContainsKey(GetDeviceHash(newDevice));

                // The update branch keeps the existing entry and copies only firmware version
                // (when known, not -1) and liveness (alive once any sighting is) into it; the new
                // instance is discarded from the dictionary but still gets a PropertyChanged hook
                // so its later changes are forwarded to the kept entry.
                _foundDevices.AddOrUpdate(GetDeviceHash(newDevice), newDevice, (hash, existingDevice) =>
                {
                    newDevice.PropertyChanged += Device_PropertyChanged;

                    if (newDevice.IxnerenVersion != -1)
                    {
                        existingDevice.FwVerDeviceString = newDevice.FwVerDeviceString;
                        existingDevice.IxnerenVersion = newDevice.IxnerenVersion;
                    }

                    // A device answering either probe stays alive, whichever answer comes first.
                    existingDevice.IsAlive = existingDevice.IsAlive == true || newDevice.IsAlive == true;
                    return existingDevice;
                });

                // Hooked on every reported instance: the kept one, and also a discarded duplicate.
                newDevice.PropertyChanged += Device_CpuCheck_PropertyChanged;

                if (exists)
                {
                    return;
                }

                // Only first sightings go into the public queue, and FoundQueueuAdded tells the
                // consumer to drain it. Duplicates update the kept entry in place.
                _deviceFoundQueue.Enqueue(newDevice);
                OnFoundQueueAdded();
            });
        }

        /// <summary>
        /// Metoda pro ziskani hashe zarizeni pro Cfg_DeviceIxnerenFound
        /// </summary>
        private int GetDeviceHash(Cfg_DeviceIxnerenFound device)
        {
            // The hash codes of Serial and IpConn are combined by XOR with a fixed constant, so
            // both must be non-null. Records with the same serial and connection address share a
            // key and are merged. Keys come from GetHashCode, so they are compared only within one
            // run of the process.
            return device.Serial.GetHashCode() ^ device.IpConn.GetHashCode() ^ 0x75;
        }

        /// <summary>
        /// Metoda pro snizeni pocitadla beziciho ukolu
        /// </summary>
        private void DecreaseTasks()
        {
            // The decrement is queued, so it happens on the overseer thread after any increments
            // queued earlier. Reaching zero raises OverallSearchCompleted.
            _searchOverseerTasks.Enqueue(() =>
            {
                runningTasks--;
                CheckIfAllSearchIsCompleted();
            });
        }

        /// <summary>
        /// Pokud bylo pozadano o zruseni, je vyvolana vyjimka OperationCanceledException
        /// </summary>
        private void ThrowIfCancellationRequested(CancellationToken token)
        {
            // Throws an OperationCanceledException that carries this token; the catch filters in
            // ReadPGM and DoMiosSearch compare against that token.
            token.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Kontrola, zda je proces hledani uspesne dokoncen (podle mnozstvi bezicich ukolu)
        /// </summary>
        private void CheckIfAllSearchIsCompleted()
        {
            // Zero means every counted broadcast, read and MIOS scan has reported TaskDone.
            if (runningTasks != 0)
                return;

            OnOverallSearchCompleted();
        }

        /// <summary>
        /// Kontrola, zda je proces hledani uspesne dokoncen (podle mnozstvi bezicich ukolu)
        /// kopie metody <see cref="CheckIfAllSearchIsCompleted()"/> opatrena s referenci na device
        /// </summary>
        private void CheckIfAllSearchIsCompleted (Cfg_DeviceIp device)
        {
            CheckIfAllSearchIsCompleted();
        }

        #region EventHandler Methods

        /// <summary>
        /// Metoda pro spusteni odchytu updatovatelnych zarizeni z EthIxnerenConnection
        /// </summary>
        private void HookExternalEventHandlers()
        {
            // Both handlers only queue jobs, so EthIxnerenConnection can raise them from its own
            // threads.
            EthIxnerenConnection.DeviceFound += EthIxnerenConnectionDeviceFound;
            EthIxnerenConnection.DeviceInBootFound += EthIxnerenConnectionDeviceInBootFound;
        }

        /// <summary>
        /// Metoda pro ukonceni odchytu updatovatelnych zarizeni z EthIxnerenConnection
        /// </summary>
        private void UnhookExternalEventHandlers()
        {
            // Removing a handler that is not attached does nothing, so this runs both from
            // DeviceSearchCompleted and again from UnhookEventHandlers.
            EthIxnerenConnection.DeviceFound -= EthIxnerenConnectionDeviceFound;
            EthIxnerenConnection.DeviceInBootFound -= EthIxnerenConnectionDeviceInBootFound;
        }

        /// <summary>
        /// Metoda pro spusteni vsech eventu pro hledani updatovatelnych zarizeni
        /// </summary>
        private void HookEventHandlers()
        {
            // Each handler turns a raise into a queued job or a counter step. Finishing the
            // broadcast unhooks external answers, a completed PGM read starts the MIOS scan, a
            // reported record is validated and merged, and TaskDone counts down.
            HookExternalEventHandlers();
            DeviceSearchStarted += StartDeviceSearch;
            DeviceSearchCompleted += UnhookExternalEventHandlers;
            PgmReadingCompleted += StartMiosSearch;
            ValidateResults += ValidateFoundResult;
            FoundDevicesAdded += FoundDevicesAddOrUpdate;
            AddProjectDevices += AddDevicesFromCurrentProject;
            _deviceSearchTimeout.Tick += SearchTimeoutExpired;
            TaskDone += DecreaseTasks;
        }

        /// <summary>
        /// Metoda pro ukonceni vsech eventu pro hledani updatovatelnych zarizeni
        /// </summary>
        private void UnhookEventHandlers()
        {
            // The mirror of HookEventHandlers. UpgradeSearchRefresh calls it right before hooking
            // again, so nothing is attached twice.
            DeviceSearchStarted -= StartDeviceSearch;
            DeviceSearchCompleted -= UnhookExternalEventHandlers;
            PgmReadingCompleted -= StartMiosSearch;
            ValidateResults -= ValidateFoundResult;
            FoundDevicesAdded -= FoundDevicesAddOrUpdate;
            AddProjectDevices -= AddDevicesFromCurrentProject;
            _deviceSearchTimeout.Tick -= SearchTimeoutExpired;
            TaskDone -= DecreaseTasks;

            UnhookExternalEventHandlers();
        }

        #endregion

        #region OnSomething Methods

        private void OnDeviceSearchStarted()
        {
            // The On methods raise the public delegate fields, and ?. makes a raise with nothing
            // attached do nothing. Handlers run on the raising thread, which for most raises is a
            // worker task, so the internal handlers hand their work to the overseer queue.
            DeviceSearchStarted?.Invoke();
        }

        private void OnDeviceSearchCompleted()
        {
            DeviceSearchCompleted?.Invoke();
        }

        private void OnOverallSearchCompleted()
        {
            OverallSearchCompleted?.Invoke();
        }

        private void OnPgmReadingCompleted(Cfg_DeviceIp device)
        {
            PgmReadingCompleted?.Invoke(device);
        }

        private void OnMiosSearchCompleted()
        {
            MiosSearchCompleted?.Invoke();
        }

        private void OnFoundDeviceAdded(Cfg_DeviceIp device)
        {
            FoundDevicesAdded?.Invoke(device);
        }

        private void OnValidateResults(Cfg_DeviceIp device)
        {
            ValidateResults?.Invoke(device);
        }

        private void OnAddProjectDevices()
        {
            AddProjectDevices?.Invoke();
        }

        private void OnFoundQueueAdded()
        {
            FoundQueueuAdded?.Invoke();
        }


        private void OnTaskDone()
        {
            TaskDone?.Invoke();
        }

        #endregion

    }
}
