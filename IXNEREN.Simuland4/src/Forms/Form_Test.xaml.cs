using Syncfusion.Windows.Shared;
using System;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// This form contains the logic for testing
    /// </summary>
    public partial class Form_Test : ChromelessWindow
    {
        /// <summary>
        /// Overloading the construct of formtest
        /// Here we inital the action on property change of ones collection
        /// </summary>
        public Form_Test()
        {
            InitializeComponent();

            // Only the first element is watched, so changes to any other byte do not refresh the
            // log; an empty BytesEv throws here at construction.
            x_VM.SlotIn.Bytes.BytesEv[0].PropertyChanged += Form_Test_PropertyChanged;
        }

        /// <summary>
        /// Handling property changed event
        /// </summary>
        private void Form_Test_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // sender should be ones element with byte
            x_VM.Log = x_VM.SlotIn.Bytes.BytesEv[0].ByteEv.ToString();
        }
        /// <summary>
        /// Handling click event on reset test
        /// </summary>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // update test show console text 
            x_VM.Log = String.Format("Len {0}", x_VM.SlotIn.Bytes.BytesEv.Length);

            // The bytes are joined with ":" between them, e.g. three bytes 1, 10, 0 give "1:10:0,
            // Len 3, Count n".
            StringBuilder sb = new StringBuilder();

            // for each byte get its text
            for (int i = 0; i < x_VM.SlotIn.Bytes.BytesEv.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(":");
                }
                sb.AppendFormat("{0}", x_VM.SlotIn.Bytes.BytesEv[i].ByteEv);
            }
            // update log
            sb.AppendFormat(", Len {0}", x_VM.SlotIn.Bytes.BytesEv.Length);
            // Ones is read separately from BytesEv, so the two counts can differ and both are
            // shown.
            sb.AppendFormat(", Count {0}", x_VM.Ones.Count);
            // This replaces the "Len" text set just above, so only the full line stays visible.
            x_VM.Log = sb.ToString();
        }
        /// <summary>
        /// Handling click event on ones collection
        /// test 1
        /// </summary>
        private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            // Setting ByteEv fires PropertyChanged on the first element, which rewrites the log
            // through the handler registered in the constructor.
            x_VM.SlotIn.Bytes.BytesEv[0].ByteEv = 1;
        }
        /// <summary>
        /// Handling click event on ones collection
        /// test 10
        /// </summary>
        private void Button_Click_2(object sender, System.Windows.RoutedEventArgs e)
        {
            x_VM.SlotIn.Bytes.BytesEv[0].ByteEv = 10;
        }
    }
}
