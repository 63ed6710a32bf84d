/*
 * Keeps the user's list of external tools and launches them for a device. ToolItem holds a program
 * path, an argument template and a start folder, raises change notification and supports edit
 * rollback; its Execute expands the argument placeholders through ToolUserArguments and starts the
 * process. ToolsList is an observable collection of these items. It is saved to and loaded from an
 * XML file under the roaming application data folder with DataContractSerializer, and it publishes
 * each item as a name and Execute pair through ActionList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using IXNEREN.Projects;
using IXNEREN.Share.MessageBox;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Tools
{
    [DataContract]
    public class ToolItem : IEditableObject, INotifyPropertyChanged
    {
        private string _name = "";
        private string _fullPath = "";

        public ToolItem()
        {

        }

        public ToolItem(string name, string fullPath, string arguments = "", string startIn = "")
        {
            Name = name;
            FullPath = fullPath;
            Arguments = arguments;
            StartIn = startIn;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Only Name and FullPath raise PropertyChanged; Arguments and StartIn change silently.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                DoPropertyChanged("Name");
            }
        }
        [DataMember]
        public string FullPath
        {
            get { return _fullPath; }
            set
            {
                _fullPath = value;
                DoPropertyChanged("FullPath");
            }
        }
        [DataMember]
        public string Arguments { get; set; } = "";
        [DataMember]
        public string StartIn { get; set; } = "";

        /// <summary>
        /// Placeholder failures do not stop the launch: arguments starts as the raw Arguments text,
        /// so after the error message the tool runs with its tokens unexpanded. Resolve may open a
        /// prompt dialog for each runtime token before the process starts. Any error from starting
        /// the process is shown in a message box instead of being thrown.
        /// </summary>
        public void Execute(Cfg_Device device)
        {
            try
            {
                string arguments = Arguments;
                try
                {
                    arguments = new ToolUserArguments(device).Resolve(Arguments);
                }
                catch (System.Exception)
                {
                    WPFMessageBox.Show(System.Windows.Application.Current.MainWindow, TM_Text.SubstituteFail, TM_Text.Simuland, MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }

                Process tool = new Process();

                ProcessStartInfo ps = new ProcessStartInfo();
                ps.FileName = FullPath;
                ps.Arguments = arguments;
                ps.WorkingDirectory = StartIn;
                tool.StartInfo = ps;
                tool.Start();
            }
            catch (Exception e)
            {
                WPFMessageBox.Show(System.Windows.Application.Current.MainWindow, e.Message, TM_Text.Simuland, MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void DoPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }

        /// <summary>
        /// Holds the snapshot taken by BeginEdit and restored by CancelEdit. EndEdit clears it, so
        /// a CancelEdit after EndEdit, or without BeginEdit, changes nothing.
        /// </summary>
        ToolItem backupData;

        void IEditableObject.BeginEdit()
        {
            backupData = this.Copy();
        }
        void IEditableObject.CancelEdit()
        {
            if (backupData != null)
            {
                // Restoring through the setters raises PropertyChanged for Name and FullPath, so
                // bound views refresh.
                Name = backupData.Name;
                FullPath = backupData.FullPath;
                Arguments = backupData.Arguments;
                StartIn = backupData.StartIn;
            }
        }
        void IEditableObject.EndEdit()
        {
            backupData = null;
        }
    }

    public class ToolsList : ObservableCollection<ToolItem>
    {
        private string _filePath = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\Simuland.v4\\ToolsList.xml";


        public ToolsList() : base()
        {
            // Any add, remove or reset also signals a change of ActionList, so bindings that show
            // the derived pairs re-read them.
            CollectionChanged += (a, b) =>
            {
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ActionList)));
            };
        }

        /// <summary>
        /// Adds one item at a time, so CollectionChanged fires once per item.
        /// </summary>
        private void AddRange(IEnumerable<ToolItem> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        private void Save<T>(string filePath, T objectToWrite, bool append = false)
        {
            try
            {
                // The serializer is built for T as inferred at the call. Save() passes this list,
                // and File.Create overwrites any earlier file.
                DataContractSerializer dcs = new DataContractSerializer(typeof(T));

                using (var file = File.Create(_filePath))
                {
                    dcs.WriteObject(file, objectToWrite);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private bool ReadFromXmlFile<T>(string filePath) where T : new()
        {
            FileStream fs = null;
            try
            {
                DataContractSerializer dcs = new DataContractSerializer(typeof(T));
                fs = new FileStream(filePath, FileMode.Open);
                XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(fs, new XmlDictionaryReaderQuotas());
                // The file is read as T, which Load sets to ObservableCollection<ToolItem>, and
                // the result is cast to a sequence of items.
                IEnumerable<ToolItem> newValues = (IEnumerable<ToolItem>)dcs.ReadObject(reader);

                // The current contents are replaced only when deserialization yields a collection.
                // A read error propagates before Clear, which leaves the list as it was.
                if (newValues != null)
                {
                    this.Clear();
                    this.AddRange(newValues);
                    return true;
                }

                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        public IEnumerable<KeyValuePair<string, Action<Cfg_Device>>> ActionList
        {
            get
            {
                foreach (var v in this)
                {
                    // Yields lazily from the current contents on each enumeration. Duplicate names
                    // give duplicate keys, each bound to its own item's Execute.
                    yield return new KeyValuePair<string, Action<Cfg_Device>>(v.Name, v.Execute);
                }
            }
        }

        public void Save()
        {
            Save(_filePath, this, false);
        }

        /// <summary>
        /// Returns false for a missing, unreadable or malformed file instead of throwing.
        /// </summary>
        public bool Load()
        {
            try
            {
                return ReadFromXmlFile<ObservableCollection<ToolItem>>(_filePath);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
