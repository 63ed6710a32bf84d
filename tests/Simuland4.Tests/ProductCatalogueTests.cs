using System;
using DeviceGenerator;
using Xunit;

namespace Simuland4.Tests
{
    public class ProductCatalogueTests
    {
        [Fact]
        public void ProductIsFoundFromItsIdentifierBytes()
        {
            Assert.Equal(ProductIxneren.Device200M104E4Plus,
                ProductIxnerenExtensions.GetValueFromProductIdentifier<ProductIxneren>(new byte[] { 0x50, 0x14, 0x04 }));
            Assert.Throws<ArgumentException>(() =>
                ProductIxnerenExtensions.GetValueFromProductIdentifier<ProductIxneren>(new byte[] { 0xFF, 0xFF, 0xFF }));
        }

        [Fact]
        public void ProductIsFoundFromItsUpgradeName()
        {
            Assert.Equal(ProductIxneren.Device200M104E5,
                ProductIxnerenExtensions.GetValueFromUpgradeName<ProductIxneren>("200M-1.0.4.E5"));
            Assert.Throws<ArgumentException>(() =>
                ProductIxnerenExtensions.GetValueFromUpgradeName<ProductIxneren>("no such upgrade"));
        }

        [Fact]
        public void SharedZeroIdentifierResolvesToUnknown()
        {
            // Unknown, RING-IO, DeviceVoIPA and others carry 00 00 00: the first in declaration order wins.
            Assert.Equal(ProductIxneren.Unknown,
                ProductIxnerenExtensions.GetValueFromProductIdentifier<ProductIxneren>(new byte[3]));
            Assert.Equal(new byte[3], ProductIxnerenExtensions.GetBytesFromValue<ProductIxneren>(ProductIxneren.DeviceVoIPA));
        }
    }
}
