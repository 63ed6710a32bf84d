/*
 * Builds a demo list of VM_TestOne rows whose length follows the selection in the first row.
 * VM_Test creates that row with ten entries, subscribes to its PropertyChanged, and then sets
 * MySelIdx to 3. The handler therefore runs once during construction, and subscribing before
 * setting the index is what makes the initial rows appear.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_TestOne : VM_Base
    {
        private ObservableCollection<string> _MyList;
        public ObservableCollection<string> MyList { get { return _MyList; } set { _MyList = value; DoPropertyChanged("MyList"); } }

        private int _MySelIdx;
        public int MySelIdx { get { return _MySelIdx; } set { _MySelIdx = value; DoPropertyChanged("MySelIdx"); } }

        private string _MyLabel;
        public string MyLabel { get { return _MyLabel; } set { _MyLabel = value; DoPropertyChanged("MyLabel"); } }

        public VM_TestOne()

        {
            MyList = new ObservableCollection<string>();

        }
    }

    public class VM_Test : VM_BaseForm
    {
        private string _Log;
        public string Log { get { return _Log; } set { _Log = value; DoPropertyChanged("Log"); } }

        private Em_SlotIn _SlotIn;
        public Em_SlotIn SlotIn { get { return _SlotIn; } set { _SlotIn = value; DoPropertyChanged("SlotIn"); } }

        private ObservableCollection<VM_TestOne> _Ones;
        public ObservableCollection<VM_TestOne> Ones { get { return _Ones; } set { _Ones = value; DoPropertyChanged("Ones"); } }

        VM_TestOne t;

        public VM_Test()
        {
            SlotIn = new Em_SlotIn();


            Ones = new ObservableCollection<VM_TestOne>();

            t = new VM_TestOne();

            for (int i = 0; i < 10; i++)
            {
                t.MyList.Add($" Vyber {i + 1}");

            }
            Ones.Add(t);

            // The handler reacts to any property change of t, not only MySelIdx, and recomputes
            // the row count each time.
            t.PropertyChanged += t_PropertyChanged;

            t.MySelIdx = 3;
        }

        private void t_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Ones is resized to 5 plus the first row's MySelIdx. With 3 set in the constructor,
            // Ones holds 1 row, so cnt is 8, i runs from 0 to 7 adding eight rows, and the while
            // loop removes the last one to leave 8. A later MySelIdx of 1 gives cnt 6, adds
            // nothing and trims the list to 6.
            int cnt = 5 + t.MySelIdx;

            for (int i = Ones.Count - 1; i < cnt; i++)
            {
                var n = new VM_TestOne();
                for (int j = 0; j < 20; j++)
                {
                    n.MyList.Add($"#{i} - Vyber {j + 1}");
                }
                n.MySelIdx = 0;
                var sb = new StringBuilder();
                sb.Append("Label ");
                // The label grows with i: row i gets i*5 '#' characters after "Label ".
                for (int f = 0; f < i * 5; f++)
                {
                    sb.Append("#");
                }
                n.MyLabel = sb.ToString();


                Ones.Add(n);

            }

            while (Ones.Count > cnt)
            {
                Ones.Remove(Ones.Last());
            }
        }
    }
}
