/*
 * Shows device register values as a text block below an adorned diagram node. The constructor
 * creates one empty slot per register key of the node's slave device. AddMeasuredData fills a slot
 * and ClearMeasuredData empties every slot, and each then asks for a redraw. On render,
 * GetFormattedText builds one line per slot from the label and unit tables and wraps keys listed
 * in ChangedData in bold tags. ToFormattedText then turns those tags into bold ranges of Verdana
 * 11 text. BeginAddingData clears ChangedData, so bold marks last only until the next round
 * begins.
 */
using IXNEREN.Translates;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using TopologyGraphic.Global;

namespace TopologyGraphic.Adorners
{
    /// <summary>
    /// Keys throughout are (register, access) pairs, and a slot holding null renders as offline.
    /// </summary>
    public class MeasuringAdorner : Adorner
    {
        /// <summary>
        /// Keys pair a register address with an access code. A key without an entry is labelled
        /// with the key itself.
        /// </summary>
        private static readonly Dictionary<KeyValuePair<int, int>, string> LABELS = new Dictionary<KeyValuePair<int, int>, string>()
        {
            {GetKeyValuePair(0x4000,100),"Temperature" },
            {GetKeyValuePair(0x4000+4,100),"Humidity" },
            {GetKeyValuePair(0x3000,100),"State" },
            {GetKeyValuePair(0x3000+1,100),"Percentage" },
            {GetKeyValuePair(0x1000+1,1),"OUT 1" },
            {GetKeyValuePair(0x1000+1,2),"OUT 2" },
            {GetKeyValuePair(0x1000+1,3),"OUT 3" },
            {GetKeyValuePair(0x1000+1,4),"OUT 4" },
            {GetKeyValuePair(0x1000+1,5),"OUT 5" },
            {GetKeyValuePair(0x2400+4,100),"Resistance 1" },
            {GetKeyValuePair(0x2400+5,100),"Resistance 2" },
            {GetKeyValuePair(0x2400+6,100),"Resistance 3" },
            {GetKeyValuePair(0x2400+7,100),"Resistance 4" },
            {GetKeyValuePair(0x2400+8,100),"Resistance 5" },
            {GetKeyValuePair(0x2400+9,100),"Resistance 6" },
            {GetKeyValuePair(0x2400+10,100),"Resistance 7" },
            {GetKeyValuePair(0x2400+11,100),"Resistance 8" },
            {GetKeyValuePair(0x2000+1,1),"IN 1" },
            {GetKeyValuePair(0x2000+1,2),"IN 2" },
            {GetKeyValuePair(0x2000+1,3),"IN 3" },
            {GetKeyValuePair(0x2000+1,4),"IN 4" },
            {GetKeyValuePair(0x1400+4,100),"Resistance 1" },
            {GetKeyValuePair(0x1400+5,100),"Resistance 2" },
            {GetKeyValuePair(0x1400+6,100),"Resistance 3" },
            {GetKeyValuePair(0x1400+7,100),"Resistance 4" },
            {GetKeyValuePair(0x1400+8,100),"Resistance 5" },
            {GetKeyValuePair(0x1400+9,100),"Resistance 6" },
            {GetKeyValuePair(0x1400+10,100),"Resistance 7" },
            {GetKeyValuePair(0x1400+11,100),"Resistance 8" },
            {GetKeyValuePair(0x1000+1,6),"OUT 6" },
            {GetKeyValuePair(0x2000+1,5),"IN 5" },
            {GetKeyValuePair(0x2000+1,6),"IN 6" },
            {GetKeyValuePair(0x1000+1,7),"OUT 7" },
            {GetKeyValuePair(0x1000+1,8),"OUT 8" },
            {GetKeyValuePair(0x2000+1,7),"IN 7" },
            {GetKeyValuePair(0x2000+1,8),"IN 8" },
            {GetKeyValuePair(0x2000+1,9),"IN 9" },
            {GetKeyValuePair(0x2000+1,10),"IN 10" },
            {GetKeyValuePair(0x2000+1,11),"IN 11" },
            {GetKeyValuePair(0x2000+1,12),"IN 12" },
            {GetKeyValuePair(0x2000+1,13),"IN 13" },
            {GetKeyValuePair(0x2000+1,14),"IN 14" },
            {GetKeyValuePair(0x2000+1,15),"IN 15" },
            {GetKeyValuePair(0x2000+1,16),"IN 16" },
            {GetKeyValuePair(0,10),"Temperature" },
            {GetKeyValuePair(1,10),"Humidity" },
        };

