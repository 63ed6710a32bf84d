using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Konfigurace vystupu
    /// NEPOUZIVAT
    /// Pouzivat zvlast konfiguraci a zvlast stav, jinak lze do status ulozit i konfiguracni data
    /// vysledkem je naplneni konfigurace po obnoveni dat ve Workbench
    /// 
    /// Puvodni doporucene pouzivani
    /// 1) PlcConfigOutStatuses[] ... konfigurace jednotlivych vystuvu
    /// 2) teprve v PlcOutStatuses[] se vraci aktualni stav vystupu
    /// </summary>
    /// <comment>
    /// Aktualni stav, ziska se z PlcOutStatuses nebo PlcInStatuses; 
    /// NEPOUZIVEJTE StateRequest ve tride s konfiguraci, protoze pak se z DB neprecte
    /// </comment>
    public class OutStatus : IndexStatus
    {
        /// <summary>
        /// Popisek
        /// </summary>
        public String Label
        {
            // Same layout as InStatus, but with no documented meaning for the State or Mode
            // values.
            get { return (String)ReadProperty(() => this.Label); }
            set { WriteProperty(() => this.Label, value); }
        }

        /// <summary>
        /// Stav
        /// </summary>
        public int State
        {
            // The class comment says current output state should be read from a separate status
            // array, not from a configuration class.
            get { return (int)ReadProperty(() => this.State); }
            set { WriteProperty(() => this.State, value); }
        }

        /// <summary>
        /// Mod
        /// </summary>
        public int Mode
        {
            get { return (int)ReadProperty(() => this.Mode); }
            set { WriteProperty(() => this.Mode, value); }
        }
    }
}
