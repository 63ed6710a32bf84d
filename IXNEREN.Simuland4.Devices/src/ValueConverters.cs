/*
 * WPF one-way value converters: one turns an SNMP OctetString into a bool array of its bits, the
 * other turns a dotted version string into an FwVersion. Neither supports ConvertBack, which
 * throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IXNEREN.Share;
using System.Windows;
using System.Windows.Data;
using IXNEREN.Simuland4.SnmpSharpNet;


namespace IXNEREN.Simuland4.Devices
{
    class OctetStringToBoolArrayConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {


            // Any value other than an OctetString, or a target type other than bool[], raises
            // ArgumentException.
            if (!(value is IXNEREN.Simuland4.SnmpSharpNet.OctetString))
                throw new ArgumentException("value");

            if (!targetType.Equals(typeof(bool[])) && !targetType.IsSubclassOf(typeof(bool[])))
                throw new ArgumentException("targetType");

            byte[] byteArray = ((IXNEREN.Simuland4.SnmpSharpNet.OctetString)value).GetData();

            return ByteArrayToBoolArray(byteArray).ToArray();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion



        private IEnumerable<bool> ByteArrayToBoolArray(byte[] bytesArray)
        {
            // Walks the bytes from last to first and each byte from bit 0 up, yielding 8 values
            // per byte. Bytes {0x01, 0x80} give 16 values, true only at positions 7 and 8, and an
            // empty array gives an empty result.
            for (Int32 i = bytesArray.Length - 1; i >= 0; i--)
            {
                byte bData = bytesArray[i];
                for (byte j = 0; j < 8; j++)
                    yield return IsBitSet(bData, j) ? true : false;
            }
        }


        private bool IsBitSet(byte b, int pos)
        {
            return (b & (1 << pos)) != 0;
        }

    }


    public class StringToFwVersionConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!targetType.Equals(typeof(FwVersion)) && !targetType.IsSubclassOf(typeof(FwVersion)))
                throw new ArgumentException("targetType");


            return new FwVersion(ConvertStringToIntArray(value.ToString()));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion


        private static Int32[] ConvertStringToIntArray(string myString)
        {
            // Each dot-separated part is parsed as an integer, so "1.2.3" gives {1, 2, 3}, while
            // an empty string or a part such as "1a" makes Int32.Parse throw FormatException.
            string[] myArrayString = myString.Split('.');
            Int32[] myArrayInt = new int[myArrayString.Length];

            for (int i = 0; i < myArrayString.Length; i++)
            {
                myArrayInt[i] = Int32.Parse(myArrayString[i]);
            }

            return myArrayInt;
        }
    }
}