        /// <summary>
        /// Units for keys that have one. A key missing here gets an empty unit, so its value text
        /// ends in a single space, as in "True ".
        /// </summary>
        private static readonly Dictionary<KeyValuePair<int, int>, string> UNITS = new Dictionary<KeyValuePair<int, int>, string>()
        {
            {GetKeyValuePair(0x4000,100),"°C" },
            {GetKeyValuePair(0x4000+4,100),"%" },
            {GetKeyValuePair(0x3000+1,100),"%" },
            {GetKeyValuePair(0x2400+4,100),"Ω" },
            {GetKeyValuePair(0x2400+5,100),"Ω" },
            {GetKeyValuePair(0x2400+6,100),"Ω" },
            {GetKeyValuePair(0x2400+7,100),"Ω" },
            {GetKeyValuePair(0x2400+8,100),"Ω" },
            {GetKeyValuePair(0x2400+9,100),"Ω" },
            {GetKeyValuePair(0x2400+10,100),"Ω" },
            {GetKeyValuePair(0x2400+11,100),"Ω" },
            {GetKeyValuePair(0x1400+5,100),"Ω" },
            {GetKeyValuePair(0,10),"°C" },
            {GetKeyValuePair(1,10),"%" },
        };

        //dictionary in register<->(access<->data)
        private Dictionary<KeyValuePair<int,int>, Object> measuredData = new Dictionary<KeyValuePair<int,int>, object>();

        /// <summary>
        /// Slots are created only when the element is a Node whose Tag is a Cfg_BlockDev whose
        /// Device is an IDeviceSlave. For any other element MeasuredData starts empty, so only the
        /// product and description lines are drawn, and AddMeasuredData returns false until
        /// MeasuredData is replaced.
        /// </summary>
        public MeasuringAdorner(FrameworkElement adornedElement)
            : base(adornedElement)
        {
            this.ChangedData = new List<KeyValuePair<int, int>>();
            if (
                adornedElement!=null &&
                (adornedElement) is Node &&
                (adornedElement as Node).Tag != null && (adornedElement as Node).Tag is Cfg_BlockDev &&
               ((adornedElement as Node).Tag as Cfg_BlockDev).Device != null && ((adornedElement as Node).Tag as Cfg_BlockDev).Device is IDeviceSlave) 
             {
                // Each register key gets null, meaning no reading yet; a repeated key just sets
                // the same slot to null again.
                foreach (var element in (((adornedElement as Node).Tag as Cfg_BlockDev).Device as IDeviceSlave).Registers) 
                {
                    this.MeasuredData[element] = null;
                }
            }
        }

        /// <summary>
        /// The text's top-left is placed at the bottom-left corner of the element's desired size,
        /// so the block starts just below the element.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Rect adornedElementRect = new Rect(AdornedElement.DesiredSize);
            SolidColorBrush renderBrush = new SolidColorBrush(Colors.DarkBlue);
            renderBrush.Opacity = 0.2;
            Pen renderPen = new Pen(new SolidColorBrush(Colors.Navy), 1.5);
            drawingContext.DrawText(GetFormattedText(), adornedElementRect.BottomLeft);
        }

