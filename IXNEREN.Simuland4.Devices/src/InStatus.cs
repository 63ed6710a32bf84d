using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Konfigurace vstupu
    /// NEPOUZIVAT
    /// Pouzivat zvlast konfiguraci a zvlast stav, jinak lze do status ulozit i konfiguracni data
    /// vysledkem je naplneni konfigurace po obnoveni dat ve Workbench
    /// 
    /// Puvodni doporucene pouzivani
    /// 1) PlcConfigInStatuses[] ... konfigurace jednotlivych vstupu
    /// 2) teprve v PlcInStatuses[] se vraci aktualni stav
    /// </summary>
    public class InStatus : IndexStatus
    {
        /// <summary>
        /// Popisek
        /// </summary>
        public String Label
        {
            // Label, State and Mode all go through the shared property store.
            get { return (String)ReadProperty(() => this.Label); }
            set { WriteProperty(() => this.Label, value); }
        }

        /// <summary>
        /// Stav
        /// 0 - inicializace
        /// 1 - nic
        /// 2 - vysilani dat
        /// 
        /// </summary>
        public int State
        {
            // According to the summary above, 0 is initialisation, 1 is idle and 2 is sending
            // data. Nothing in this class checks the range.
            get { return (int)ReadProperty(() => this.State); }
            set { WriteProperty(() => this.State, value); }
        }

        /// <summary>
        /// 0 - Vysilani logu
        /// 1 - Vysilani RAW
        /// </summary>
        public int Mode
        {
            // According to the summary above, 0 sends logs and 1 sends raw data.
            get { return (int)ReadProperty(() => this.Mode); }
            set { WriteProperty(() => this.Mode, value); }
        }
    }
}
