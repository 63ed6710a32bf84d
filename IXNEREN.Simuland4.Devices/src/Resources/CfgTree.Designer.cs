namespace IXNEREN.Simuland4.Devices.Resources {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static class CfgTree {
        
        public static System.Collections.Generic.List<CfgTreeItem> Tree;
        
        public static System.Collections.Generic.List<CfgTreeItem> TreeStatus;
        
        static CfgTree() {
            // XmlSerializer オブジェクトをキャッシュ
        	System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<CfgTreeItem>));
            // デシリアライズ対象の XML データをオープン
        	System.IO.TextReader xr = new System.IO.StringReader(CfgTree.Basic);
            // 指定された XML データをデシリアライズして
            // XML エレメントからオブジェクトにキャスト
        	Tree = (System.Collections.Generic.List<CfgTreeItem>) x.Deserialize(xr);
            // デシリアライズ対象の XML データをオープン
        	xr = new System.IO.StringReader(CfgTree.Status);
            // 指定された XML データをデシリアライズして
            // XML エレメントからオブジェクトにキャスト
        	TreeStatus = (System.Collections.Generic.List<CfgTreeItem>) x.Deserialize(xr);
        }
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXNEREN.Simuland4.Devices.Resources.CfgTree", typeof(CfgTree).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   (カスタム ツールによって) 型指定されたリソース ルックアップのすべてについて
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

		/// <summary>
		///  Looks up a localized XML string similar to &lt;List xmlns:xsi=&quot;http://www.w3.org/2001/XMLSchema-instance&quot; xmlns:xsd=&quot;http://www.w3.org/2001/XMLSchema&quot;&gt;
		///  &lt;Group&gt;
		///    &lt;Key&gt;Std&lt;/Key&gt;
		///    &lt;Group&gt;
		///      &lt;Key&gt;SwInfo&lt;/Key&gt;
		///      &lt;Key&gt;Vlan&lt;/Key&gt;
		///      &lt;Key&gt;IpAddress&lt;/Key&gt;
		///      &lt;Key&gt;PortMonitor&lt;/Key&gt;
		///    &lt;/Group&gt;
		///    &lt;Group&gt;
		///      &lt;Key&gt;Port&lt;/Key&gt;
		///      &lt;Key&gt;AutoNeg&lt;/Key&gt;
		///      &lt;Key&gt;AutoOptKey&lt;/Key&gt;
		///      &lt;Key&gt;CongestionCtrl&lt;/Key&gt;
		///      &lt;Key&gt;DhcpRelayRouter&lt;/Key&gt;
		///      &lt;Key&gt;DhcpRelayRouterVlan&lt;/Key&gt;
		///      &lt;Key&gt;IpHeaderPriorityOpt&lt;/Key&gt;
		///      &lt;Key&gt;PaceControl&lt;/ [残りの文字列は切り捨てられました]&quot;; に類似しているローカライズされた文字列を検索します。
		/// </summary>
		internal static string Basic {
			get {
				return ResourceManager.GetString("Basic", resourceCulture);
			}
		}
		
		/// <summary>
		///  Looks up a localized XML string similar to &lt;List xmlns:xsi=&quot;http://www.w3.org/2001/XMLSchema-instance&quot; xmlns:xsd=&quot;http://www.w3.org/2001/XMLSchema&quot;&gt;
		///  &lt;Group&gt;
		///    &lt;Key&gt;Std&lt;/Key&gt;
		///    &lt;Group&gt;
		///      &lt;Key&gt;SwInfo&lt;/Key&gt;
		///      &lt;Key&gt;IpAddress&lt;/Key&gt;
		///      &lt;Key&gt;PortMonitor&lt;/Key&gt;
		///    &lt;/Group&gt;
		///    &lt;Group&gt;
		///      &lt;Key&gt;Port&lt;/Key&gt;
		///      &lt;Key&gt;AutoOptionStatusKey&lt;/Key&gt;
		///      &lt;Key&gt;CongestionCtrlStatus&lt;/Key&gt;
		///      &lt;Key&gt;IpHeaderPriorityOptInfo&lt;/Key&gt;
		///      &lt;Key&gt;OutOfBandFlowCtrlStatus&lt;/Key&gt;
		///      &lt;Key&gt;PaceControlStatus&lt;/Key&gt;
		///      &lt;Key&gt;PortStatus&lt;/Key&gt;
		///      &lt;Key&gt;Tcp&lt;/Key&gt;
		///      &lt;Key&gt;TxRx&lt;/Key&gt;
		///      &lt;Key&gt;Usage&lt;/Key&gt;
		///    &lt;/Group&gt;
		///  &lt;/Group&gt;
		///  &lt;Group&gt;
		///    &lt;Key&gt;Qos&lt;/Key&gt;
		///    &lt;Group&gt;
		///      &lt;Key&gt;M [残りの文字列は切り捨てられました]&quot;; に類似しているローカライズされた文字列を検索します。
		/// </summary>
		internal static string Status {
			get {
				return ResourceManager.GetString("Status", resourceCulture);
			}
		}
    }
}
