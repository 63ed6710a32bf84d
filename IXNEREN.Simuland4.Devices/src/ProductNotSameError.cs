/*
 * Holds source and destination product strings; BaseError.Description falls back to the type name.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class ProductNotSameError : BaseError
    {
        public String ProductSrc { get; set; }
        public String ProductDst{get;set;}
    }
}
