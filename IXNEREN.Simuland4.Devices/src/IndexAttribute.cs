using System;
using IXNEREN.Devices;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary> Attribute for mark property as index of a table entry </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class IndexAttribute : Attribute
    {
        private readonly int _indexPosition;

        /// <summary>
        /// IndexPosition orders a row's index properties in the OID suffix. It defaults to 1, so
        /// index properties left at the default have no defined order among themselves.
        /// </summary>
        public IndexAttribute(int indexPosition = 1)
        {
            this._indexPosition = indexPosition;
        }

        public int IndexPosition => this._indexPosition;
    }
}
