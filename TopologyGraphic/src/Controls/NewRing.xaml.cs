/*
 * Dialog that collects an ID, a label and a version for a new ring. It binds to itself: RingID and
 * RingLabel are dependency properties, while SelectedRingVersion is a plain property that raises
 * PropertyChanged. OK sets DialogResult, which closes the dialog, and the caller then reads the
 * three values.
 */
using IXNEREN.Share;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace TopologyGraphic.Controls
{
    public partial class NewRing : ChromelessWindow, System.ComponentModel.INotifyPropertyChanged
    {
        #region ringID
        public int RingID
        {
            get {  return (int)GetValue(RingIDProperty); }
            set { SetValue(RingIDProperty, value); }
        }
        /// <summary>
        /// Defaults to 0 until the user enters an ID.
        /// </summary>
        public static readonly DependencyProperty RingIDProperty =
            DependencyProperty.Register("RingID", typeof(int), typeof(NewRing), new PropertyMetadata(0));

        #endregion
        #region Ring_Name
        public string RingLabel
        {
            get { return (string)GetValue(RingLabelProperty); }
            set { SetValue(RingLabelProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        public static readonly DependencyProperty RingLabelProperty =
            DependencyProperty.Register("RingLabel", typeof(string), typeof(NewRing), new PropertyMetadata(""));
        #endregion

        #region ringVersion
        /// <summary>
        /// v2 is preselected so the combo box shows a value when the dialog opens.
        /// </summary>
        private RingVersion _selectedRingVersion = RingVersion.v2;
        public RingVersion SelectedRingVersion
        {
            get => _selectedRingVersion;
            set
            {
                // Raises PropertyChanged on every set, even when the value is unchanged.
                _selectedRingVersion = value;
                OnPropertyChenged("SelectedRingVersion");
            }
        }
        /// <summary>
        /// Builds a new sequence of all RingVersion members on each read, sorted by their
        /// underlying values.
        /// </summary>
        public IEnumerable<RingVersion> RingVersionValues { get => Enum.GetValues(typeof(RingVersion)).Cast<RingVersion>(); }
        #endregion

        public NewRing()
        {
            InitializeComponent();
            // Set after InitializeComponent, and the XAML bindings then resolve against this
            // instance.
            this.DataContext = this;
        }
        #region events
        void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }
        #endregion

        #region INotifyPropertyChanged members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChenged(string name)
        {
            // Checks for subscribers because invoking the event with none attached would throw a
            // NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
