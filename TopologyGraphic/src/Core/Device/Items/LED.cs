/*
 * Drives the LED graphic of a device and its blinking patterns. Each BlickingSequence holds a list
 * of intervals, optional per-interval colors and a start state; a DispatcherTimer steps through
 * the intervals in a loop and raises state and color events at every step. LED subscribes to those
 * events only while its State is Blicking and turns them into image changes through SetColor, and
 * its Color and State setters also pick the image directly. The subclasses at the end differ only
 * in timings, colors and start state, and every one starts its timer in its constructor.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using TopologyGraphic.Events;
using TopologyGraphic.Global;

namespace TopologyGraphic.Core.Device.Items
{
    #region BlickingSequence

    /// <summary>
    /// Base for all blink patterns. Entry i of sequence is how long step i lasts; colors, when it
    /// has the same length, gives each step's color, otherwise steps alternate on and off starting
    /// from initState.
    /// </summary>
    abstract class BlickingSequence
    {
        protected TimeSpan[] sequence;
        protected LedColor[] colors;
        protected bool initState;

        protected System.Windows.Threading.DispatcherTimer timer;
        protected int currentIntervalIndex = 0;

        internal event LedStateChangedHandler LedStateChanged;
        internal event LedColorChangedHandler LedColorChanged;

        internal BlickingSequence()
        {
            timer = new System.Windows.Threading.DispatcherTimer();
        }

        internal void Restart()
        {
            currentIntervalIndex = 0;

            Start();
        }
        /// <summary>
        /// Arms the timer with the current step's interval and raises both events for that step at
        /// once, so listeners show the first step without waiting for a tick. With a null or empty
        /// sequence no timer runs, but the events still fire.
        /// </summary>
        internal void Start()
        {
            if (sequence != null)
                if (sequence.Length > 0)
                {
                    timer.Interval = sequence[currentIntervalIndex];
                    // Removing before adding keeps a single Tick handler, since Start runs again
                    // from derived constructors and from LED.
                    timer.Tick -= timer_Tick;
                    timer.Tick += timer_Tick;
                    timer.Start();
                }

            OnLedStateChanged();
            OnColorChanged();
        }
        /// <summary>
        /// Stopping resets to the first step, so a later Start begins the pattern from the
        /// beginning.
        /// </summary>
        internal void Stop()
        {
            timer.Stop();
            currentIntervalIndex = 0;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            LoadNextInterval();
        }
        private void LoadNextInterval()
        {
            // Wraps to step 0 after the last one: with 4 intervals, index 3 increments to 4,
            // equals Length and becomes 0.
            if (++currentIntervalIndex == sequence.Length)
                currentIntervalIndex = 0;

            // The new interval is how long the step just entered stays before the next tick.
            timer.Interval = sequence[currentIntervalIndex];
            OnLedStateChanged();
            OnColorChanged();
        }

        private void OnLedStateChanged()
        {
            if (LedStateChanged != null)
                LedStateChanged(this, CurrentState);
        }
        private void OnColorChanged()
        {
            // Unknown is not forwarded, so patterns without colors only raise state changes.
            if (LedColorChanged != null)
                if (CurrentColor != LedColor.Unknown)
                    LedColorChanged(this, CurrentColor);
        }

        /// <summary>
        /// In a colored pattern a White step counts as off and any other color as on.
        /// </summary>
        public LedState CurrentState
        {
            get
            {
                if (colors != null)
                    if (colors.Count() == sequence.Count())
                    {
                        if (colors[currentIntervalIndex] == LedColor.White)
                            return LedState.OFF;
                        else
                            return LedState.ON;
                    }

                // == binds tighter than ^, so this is (even index) XOR (initState is false): with
                // initState true, even steps are ON and odd steps OFF; with false it is the
                // reverse. RingMasterOkBlicking thus shows 3000 ms on and 200 ms off, while
                // RingSlaveOkBlicking shows 3000 ms off and 200 ms on.
                if (currentIntervalIndex % 2 == 0 ^ initState == false)
                    return LedState.ON;
                else
                    return LedState.OFF;
            }
        }

        public LedColor CurrentColor
        {
            get
            {
                if (colors != null)
                    if (colors.Count() == sequence.Count())
                    {
                        return colors[currentIntervalIndex];
                    }

                return LedColor.Unknown;
            }
        }

        /// <summary>
        /// Two sequences are equal when they have the same runtime type and the same intervals, or
        /// both have none; initState, colors and the current step are not compared. LED's
        /// BlickingSequence setter relies on this to keep a running sequence.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj.GetType() != GetType())
                return false;

            if ((obj as BlickingSequence).sequence != null)
                return (obj as BlickingSequence).sequence.SequenceEqual(sequence);
            else if (sequence != null)
                return false;

            return true;
        }
        public override int GetHashCode()
        {
            // Combines the start state and the interval count: RingMasterCheckBlicking gives 1 + 4
            // = 5 and RingSlaveListenBlicking gives 2 + 4 = 6.
            var hc = 0;

            hc += initState == true ? 1 : 2;
            if (sequence != null)
                hc += sequence.Length;

            return hc;
        }
    }

    class RxBlicking : BlickingSequence
    {
        public RxBlicking()
        {
            sequence = new TimeSpan[] {
                TimeSpan.FromMilliseconds(500),
                TimeSpan.FromMilliseconds(500)
            };
            colors = new LedColor[] {
                LedColor.Green,
                LedColor.White
            };
            initState = true;

            Start();
        }
    }

    class TxBlicking : BlickingSequence
    {
        public TxBlicking()
        {
            sequence = new TimeSpan[] {
                TimeSpan.FromMilliseconds(500),
                TimeSpan.FromMilliseconds(500)
            };
            colors = new LedColor[] {
                LedColor.Red,
                LedColor.White
            };
            initState = true;

            Start();
        }
    }

    /// <summary>
    /// Alternates green and red for 500 ms each, so no step counts as off.
    /// </summary>
    class RxTxBlicking : BlickingSequence
    {
        public RxTxBlicking()
        {
            sequence = new TimeSpan[] {
                TimeSpan.FromMilliseconds(500),
                TimeSpan.FromMilliseconds(500)
            };
            colors = new LedColor[] {
                LedColor.Green,
                LedColor.Red
            };
            initState = true;

            Start();
        }
    }

    #endregion


    /// <summary>
    /// Serialized as an element named LED; only Name and IsDuoLed are written as attributes, while
    /// color, state and sequence are ignored by XmlSerializer.
    /// </summary>
    [XmlType(TypeName = "LED")]
    public class LED : GraphicElement
    {
        private LedState _blickingState;
        private LedColor? _color = null;
        private LedState _state;
        private bool _isDuoLed = false;
        private BlickingSequence _blickingSequence;

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Color is assigned first so that any image chosen by the State setter already uses it.
        /// </summary>
        public LED()
            : base()
        {
            Type = PortType.LED;
            Color = LedColor.Unknown;
            State = LedState.ON;
        }

        #region Function: HookBlickingEvents
        /// <summary>
        /// Always unhooks first so a handler is never attached twice, and hooks only while the LED
        /// is in the Blicking state.
        /// </summary>
        private void HookBlickingEvents()
        {
            UnhookBlickingEvents();

            if (_blickingSequence != null && State == LedState.Blicking)
            {
                _blickingSequence.LedStateChanged += _blickingSequence_LedStateChanged;
                _blickingSequence.LedColorChanged += _blickingSequence_LedColorChanged;
            }
        }

        /// <summary>
        /// An off step shows the white image. An on step shows the image of the current Color; in
        /// colored patterns that is still the previous step's color until the color event that
        /// Start and LoadNextInterval raise right after arrives.
        /// </summary>
        void _blickingSequence_LedStateChanged(object sender, LedState newState)
        {
            if (newState == LedState.OFF)
                SetColor(LedColor.White);
            else
                SetColor(Color);
        }
        /// <summary>
        /// Goes through the Color setter, so the pattern's color replaces the LED's own Color and
        /// stays there after blinking stops; the setter also redraws the image because the state is
        /// not OFF.
        /// </summary>
        void _blickingSequence_LedColorChanged(object sender, LedColor newColor)
        {
            Color = newColor;
        }
        #endregion

        #region Function: UnhookBlickingEvents
        private void UnhookBlickingEvents()
        {
            if (_blickingSequence != null)
            {
                _blickingSequence.LedStateChanged -= _blickingSequence_LedStateChanged;
                _blickingSequence.LedColorChanged -= _blickingSequence_LedColorChanged;
            }
        }
        #endregion

        /// <summary>
        /// Only maps the image; colors without a case here leave the image unchanged, and Unknown
        /// uses the white image like White.
        /// </summary>
        private void SetColor(LedColor color)
        {
            switch (color)
            {
                default:
                    return;

                case LedColor.Unknown:
                case LedColor.White:
                    ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/LED_white.png");
                    break;

                case LedColor.Orange:
                    ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/LED_orange.png");
                    break;
                case LedColor.Red:
                    ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/LED_red.png");
                    break;
                case LedColor.Green:
                    ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/LED_green.png");
                    break;
            }
        }

        [XmlIgnore]
        public LedColor Color
        {
            get
            {
                // _color starts null, so reading it before any assignment yields Unknown.
                if (_color == null)
                    return LedColor.Unknown;

                return _color.Value;
            }
            set
            {
                if (_color == value) return;

                _color = value;

                // While OFF the stored color is kept, but the white image stays until the LED is
                // turned on.
                if (State != LedState.OFF)
                    SetColor(Color);
            }
        }

        [XmlIgnore]
        public LedState State
        {
            get { return _state; }
            set
            {
                if (_state == value) return;

                 // Any state change first stops the running sequence, which also resets it to its
                 // first step.
                 if (BlickingSequence != null)
                    BlickingSequence.Stop();

                _state = value;

                switch (value)
                {
                    default:
                        break;

                    case LedState.Unknown:
                    case LedState.ON:
                        SetColor(Color);
                        break;

                    case LedState.OFF:
                        SetColor(LedColor.White);
                        break;

                    // Hooks the events and starts the sequence from step 0, so the image follows
                    // the pattern at once.
                    case LedState.Blicking:
                        HookBlickingEvents();

                        if (BlickingSequence != null)
                            BlickingSequence.Start();
                        break;

                    // Ring states keep whatever image is shown; no sequence is started here.
                    case LedState.RingSlave:
                    case LedState.RingMaster:
                        break;
                }
            }
        }

        [XmlAttribute]
        public bool IsDuoLed
        {
            get { return _isDuoLed; }
            set { _isDuoLed = value; }
        }

        [XmlIgnore]
        internal BlickingSequence BlickingSequence
        {
            get { return _blickingSequence; }
            set
            {
                // The comparison uses the sequence's Equals, so assigning an equal sequence of the
                // same type and intervals is ignored (and stopped) and the one already running is
                // kept.
                if (!object.Equals(value, _blickingSequence))
                {
                    UnhookBlickingEvents();

                    if (_blickingSequence != null)
                        _blickingSequence.Stop();

                    _blickingSequence = value;

                    // Hooking happens only if State is already Blicking; otherwise the State
                    // setter hooks once Blicking is set.
                    HookBlickingEvents();

                    if (State == LedState.Blicking && _blickingSequence != null)
                        _blickingSequence.Start();
                }
                else if (value != null && !object.ReferenceEquals(value, _blickingSequence))
                    value.Stop();
            }
        }
    }

    #region Specific LEDs

    /// <summary>
    /// Same pattern as RxBlicking, but a distinct type, so Equals treats it as a different
    /// sequence.
    /// </summary>
    class PoeFailuSemiBlicking : RxBlicking
    {
        public PoeFailuSemiBlicking() : base() { }
    }

    class RingMasterOkBlicking : BlickingSequence
    {
        public RingMasterOkBlicking()
            : base() 
        {
            // On for 3000 ms, then off for 200 ms, repeating; with no colors the LED toggles
            // between its Color image and white.
            sequence = new TimeSpan[] {
                TimeSpan.FromMilliseconds(3000),        
                TimeSpan.FromMilliseconds(200),
            };
            initState = true;

            Start();
        }
    }

    class RingSlaveOkBlicking : RingMasterOkBlicking
    {
        public RingSlaveOkBlicking()
            : base()
        {
            // The base constructor has already started with initState true; setting false and
            // calling Start again re-raises the state for step 0 with the inverted value.
            initState = false;

            Start();
        }
    }

    class RingMasterCheckBlicking : BlickingSequence
    {
        public RingMasterCheckBlicking()
            : base() 
        {
            // A long on step, a short off, a 550 ms on and a short off: two pulses per 2950 ms
            // cycle.
            sequence = new TimeSpan[] {
                TimeSpan.FromMilliseconds(2000),        
                TimeSpan.FromMilliseconds(200),  
                TimeSpan.FromMilliseconds(550),
                TimeSpan.FromMilliseconds(200)
            };
            initState = true;

            Start();
        }
    }

    class RingSlaveListenBlicking : RingMasterCheckBlicking
    {
        public RingSlaveListenBlicking()
            : base()
        {
            initState = false;
            Start();
        }
    }

    class RingMasterBackupBlicking : BlickingSequence
    {
        public RingMasterBackupBlicking()
            : base() 
        {
            // Adds a third 550/200 pulse to the check pattern, 3700 ms per cycle.
            sequence = new TimeSpan[] {
                TimeSpan.FromMilliseconds(2000),        
                TimeSpan.FromMilliseconds(200),  
                TimeSpan.FromMilliseconds(550),
                TimeSpan.FromMilliseconds(200), 
                TimeSpan.FromMilliseconds(550),
                TimeSpan.FromMilliseconds(200)
            };
            initState = true;

            Start();
        }
    }

    class RingSlaveBackupBlicking : RingMasterBackupBlicking
    {
        public RingSlaveBackupBlicking()
            : base()
        {
            initState = false;

            Start();
        }
    }

    class RingMasterFailBlicking : BlickingSequence
    {
        public RingMasterFailBlicking()
            : base() 
        {
            // Four on pulses per cycle: 2000 ms, then three of 550 ms, each followed by 200 ms
            // off, 4450 ms in total.
            sequence = new TimeSpan[] {
                TimeSpan.FromMilliseconds(2000),        
                TimeSpan.FromMilliseconds(200),  
                TimeSpan.FromMilliseconds(550),
                TimeSpan.FromMilliseconds(200), 
                TimeSpan.FromMilliseconds(550),
                TimeSpan.FromMilliseconds(200), 
                TimeSpan.FromMilliseconds(550),
                TimeSpan.FromMilliseconds(200)
            };
            initState = true;

            Start();
        }
    }

    class RingSlaveFailBlicking : RingMasterFailBlicking
    {
        public RingSlaveFailBlicking()
            : base()
        {
            initState = false;

            Start();
        }
    }

    #endregion
}
