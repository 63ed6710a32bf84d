namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// ポートごとのリードオンリー領域
    /// TopologyRstpPortStatus.xml
    /// </summary>
    public class TopologyRstpPortStatus : TopologyRstpStatus
    {
        #region プロパティ

        // ポートの状態
        /// <summary>
        /// HubポートとExplorerポートの共通項
        /// 
        /// Disabled
        /// Blocking
        /// Listening
        /// Learning
        /// Forwarding
        /// Broken
        /// </summary>
        public TopologyPortState PortState
        {
            // One of Disabled, Blocking, Listening, Learning, Forwarding or Broken, shared by hub
            // and explorer ports.
            get { return (TopologyPortState)ReadProperty(() => PortState); }
            set { WriteProperty(() => PortState, value); }
        }

        // ポートの役割
        /// <summary>
        /// HubポートとExplorerポートの共通項
        /// </summary>
        public TopologyPortRole PortRole
        {
            get { return (TopologyPortRole)ReadProperty(() => PortRole); }
            set { WriteProperty(() => PortRole, value); }
        }
        #endregion
    }
}
