/*
 * Holds four on/off flags choosing which Ethernet OAM link events raise a trap: link state, link
 * fault, dying gasp and critical event.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// OAM EFMトラップテーブルコンフィグクラス
    /// OamEfmTrapTableConfig.xml
    /// ※USB
    /// </summary>
    public class OamEfmTrapTableConfig : TrapTableBaseConfig
    {
        #region プロパティ

        /// <summary>
        /// LinkState
        /// </summary>
        public bool LinkState
        {
            get { return (bool)ReadProperty(() => LinkState); }
            set { WriteProperty(() => LinkState, value); }
        }

        /// <summary>
        /// LinkFault
        /// </summary>
        public bool LinkFault
        {
            // Each flag is stored under its own property name, so the four events are selected
            // independently and any combination, including none, is allowed.
            get { return (bool)ReadProperty(() => LinkFault); }
            set { WriteProperty(() => LinkFault, value); }
        }

        /// <summary>
        /// DyingGasp
        /// </summary>
        public bool DyingGasp
        {
            // DyingGasp is the event a link partner sends when it is losing power; this flag only
            // selects whether that event raises a trap.
            get { return (bool)ReadProperty(() => DyingGasp); }
            set { WriteProperty(() => DyingGasp, value); }
        }

        /// <summary>
        /// CriticalEvent
        /// </summary>
        public bool CriticalEvent
        {
            get { return (bool)ReadProperty(() => CriticalEvent); }
            set { WriteProperty(() => CriticalEvent, value); }
        }
        #endregion
    }
}