        /// <summary>
        /// The first two lines give the device's product and description. Null-conditional access
        /// means a missing node, tag or device prints an empty value after the label, because
        /// string.Format writes null arguments as empty text.
        /// </summary>
        private FormattedText GetFormattedText()
        {
            var textToWrite = new StringBuilder();
            textToWrite.AppendLine(string.Format("{0}: {1}",TM_Text.Product,((AdornedElement as Node)?.Tag as Cfg_BlockDev)?.Device?.Product));
            textToWrite.AppendLine(string.Format("{0}: {1}",TM_Text.Description,((AdornedElement as Node)?.Tag as Cfg_BlockDev)?.Device?.Description));
            
            foreach (KeyValuePair<KeyValuePair<int, int>, Object> data in MeasuredData)
            {
                // Each entry runs in its own try, so an exception from one value is written to
                // debug output and the remaining lines are still built.
                try
                {
                    bool dataWasChanged = false;
                    // A null slot keeps this text, so a cleared or never-filled register shows as
                    // offline.
                    string result = "offline";
                    string unit = UNITS.ContainsKey(data.Key) ? UNITS[data.Key] : "";
                    // A key without a label falls back to KeyValuePair's text form, "[register,
                    // access]" in decimal.
                    string label = LABELS.ContainsKey(data.Key) ? LABELS[data.Key] : data.Key.ToString();
                    if(MeasuredData[data.Key] != null)
                    {
                        if (ChangedData.Contains(data.Key))
                        {
                            dataWasChanged = true;
                        }
                        // A value whose text is empty, such as the empty string AddMeasuredData
                        // stores for an unlisted state code, shows the translated unknown text
                        // instead of just the unit.
                        if (String.IsNullOrEmpty(MeasuredData[data.Key].ToString()))
                        {
                            result = IXNEREN.Translates.TM_Text.Unknown;
                        }
                        else
                        {
                            result = MeasuredData[data.Key]?.ToString() + " " + unit;
                        }
                    }
                    // Boolean values with no unit reach this point as "True " or "False " and are
                    // shown as Close or Open. A boolean key that had a unit would not match and
                    // would print as it is.
                    if (result.Equals("True "))
                    {
                        result = "Close";
                    }
                    else if (result.Equals("False "))
                    {
                        result = "Open";
                    }
                    // Only keys that are in ChangedData and hold a non-null value are bolded,
                    // since dataWasChanged is set only inside the null check.
                    if (dataWasChanged)
                    {
                        textToWrite.AppendLine("<b>" + label + ": " + result + "</b>");
                    }
                    else
                    {
                        textToWrite.AppendLine(label + ": " + result);
                    }
                }
                catch(Exception ex)
                {
                    Debug.WriteLine(ex);
                }
                
            }
            return ToFormattedText(textToWrite);
        }

        /// <summary>
        /// The setter replaces the whole slot set; AddMeasuredData accepts only keys present in
        /// whichever dictionary is current.
        /// </summary>
        public Dictionary<KeyValuePair<int, int>,Object> MeasuredData 
        {
            get { return measuredData; }
            set { measuredData = value; }
        }

        /// <summary>
        /// Keys whose lines are drawn bold. The list starts empty in the constructor, and keys
        /// added after BeginAddingData stay bold until that method is next called.
        /// </summary>
        public List<KeyValuePair<int,int>> ChangedData 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Stores one reading and requests a redraw. It returns false without any change when the
        /// (register, access) key has no slot, so unlisted registers never add lines.
        /// </summary>
        public bool AddMeasuredData(int register,int access, Object data)
        {
            KeyValuePair<int, int> key = new KeyValuePair<int, int>(register, access);
            if (!MeasuredData.ContainsKey(key)) 
            {
                return false;
            }
            // The state register is stored as a word. The value's Value member is read through
            // dynamic binding and cast to int, so data without such a member throws to the caller.
            // Codes 0x00 to 0x40 map to fixed words; any other code, including combined bits such
            // as 0x03, leaves the empty string, which renders as unknown.
            if(register == 0x3000 && access == 100)
            {
                String result = "";
                switch ((int)((dynamic)data).Value)
                {
                    case 0x00: result = "unsupported"; break;
                    case 0x01: result = "dry"; break;
                    case 0x02: result = "moist"; break;
                    case 0x04: result = "wet"; break;
                    case 0x08: result = "cable fault"; break;
                    case 0x10: result = "changing"; break;
                    case 0x20: result = "need calibrate"; break;
                    case 0x40: result = "calibrating"; break;
                }
                MeasuredData[key] = result;
            }
            else
            {
                MeasuredData[key] = data;
            }
            // InvalidateVisual makes WPF call OnRender again, so the new value appears on the next
            // render pass.
            this.InvalidateVisual();
            return true;
        }

