/*
 * Extends the 6097 MAC entry with an integer Idx held in a plain auto-property.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class DynamicMacDX107Status : DynamicMac6097Status
    {
        /// <summary>
        /// Index
        /// </summary>
        public int Idx { get; set; }
    }
}
