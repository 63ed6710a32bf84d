/*
 * Turns a TopologyManager and a block or connection passed as the binding parameter into that
 * manager's CanRemoveByUser answer, for one-way WPF bindings.
 */
using System;
using System.Windows.Data;

namespace TopologyGraphic.Global
{
    public class AllowDeleteToBoolConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Wrong input throws instead of returning a default.
            if (value is TopologyManager == false) throw new ArgumentException(nameof(value));
            if (parameter == null) throw new ArgumentNullException(nameof(parameter));
            if (parameter is Cfg_Block == false && parameter is Cfg_ConnBlock == false) throw new ArgumentException(nameof(parameter));

            var manager = (TopologyManager)value;

            // Any non-block parameter reaching here was already checked to be a Cfg_ConnBlock.
            if (parameter is Cfg_Block)
            {
                var block = (Cfg_Block)parameter;
                return manager.CanRemoveByUser(block);
            }
            else
            {
                var conn = (Cfg_ConnBlock)parameter;
                return manager.CanRemoveByUser(conn);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding back to the source throws.
            throw new NotImplementedException();
        }

    }
}