        /// <summary>
        /// Builds the (register, access) key used by the static tables.
        /// </summary>
        private static KeyValuePair<int,int> GetKeyValuePair(int register, int access)
        {
            return new KeyValuePair<int, int>(register,access); 
        }

        /// <summary>
        /// Keeps every key but sets each value to null, so after the redraw every line reads
        /// offline.
        /// </summary>
        internal void ClearMeasuredData()
        {
            // ToArray takes a snapshot first, so the loop does not enumerate the same dictionary
            // it is writing to.
            foreach (KeyValuePair<KeyValuePair<int, int>, Object> data in MeasuredData.ToArray())
            {
                MeasuredData[data.Key] = null;
            }
            this.InvalidateVisual();
        }

        /// <summary>
        /// Starts a new update round by clearing ChangedData, so lines bolded in the previous round
        /// return to normal weight.
        /// </summary>
        internal void BeginAddingData()
        {
            this.ChangedData.Clear();
        }

        /// <summary>
        /// Removes each &lt;b&gt; and &lt;/b&gt; pair from the builder in place and records where
        /// the enclosed text now starts and how long it is, then applies bold to those ranges.
        /// Example: "ab&lt;b&gt;cd&lt;/b&gt;" loses the open tag at index 2, giving
        /// "abcd&lt;/b&gt;", then the close tag at index 4, giving "abcd"; the range (2, 2) makes
        /// "cd" bold.
        /// </summary>
        private FormattedText ToFormattedText(StringBuilder htmlTaggedString)
        {
            var indeces_and_lengths = new Dictionary<int, int>();
            int search_from = 0;
            while (search_from < htmlTaggedString.Length)
            {
                // Searches run on the text with earlier tags already removed, so each recorded
                // start matches the final string.
                int index_of_open_tag = htmlTaggedString.ToString().IndexOf("<b>", search_from);
                if (index_of_open_tag == -1) break;

                // remove open tag
                htmlTaggedString.Remove(index_of_open_tag, 3);

                int index_of_close_tag = htmlTaggedString.ToString().IndexOf("</b>", index_of_open_tag);
                // An open tag without a close tag is still removed but records no range, so that
                // text keeps normal weight.
                if (index_of_close_tag != -1)
                {
                    // remove close tag
                    htmlTaggedString.Remove(index_of_close_tag, 4);
                    indeces_and_lengths.Add(index_of_open_tag, index_of_close_tag - index_of_open_tag);
                    // Restarting at the old close-tag position is valid because that tag is gone
                    // and the character there now follows the bold text.
                    search_from = index_of_close_tag;
                }
            }
            // The text is laid out in the current culture, left to right, in black Verdana at size
            // 11. The line breaks from AppendLine stay in the text.
            var formattedText = new FormattedText(htmlTaggedString.ToString(),
                CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Verdana"), 11, Brushes.Black);
            foreach (var k in indeces_and_lengths)
            {
                formattedText.SetFontWeight(FontWeights.Bold, k.Key, k.Value);
            }

            return formattedText;
        }

        /// <summary>
        /// Works like string.IndexOf from startIndex, but rejects a null or empty search value with
        /// ArgumentException.
        /// </summary>
        private static int FirstIndexOf(string str, string value, int startIndex = 0)
        {
            if (String.IsNullOrEmpty(value))
                throw new ArgumentException("the string to find may not be empty", "value");
            return str.IndexOf(value, startIndex);
        }
    }
}
