/*
 * Worker for one discovered address: it registers the device with the shared model, then reads its
 * basic data over SNMP only when the device is flagged as lacking PGM support, and through
 * ReadBasic otherwise.
 */
using IXNEREN;
using IXNEREN.Share;
using IXNEREN.Projects;

namespace IXNEREN.Simuland4
{
    public class Thread_SearchLanOne : Thread_Base
    {
        private M_SearchLan _MyModel;
        public M_SearchLan MyModel
        {
            get
            {
                return _MyModel;
            }
            set
            {
                _MyModel = value;
                DoPropertyChanged("MyModel");
            }
        }

        private Cfg_DeviceIxnerenFound _Dev;
        public Cfg_DeviceIxnerenFound Dev
        {
            get { return _Dev; }
            set
            {
                _Dev = value;
                DoPropertyChanged("Dev");
            }
        }

        /// <summary>
        /// MyModel and Dev must both be set before Start, since MyTask uses them at once.
        /// </summary>
        protected override void MyTask()
        {
            C_ShareGlobal.SetThreadLanguage();

            //must detect ip dev in any case -> state
            MyModel.DeviceFound(Dev);
                
            //pgm unsupported, read SNMP only
            if(Dev.IsPGMunsupported == true)
                MyModel.ReadBasicSnmp(Dev);
            else //pgm supported
                MyModel.ReadBasic(Dev);

        }
    }
}
