/*
 * WPF validation rule that passes only a non-empty string that parses as an Int32.
 */
using System.Globalization;
using System.Windows.Controls;
using IXNEREN.Translates;

namespace IXNEREN.Share.Validation
{
	public class TextBoxNotEmptyIntegerValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			// Non-string values become null and get the empty-field message.
			string str = value as string;
			if (!string.IsNullOrEmpty(str))
			{
				int result;
				if (int.TryParse(str, out result))
				{
					return ValidationResult.ValidResult;
				}

				// Non-digits and out-of-range numbers such as 99999999999 end up here.
				return new ValidationResult(false, TM_Text.ValueIsNotNumber);
			}

			return new ValidationResult(false, TM_Text.FieldCannotBeEmpty);
		}
	}
}
