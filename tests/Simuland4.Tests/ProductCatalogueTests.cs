using System;
using System.Linq;
using DeviceGenerator;
using Xunit;

namespace Simuland4.Tests
{
    /// <summary>
    /// Each lookup here reads the catalogue through the members' attributes. Renaming a tag or
    /// reordering members changes what these calls return.
    /// </summary>
    public class ProductCatalogueTests
    {
        [Fact]
        public void ProductIsFoundFromItsIdentifierBytes()
        {
            // An identifier with no match throws ArgumentException. A string name with no match
            // gives the zero member instead.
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
            // Going the other way, a member whose identifier is the shared zero one gives back
            // three zero bytes.
            Assert.Equal(new byte[3], ProductIxnerenExtensions.GetBytesFromValue<ProductIxneren>(ProductIxneren.DeviceVoIPA));
        }

        [Fact]
        public void ProductIsFoundFromItsStringNameAndBack()
        {
            // The tag is the string name, and it converts both ways.
            Assert.Equal(ProductIxneren.Device200M005FC, "200M-0.0.5.FC-BOX".GetValueFromStringName<ProductIxneren>());
            Assert.Equal("200M-0.0.5.FC-BOX", ProductIxneren.Device200M005FC.GetStringNameFromValue<ProductIxneren>());
            // A tagged member answers only to its tag, and a miss gives the zero member, not an error.
            Assert.Equal(ProductIxneren.Unknown, "Device200M005FC".GetValueFromStringName<ProductIxneren>());
            Assert.Equal(ProductIxneren.Unknown, "no such product".GetValueFromStringName<ProductIxneren>());
            // Of two identifiers the first declared is the one given back.
            Assert.Equal(new byte[] { 0x4E, 0x20, 0x14 }, ProductIxneren.Device200M214E.GetBytesFromValue<ProductIxneren>());
        }

        [Fact]
        public void ProductGivesItsProjectAndPortCategory()
        {
            Assert.Equal(E_Projects.Obreto_gama, ProductIxneren.DeviceObretoGamaG2E.GetProjectFromProduct());
            Assert.Equal(E_PortCategory.ObretoGama, ProductIxneren.DeviceObretoGamaG2E.GetPortCategory());
            Assert.Equal(E_PortCategory.PortOne, ProductIxneren.DeviceObretoDelta1.GetPortCategory());
            Assert.Equal(E_Projects.Zaltanor, ProductMios.ZaltanorTH2.GetProjectFromProduct());
            // A member with no project attribute gives Unknown, not an exception.
            Assert.Equal(E_Projects.Unknown, ProductMios.Root.GetProjectFromProduct());
        }

        [Fact]
        public void MiosProductIsFoundFromItsSelectionCodeNotItsValue()
        {
            // The lookup matches the selection code, not the member's numeric value. A code with
            // no match, such as 3, throws.
            Assert.Equal(ProductMios.ZaltanorTH1, 32.GetProductFromMiosDevicesSelectedType());
            Assert.Equal("ZALTANOR-D6", ProductMios.ZaltanorD6.GetStringName());
            Assert.Equal(ProductMios.ZaltanorD6, ProductMiosExtensions.GetValueFromStringName<ProductMios>("ZALTANOR-D6"));
            Assert.Throws<ArgumentException>(() => 3.GetProductFromMiosDevicesSelectedType());
        }

        [Fact]
        public void ProductNamedOnlyByCallersFallsBackToTheHelperDefaults()
        {
            // OBRETO_Light_PIC carries no attributes: its field name serves as string and upgrade
            // name both ways, it has no identifier of its own, and no project or port category.
            var p = ProductIxneren.OBRETO_Light_PIC;
            Assert.Equal("OBRETO_Light_PIC", p.GetStringNameFromValue<ProductIxneren>());
            Assert.Equal(p, "OBRETO_Light_PIC".GetValueFromStringName<ProductIxneren>());
            // With no upgrade tag, the upgrade name still converts back to the same member.
            Assert.Equal(p, ProductIxnerenExtensions.GetValueFromUpgradeName<ProductIxneren>(p.GetUpgradeNameFromValue<ProductIxneren>()));
            Assert.Equal(new byte[3], p.GetBytesFromValue<ProductIxneren>());
            Assert.Equal(E_Projects.Unknown, p.GetProjectFromProduct());
            Assert.Equal(E_PortCategory.Unknown, p.GetPortCategory());

            var m = ProductMios.MIOS05;
            Assert.Equal(m, ProductMiosExtensions.GetValueFromStringName<ProductMios>(m.GetStringName()));
            // A MIOS member with no display attribute is hidden.
            Assert.Equal(MiosDisplayEnum.Hide, ProductMiosExtensions.GetDisplay(m));
        }

        [Fact]
        public void ProductValuesRunWithoutGapsAfterUnknown()
        {
            // Each member has its own value, so converting to and from a number names one product.
            var values = Enum.GetValues(typeof(ProductIxneren)).Cast<int>().OrderBy(v => v).ToArray();
            // Enum.GetValues lists every member, so two members sharing a value, or a skipped
            // value, make this sequence differ from 0..n-1.
            Assert.Equal(Enumerable.Range(0, values.Length), values);
            var mios = Enum.GetValues(typeof(ProductMios)).Cast<int>().OrderBy(v => v).ToArray();
            Assert.Equal(Enumerable.Range(0, mios.Length), mios);
        }
    }
}
