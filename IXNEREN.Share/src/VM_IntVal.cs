/*
 * Holds an integer whose stored form is scaled up by DecPlaces powers of ten and exposes the
 * scaled-down whole number as ValInt. A PropertyChanged handler subscribed in the constructor
 * reacts to the object's own notifications: a Val change re-raises ValInt and recomputes IsChanged
 * against ValDef, a ValDef change recomputes IsChanged, and a ValidRange change copies its two
 * bounds into MinVal and MaxVal and rebuilds AdditionalInfo. MinVal and MaxVal store raw values
 * and return them divided by DecPlaces powers of ten, as ValInt does.
 */
using System.ComponentModel;
using IXNEREN.Translates;

namespace IXNEREN.Share
{
    #region Class VM_IntVal

    /// <summary>
    /// Repräsentiert einen SnmpValue vom Typ Integer
    /// </summary>
    public class VM_IntVal : VM_BaseVal
    {
        #region DataMembers

        /// <summary>
        /// Should be assigned in PB Business for DM Module Validation
        /// </summary>
        public string RangeValidationUnitText { get; set; } = string.Empty;

        private bool _HexDisplay;

        /// <summary>
        /// The upper bound defaults to int.MaxValue and the lower bound to 0.
        /// </summary>
        private int _MaxVal = 2147483647;
        private int _MinVal;
        private int _IncVal = 1;
        private int _decPlaces;
        private int _StepVal = 1;

        private MultiRangesStep<double> _multiStepRanges;
        private string additionalInfo;
        private int[] _validRange;

        #endregion

        #region Methods

        public VM_IntVal()
        {
            // Subscribing to its own event lets each property setter drive the derived updates;
            // the handler is virtual so VM_UIntVal can take over the Val case.
            this.PropertyChanged += new PropertyChangedEventHandler(My_PropertyChanged);
        }

        #region Behavior

        protected virtual void My_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Val"))
            {
                DoPropertyChanged("ValInt");
                // object.Equals counts two nulls as equal and compares boxed values by both type
                // and value.
                this.IsChanged = !object.Equals(Val, ValDef);
            }
            else if (e.PropertyName.Equals("ValDef"))
            {
                this.IsChanged = !object.Equals(ValDef, Val);
            }
            else if (e.PropertyName.Equals("ValidRange"))
            {
                AdditionalInfo = GetAdditionalInfo();
            }
        }

        private string GetAdditionalInfo()
        {
            if ((this.ValidRange != null) && (this.ValidRange.Length == 2))
            {
                // The setters store the raw bounds, but reading MinVal and MaxVal divides by
                // DecPlaces powers of ten, so with DecPlaces 1 and ValidRange {0, 100} the text
                // becomes "(Range: 0 - 10)".
                MinVal = this.ValidRange[0];
                MaxVal = this.ValidRange[1];

                string rangeText = TM_Text.Range;
                // The available-text wording replaces the range wording when this control's Label
                // equals the translated PortPoeBaseConfig/PoePowerLimit string.
                if (Translate.GetConfigPropertyString("PortPoeBaseConfig", "PoePowerLimit").Equals(this.Label))
                {
                    rangeText = TM_Text.Available;
                }
                
                return $@"({rangeText}: {MinVal} - {MaxVal})";
            }

            // A null ValidRange, or one of any other length, clears AdditionalInfo.
            return string.Empty;
        }
        #endregion

        #region Prop

        public bool IsRangeValidatedVM
        {
            get
            {
                // Exactly two entries, min then max, mark a range-validated value;
                // GetAdditionalInfo uses the same test.
                if ((this.ValidRange != null) && (this.ValidRange.Length == 2))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Ganzzahliger Wert
        /// </summary>
        public int ValInt
        {
            get
            {
                if (IsNull == false)
                {
                    // Val must hold a boxed int here; the decimal quotient is truncated toward
                    // zero, so Val 1234 with DecPlaces 2 gives 12.34 and then 12.
                    return (int)IntToDec((int)Val, DecPlaces);
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                // Multiplies back up, so 12 with DecPlaces 2 stores 1200; the Val setter raises
                // nothing when the result equals the current value.
                Val = DecToInt(value, DecPlaces);
            }
        }

        public bool HexDisplay
        {
            get { return _HexDisplay; }

            set
            {
                _HexDisplay = value;
                DoPropertyChanged("HexDisplay");
            }
        }

        public int MinVal
        {
            get { return (int)IntToDec(_MinVal, DecPlaces); }

            set
            {
                _MinVal = value;
                DoPropertyChanged("MinVal");
            }
        }

        public int MaxVal
        {
            get { return (int)IntToDec(_MaxVal, DecPlaces); }

            set
            {
                _MaxVal = value;
                DoPropertyChanged("MaxVal");
            }
        }

        public int DecPlaces
        {
            get { return _decPlaces; }
            set
            {
                _decPlaces = value;
                DoPropertyChanged("DecPlaces");
            }
        }

        public int IncVal
        {
            get { return _IncVal; }
            set
            {
                _IncVal = value;
                DoPropertyChanged("IncVal");
            }
        }

        //Why not two-way binding for MultiRangeSlider:MaxValue -> xaml
        //Control jumps to 1st minRange then to MaxValue
        public int StepVal
        {
            get { return _StepVal; }
            set
            {
                if (_StepVal != value)
                {
                    _StepVal = value;
                    DoPropertyChanged(nameof(StepVal));
                }
            }
        }

        public MultiRangesStep<double> MultiStepRanges
        {
            get { return _multiStepRanges; }
            set
            {
                _multiStepRanges = value;
                DoPropertyChanged(nameof(MultiStepRanges));
            }
        }

        public string AdditionalInfo
        {
            get { return additionalInfo; }
            set
            {
                additionalInfo = value;
                DoPropertyChanged(nameof(AdditionalInfo));
            }
        }

        public int[] ValidRange
        {
            get
            {
                return _validRange;
            }

            set
            {
                _validRange = value;
                DoPropertyChanged(nameof(ValidRange));
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Divides by 10 once per place in decimal arithmetic, so no binary rounding creeps in; a p
        /// of zero or below returns v unchanged.
        /// </summary>
        private decimal IntToDec(int v, int p)
        {
            decimal ret = (decimal)v;

            for (int i = 0; i < p; i++)
            {
                ret = ret / 10;
            }
            return ret;
        }

        private int DecToInt(decimal v, int p)
        {
            decimal ret = v;

            for (int i = 0; i < p; i++)
            {
                ret = ret * 10;
            }
            // The cast truncates any fraction toward zero and throws OverflowException when the
            // scaled value is outside the int range.
            return (int)ret;
        }

        #endregion
        #endregion
    }
    #endregion
}
