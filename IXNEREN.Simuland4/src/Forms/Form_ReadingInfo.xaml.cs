/*
 * Shows the progress of reading device information as a grid of devices, each with a status
 * message, and a log of icon-tagged entries. Log entries arrive through AddLog or the AddingLog
 * handler, which also updates the matching device's message. Start, Stop, Abort and Restart move
 * the window between running and finished states, and the IsRunning setter swaps which of the OK
 * and Abort buttons is enabled. Changes to the log or to the finished and aborted flags re-raise
 * LoggingListView, which collapses an all-successful finished run into one success line. The OK,
 * Abort and refresh buttons raise events for the owner, and OK also closes the window.
 */
using Syncfusion.UI.Xaml.Grid;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace IXNEREN.Simuland4.Forms {
    /// <summary>
    /// One log row holds text, an icon taken from application resources and its type; Visible
    /// defaults to true, so new entries appear in LoggingListView.
    /// </summary>
    public class LogInfo {
        public LogImageType LogType { get; private set; }
        public System.Windows.Media.DrawingImage LogImage { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }

        public LogInfo() {
            Visible = true;
        }

        public LogInfo(string text) : this() {
            Text = text;
        }

        /// <summary>
        /// Only this constructor sets LogType, so entries made through the other two keep the
        /// enum's default value.
        /// </summary>
        public LogInfo(string text, LogImageType imageType) : this(text) {
            LogImage = GetIcoImage(imageType);
            LogType = imageType;
        }

        /// <summary>
        /// Looks the icon up by key in Application.Current.Resources. None, unlisted values, or a
        /// resource that is not a DrawingImage give null, leaving the row without an icon.
        /// </summary>
        private System.Windows.Media.DrawingImage GetIcoImage(LogImageType imageType) {
            switch (imageType) {
                case LogImageType.OK:
                return Application.Current.Resources["successRoundIcon"] as System.Windows.Media.DrawingImage;
                case LogImageType.Warning:
                return Application.Current.Resources["warningRoundIcon"] as System.Windows.Media.DrawingImage;
                case LogImageType.Error:
                return Application.Current.Resources["failureRoundIcon"] as System.Windows.Media.DrawingImage;
                case LogImageType.Info:
                return Application.Current.Resources["infoRoundIcon"] as System.Windows.Media.DrawingImage;
                case LogImageType.None:
                default:
                return null;
            }
        }
    }

    /// <summary>
    /// A device row for the grid. Only Device and Msg raise PropertyChanged; Ip and Product are
    /// read through Device on each access, so Device must be set before they are read.
    /// </summary>
    public class InfoItem : System.ComponentModel.INotifyPropertyChanged {
        private ShareIxneren.Interfaces.IDeviceIP _device;
        private string _msg;

        public InfoItem() { }

        public InfoItem(ShareIxneren.Interfaces.IDeviceIP device) {
            Device = device;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string pn) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(pn));

        public ShareIxneren.Interfaces.IDeviceIP Device { get => _device; set { _device = value; OnPropertyChanged(nameof(Device)); } }
        public string Ip { get => Device.Ip.ToString(); }
        public string Product { get => Device.Product; }
        public string Msg { get => _msg; set { _msg = value; OnPropertyChanged(nameof(Msg)); } }
    }

    // Delegate declaration
    public delegate void AddingLogHandler(object sender, AddingLogEventArgs e);

    // Event arguments class declaration
    public class AddingLogEventArgs : System.EventArgs {
        /// <summary>
        /// These defaults mean that an event carrying only a device and ShortText changes that
        /// device's message without writing a log line.
        /// </summary>
        public AddingLogEventArgs() {
            Type = LogImageType.None;
            ShortText = "";
            LongText = "";
        }
        public ShareIxneren.Interfaces.IDevice Device { get; set; }
        public LogImageType Type { get; set; }
        public string ShortText { get; set; }
        public string LongText { get; set; }
    }

    /// <summary>
    /// Interakční logika pro Form_ReadingInfo.xaml
    /// </summary>
    public partial class Form_ReadingInfo : Syncfusion.Windows.Shared.ChromelessWindow, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Restart clears this value as an IDictionary, so it must hold a dictionary of results
        /// before Restart is called.
        /// </summary>
        public object Result;

        private bool _isRunning = false;
        private bool _searchingAborted = false;
        private bool _searchingFinished = false;

        public event AddingLogHandler AddingLog;
        public event System.EventHandler OkClicked;
        public event System.EventHandler AbortEvent;
        public event System.EventHandler RefreshAllEvent;

        private System.Collections.ObjectModel.ObservableCollection<InfoItem> _itemSource = new System.Collections.ObjectModel.ObservableCollection<InfoItem>();

        /// <summary>
        /// LoggingList is created and hooked up before InitializeComponent, so bindings built there
        /// find an existing collection.
        /// </summary>
        public Form_ReadingInfo() {
            IXNEREN.Share.C_ShareGlobal.SetThreadLanguage();

            // The window subscribes to its own AddingLog event, so raising it routes device status
            // and log text through Form_ReadingInfo_AddingLog.
            AddingLog += Form_ReadingInfo_AddingLog;

            LoggingList = new ObservableCollection<LogInfo>();
            LoggingList.CollectionChanged += LoggingList_CollectionChanged;
            this.PropertyChanged += Form_ReadingInfo_PropertyChanged;
            this.InitializeComponent();
        }

        private void Form_ReadingInfo_AddingLog(object sender, AddingLogEventArgs e) {
            // Devices are matched with Equals. SingleOrDefault throws if two items match the same
            // device; an unmatched device only skips the message update.
            var l = ItemSource.SingleOrDefault(x => x.Device.Equals(e.Device));
            if (l != null) {
                l.Msg = e.ShortText;
            }
            // An empty LongText writes nothing to the log, while ShortText reaches the device's
            // Msg whenever a row matches.
            if (e.LongText != "") {
                this.AddLog(e.LongText, e.Type);
            }
        }

        /// <summary>
        /// LoggingListView's result depends on SearchingFinished and SearchingAborted, so a change
        /// to either re-announces both list properties.
        /// </summary>
        private void Form_ReadingInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case nameof(SearchingAborted):
                case nameof(SearchingFinished):
                OnPropertyChanged(nameof(LoggingList));
                OnPropertyChanged(nameof(LoggingListView));
                break;
            }
        }

        private void LoggingList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            OnPropertyChanged(nameof(LoggingListView));
        }

        public Form_ReadingInfo(ObservableCollection<InfoItem> itemSource) : this() {
            ItemSource = itemSource;
        }

        public int AddLog(string text) {
            return AddLog(text, LogImageType.None);
        }

        /// <summary>
        /// IndexOf finds the entry just appended, so with three entries already logged this returns
        /// 3.
        /// </summary>
        public int AddLog(string text, LogImageType imageType) {
            var log = new LogInfo(text, imageType);
            LoggingList.Add(log);
            return LoggingList.IndexOf(log);
        }

        /// <summary>
        /// Setting the two flags raises two notifications. IsRunning touches btnOk and btnAbort, so
        /// Start, Stop and Abort need InitializeComponent to have run.
        /// </summary>
        public void Start() {
            SearchingFinished = SearchingAborted = false;
            IsRunning = true;
        }

        public void Abort() {
            SearchingAborted = true;
            IsRunning = false;
        }

        public void Stop() {
            SearchingFinished = true;
            IsRunning = false;
        }

        /// <summary>
        /// Resets a run in place: stop, clear the log and the results, mark every device as
        /// reading, then start again. The final Start clears both flags and disables OK.
        /// </summary>
        public void Restart() {
            Stop();

            // Smazat log
            LoggingList.Clear();

            // Smazat vysledky
            var results = (Result as System.Collections.IDictionary);
            results.Clear();

            // Vsem prvkum ItemSource priradit Msg = "Reading"
            ItemSource.All(x => { x.Msg = Translates.TM_Progress.Reading; return true; });

            Start();
        }

        public ObservableCollection<InfoItem> ItemSource { get => _itemSource; set { _itemSource = value; OnPropertyChanged(nameof(ItemSource)); } }
        public InfoItem SelectedItem { get; set; }
        public ObservableCollection<LogInfo> LoggingList { get; set; }

        /// <summary>
        /// Running disables OK and enables Abort; stopping does the reverse. No notification is
        /// raised, so bindings do not see IsRunning.
        /// </summary>
        private bool IsRunning { get => _isRunning;
            set {
                _isRunning = value;
                if (_isRunning) {
                    btnOk.IsEnabled = false;
                    btnAbort.IsEnabled = true;
                }
                else {
                    btnOk.IsEnabled = true;
                    btnAbort.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// For example, three entries all of type OK, with SearchingFinished true and
        /// SearchingAborted false, give one ReadingOK line. One Warning among them, an abort, or an
        /// unfinished run shows the visible entries instead. An empty log gives an empty sequence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<LogInfo> LoggingListView {
            get {
                if (LoggingList.Count > 0) {
                    if (LoggingList.Where(x=>x.LogType==LogImageType.OK).Count()==LoggingList.Count && SearchingFinished==true && SearchingAborted==false)
                        return new LogInfo[]{ new LogInfo(Translates.TM_Text.ReadingOK, LogImageType.OK) };
                }

                // The result is a lazy Where over the live list, so it is evaluated again on each
                // enumeration.
                return LoggingList.Where(x=>x.Visible);
            }
        }

        public bool SearchingAborted { get => _searchingAborted; set { _searchingAborted = value; OnPropertyChanged(nameof(SearchingAborted)); } }
        public bool SearchingFinished { get => _searchingFinished; set { _searchingFinished = value; OnPropertyChanged(nameof(SearchingFinished)); } }

        private void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Translated captions exposed for the XAML bindings.
        /// </summary>
        public string Ok => Translates.TM_Text.Ok;
        public string Cancel => Translates.TM_Text.Cancel;
        public string Ip => Translates.TM_Text.Ip;
        public string Product => Translates.TM_Text.Product;
        public string Description => Translates.TM_Text.Description;
        public string Serial => Translates.TM_Text.Serial;
        public string Label_State => Translates.TM_Text.State;
        public string Label_LLDPprocess => Translates.TM_Text.LLDP_reading;
        public string Label_Information => Translates.Translate.GetConfigString("Information");
        public string Label_Devices => Translates.Translate.GetConfigString("Devices");
        public string Label_Abort => Translates.TM_Text.Stop;
        public string Label_RefreshAll => Translates.TM_Text.RefreshAll;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string pn) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(pn));

        /// <summary>
        /// Handlers of OkClicked run before the window closes.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e) {
            OkClicked?.Invoke(this, new System.EventArgs());
            this.Close();
        }

        /// <summary>
        /// This only raises AbortEvent; the flags and buttons change when something calls Abort.
        /// </summary>
        private void AbortButton_Click(object sender, RoutedEventArgs e) {
            AbortEvent?.Invoke(this, new System.EventArgs());
        }

        private void RefreshAllButton_Click(object sender, RoutedEventArgs e) {
            RefreshAllEvent?.Invoke(this, new System.EventArgs());
        }
    }
}
