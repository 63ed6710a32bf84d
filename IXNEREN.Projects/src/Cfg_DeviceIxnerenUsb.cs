/*
 * Drives save-to-boot and delayed-reboot operations over SNMP for devices based on the SwitchG
 * project; for any other project each operation returns false without contacting the device. Each
 * public method can open and close the device connection itself or, with doConnect false, use a
 * connection the caller already holds. SetDelayedReboot starts a background task that checks the
 * pending reboot once a second. The task and its cancellation source are kept in fields so that a
 * later call can cancel the task.
 */
using System;
using System.Xml.Serialization;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;
using DeviceGenerator;
using System.Threading;
using System.Threading.Tasks;

namespace IXNEREN.Projects
{
    public class Cfg_DeviceIxnerenUsb : Cfg_DeviceIxneren
    {
        private Task _rebootTimerTask;
        private CancellationTokenSource _cts;

        /// <summary>
        /// Saving running to boot is a single SNMP set and only exists for the SwitchG project;
        /// other projects always return false.
        /// </summary>
        public override bool CopyRunningConfigToBoot(bool doConnect = true)
        {
            if (BasedProject == E_Projects.SwitchG) // MIB support
            {
                try
                {
                    if (doConnect)
                        this.Dev.Con.Connect();
                    this.Dev.Con.SnmpSetIxneren("1.8.401.1.2.0", 1);
                    if (doConnect)
                        this.Dev.Con.Disconnect();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else // no MIB support
            {
                return false;
            }
        }

        public override bool BlockCopyRunningToBootIfBusy(bool doConnect = true)
        {
            try
            {
                if (BasedProject == E_Projects.SwitchG) // MIB support
                {
                    Int32 val = 0;
                    bool readSucceeded = true;

                    if (doConnect)
                        this.Dev.Con.Connect();

                    // Polls the status OID every 250 ms. A reading of 1 ends the wait with true, 2
                    // keeps waiting, and any other value throws, which the catch below turns into
                    // false. The sleep also runs once after a reading of 1.
                    do
                    {
                        val = (int)this.Dev.Con.SnmpGetIxneren("1.8.401.1.3.0", 0);

                        switch (val)
                        {
                            case (1):
                                readSucceeded = true;
                                break;
                            case (2):
                                readSucceeded = false;
                                break;
                            default: //invalid reply
                                if (doConnect)
                                    this.Dev.Con.Disconnect();
                                throw new InvalidOperationException(String.Format("'checkWriteRunningToBoot' OID returned unexpected value: {0}", val));
                        }

                        System.Threading.Thread.Sleep(250);
                    } while (readSucceeded == false);
                    return readSucceeded;
                }
                else // no MIB support
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // This runs on every exit path, including the non-SwitchG return and the caught
                // exception.
                if(doConnect)
                    this.Dev.Con.Disconnect();
            }
        }


        public override bool SetDelayedReboot(int? delayInSeconds, bool doConnect = true)
        {
            if (BasedProject == E_Projects.SwitchG) // MIB support
            {
                try
                {
                    if (doConnect)
                        this.Dev.Con.Connect();
                    this.Dev.Con.SnmpSetIxneren("1.3.101.0", delayInSeconds);
                    // A null or zero delay is still written to the device but starts no timer. A
                    // positive delay cancels any running timer task before starting a new one with
                    // a fresh token.
                    if (delayInSeconds > 0)
                    {
                        if (_rebootTimerTask != null)
                        {
                            _cts.Cancel();
                        }
                        _cts = new CancellationTokenSource();
                        _rebootTimerTask = Task.Factory.StartNew(() => RunRebootTimerUpdate(this, delayInSeconds, _cts.Token), _cts.Token);
                    }
                    if (doConnect)
                        this.Dev.Con.Disconnect();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else // no MIB support
            {
                return false;
            }
        }

        public override bool StopDelayedReboot(bool doConnect = true)
        {
            // Zero goes through the same SNMP set as any delay, and because it is not positive no
            // new timer task is started.
            return SetDelayedReboot(0, doConnect);
        }

        private void RunRebootTimerUpdate(Cfg_DeviceIxnerenUsb device, int? rebootAfterSecs, CancellationToken ct)
        {
            // The bound is inclusive, so a delay of 10 gives 11 checks about one second apart. A
            // null delay makes the comparison false, so the loop never runs. Cancellation is
            // noticed at most about one second late.
            for (int i = 0; i <= rebootAfterSecs && !ct.IsCancellationRequested; i++)
            {
                Task_DelayedReboot.CheckPendingRebootUSB(device);
                Thread.Sleep(1000);
            }
        }
    }
}
