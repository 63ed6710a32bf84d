/*
 * Holds a text value with editing constraints (maximum length, allowed-character and validation
 * patterns, whether Return is accepted) kept as plain notifying properties. A self-subscribed
 * handler re-raises ValString and ValStringClean on every Val change and recomputes IsChanged
 * against ValDef on Val or ValDef changes. Both string views read and write the same Val.
 */
using System.ComponentModel;

namespace IXNEREN.Share
{
	#region Class VM_StringVal

	/// <summary>
	/// Repräsentiert einen SnmpValue vom Typ string
	/// </summary>
	public class VM_StringVal : VM_BaseVal
	{
		private int _MaxLength;
		private string _regexAllowedChars = string.Empty;
		private bool _allowTextBoxReturn;
		private string _validationRegex = string.Empty;
		#region Methoden

		public VM_StringVal()
		{
			this.PropertyChanged += new PropertyChangedEventHandler(my_PropertyChanged);
		}

		private void my_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("Val"))
			{
				DoPropertyChanged("ValString");
				DoPropertyChanged("ValStringClean");
				this.IsChanged = !object.Equals(this.Val, this.ValDef);
			}
			else if (e.PropertyName.Equals("ValDef"))
			{
				this.IsChanged = !object.Equals(this.ValDef, this.Val);
			}
		}
		#endregion


		#region Prop

		/// <summary>
		/// String-Wert der als Text angezeigt wird.
		/// </summary>
		public string ValString
		{
			get
			{
				// Calls ToString on Val, so Val must be set before this is read.
				return Val.ToString();
			}

			set
			{
				Val = value;
				
			}
		}

		/// <summary>
		/// String-Wert der als Text angezeigt wird. (TrimEnd('\0')
		/// </summary>
		public string ValStringClean
		{
			get
			{
				// Strips trailing NUL characters only, e.g. "abc\0\0" reads as "abc"; leading or
				// embedded NULs stay.
				return Val.ToString().TrimEnd('\0');
			}

			set
			{
				// Writes pass through ValString unchanged, so stored text keeps any NULs it was
				// given.
				ValString = value;
			}
		}


		public int MaxLength
		{
			get { return _MaxLength; }

			set {
				_MaxLength = value;
			DoPropertyChanged("MaxLength");
		}
		}

	    public string RegexAllowedChars
	    {
	        get { return _regexAllowedChars; }
	        set
	        {
	            _regexAllowedChars = value;
	            DoPropertyChanged(nameof(RegexAllowedChars));
	        }
	    }

        public bool AllowTextBoxReturn
        {
            get {
                return _allowTextBoxReturn;
            }
            set {
                _allowTextBoxReturn = value;
                DoPropertyChanged(nameof(AllowTextBoxReturn));
            }
        }



        public string ValidationRegex
        {
            get {
	            return _validationRegex;
            }
            set {
                _validationRegex = value;
                DoPropertyChanged(nameof(ValidationRegex));
            }
        }
        #endregion
    }
	#endregion
}
