/*
 * Lists product kinds as one enum and keeps each product's data in attributes on its member rather
 * than in code. A member with data carries one or more ProductIdentifier byte triples, a display
 * StringName, an UpgradeName, a PortCategory and a BasedProject, and some also carry a BusDevAddr
 * or an ApplicationName. Going from a member to its data means reading these attributes. Going
 * from a device's three bytes to a member means comparing those bytes with every ProductIdentifier
 * instance on every member. Neither direction is one-to-one: triples, upgrade names and
 * placeholder strings repeat across members, some members list two triples, and the members from
 * DeviceWrt17_02 on carry no attributes at all. Within each family the three bytes follow patterns
 * its members share, and a new product needs a triple that no other member holds.
 */
namespace DeviceGenerator
{
    /// <summary>
    /// Each member describes one product through its attributes, and every member after Unknown has
    /// an explicit value, running without gaps from 0x01 to 0x2BF. A new product needs the next free
    /// value written out. Moving members around does not renumber them, but changing a written
    /// value changes what that member converts to and from as a number.
    /// </summary>
    public enum ProductIxneren
    {
        /// <summary>
        /// Unknown has no explicit value; as the first member it is 0, the default of any
        /// uninitialised ProductIxneren field. Its identifier bytes are all zero, and RING-IO,
        /// DeviceVoIPA, DeviceBackbone22, Device200M14 and Device200M23 carry the same triple, so a
        /// search by identifier alone cannot tell these six members apart.
        /// </summary>
        [ProductIdentifier(0x00, 0x00, 0x00)]
        [StringName("-")]
        [UpgradeName("-")]
        [PortCategory(E_PortCategory.Unknown)]
        [BasedProject(E_Projects.Unknown)]
        Unknown,

        /// <summary>
        /// BusDevAddr holds the address as a hex string, not a number, so whatever reads it must
        /// parse the text. Only some members carry it, so a reader must allow for it being absent.
        /// Across this enum only the strings "0x53" and "0x50" occur.
        /// </summary>
        [ProductIdentifier(0x4E, 0x00, 0xC5)]
        [StringName("200M-0.0.5.FC-BOX")]
        [UpgradeName("200M-0.0.5.FC")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device200M005FC = 0x01,

        /// <summary>
        /// The display name writes the variant as " W4" while the upgrade name folds it into "E4",
        /// so neither string can be built from the other by a fixed rule. The W4 and W5 builds
        /// share their first and last byte and differ only in the middle byte, 0x14 here against
        /// 0x15.
        /// </summary>
        [ProductIdentifier(0x4E, 0x14, 0x04)]
        [StringName("200M-1.0.4.E W4")]
        [UpgradeName("200M-1.0.4.E4")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M104E4 = 0x02,

        /// <summary>
        /// The PoE++ build keeps the middle and last byte of Device200M104E4 and changes only the
        /// first byte, 0x50 against 0x4E. Its upgrade name marks the variant with one "+", and its
        /// display name with " PoE++".
        /// </summary>
        [ProductIdentifier(0x50, 0x14, 0x04)]
        [StringName("200M-1.0.4.E W4 PoE++")]
        [UpgradeName("200M-1.0.4.E4+")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M104E4Plus = 0x03,

        /// <summary>
        /// Same first and last byte as the W4 build. The middle byte 0x15 is the only part of the
        /// triple that tells W5 from W4.
        /// </summary>
        [ProductIdentifier(0x4E, 0x15, 0x04)]
        [StringName("200M-1.0.4.E W5")]
        [UpgradeName("200M-1.0.4.E5")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M104E5 = 0x04,

        /// <summary>
        /// Combines the PoE++ first byte 0x50 with the W5 middle byte 0x15, so no other member
        /// holds the triple 0x50, 0x15, 0x04. The 2G twin uses first byte 0x51 instead.
        /// </summary>
        [ProductIdentifier(0x50, 0x15, 0x04)]
        [StringName("200M-1.0.4.E W5 PoE++")]
        [UpgradeName("200M-1.0.4.E5+")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M104E5Plus = 0x05,

        /// <summary>
        /// Carries a single identifier with no alternate middle-byte form. The 2G twin Device2G201E
        /// keeps middle byte 0x2D and last byte 0x01 and swaps the first byte to 0x48.
        /// </summary>
        [ProductIdentifier(0x4E, 0x2D, 0x01)]
        [StringName("200M-2.0.1.E")]
        [UpgradeName("200M-2.0.1.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M201E = 0x06,

        /// <summary>
        /// ECA and ECB share first byte 0x4E and last byte 0x04. The middle byte, 0x2A here and
        /// 0x2B on ECB, is all that separates them, and the 2G pair repeats both values under first
        /// byte 0x48.
        /// </summary>
        [ProductIdentifier(0x4E, 0x2A, 0x04)]
        [StringName("200M-2.0.4.ECA")]
        [UpgradeName("200M-2.0.4.ECA")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M204ECA = 0x07,

        /// <summary>
        /// Differs from Device200M204ECA only in the middle byte, 0x2B against 0x2A, and in the
        /// last letter of both names.
        /// </summary>
        [ProductIdentifier(0x4E, 0x2B, 0x04)]
        [StringName("200M-2.0.4.ECB")]
        [UpgradeName("200M-2.0.4.ECB")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M204ECB = 0x08,

        /// <summary>
        /// This member carries two ProductIdentifier attributes, so the attribute must allow
        /// multiple use. The two triples differ only in the middle byte, 0x02 against 0x20, so one
        /// product answers to both. Any reader of this attribute has to collect every instance
        /// rather than assume there is just one.
        /// </summary>
        [ProductIdentifier(0x4D, 0x02, 0x10)]
        [ProductIdentifier(0x4D, 0x20, 0x10)]
        [StringName("200M-2.1.0")]
        [UpgradeName("200M-2.1.0")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M210 = 0x09,

        /// <summary>
        /// Same pattern as Device200M210, with both middle-byte forms, 0x02 and 0x20, accepted. The
        /// first byte, 0x4E here and 0x4D there, is what separates the .E product from the plain
        /// one.
        /// </summary>
        [ProductIdentifier(0x4E, 0x02, 0x10)]
        [ProductIdentifier(0x4E, 0x20, 0x10)]
        [StringName("200M-2.1.0.E")]
        [UpgradeName("200M-2.1.0.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M210E = 0x0A,

        /// <summary>
        /// Only the 0x20 middle-byte form is listed here. A device reporting 0x4D, 0x02, 0x14
        /// matches no member with these attributes, unlike Device200M210, which lists both forms.
        /// </summary>
        [ProductIdentifier(0x4D, 0x20, 0x14)]
        [StringName("200M-2.1.4")]
        [UpgradeName("200M-2.1.4")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M214 = 0x0B,

        /// <summary>
        /// The two identifiers are listed with 0x20 first, the reverse of the order on
        /// Device200M210E. Both triples name the same product, so any reader must not rely on the
        /// order of the attributes.
        /// </summary>
        [ProductIdentifier(0x4E, 0x20, 0x14)]
        [ProductIdentifier(0x4E, 0x02, 0x14)]
        [StringName("200M-2.1.4.E")]
        [UpgradeName("200M-2.1.4.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M214E = 0x0C,

        /// <summary>
        /// The display name ends in "++" but the upgrade name ends in a single "+". StringName and
        /// UpgradeName are independent strings, and one cannot be derived from the other.
        /// </summary>
        [ProductIdentifier(0x50, 0x20, 0x14)]
        [StringName("200M-2.1.4.E++")]
        [UpgradeName("200M-2.1.4.E+")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M214EPlus = 0x0D,

        /// <summary>
        /// The ADAM and EVA members below differ from each other only in the first byte (0x41
        /// against 0x45) and in the last byte (0x00 against 0x80 for the "8" models). Each accepts
        /// both middle-byte forms.
        /// </summary>
        [ProductIdentifier(0x41, 0x02, 0x00)]
        [ProductIdentifier(0x41, 0x20, 0x00)]
        [StringName("200M-ADAM")]
        [UpgradeName("200M-ADAM")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200MAdam2 = 0x0E,

        /// <summary>
        /// Keeps both middle-byte forms of Device200MAdam2 and changes only the last byte, to 0x80.
        /// A reader must compare all three bytes to tell ADAM from ADAM8.
        /// </summary>
        [ProductIdentifier(0x41, 0x02, 0x80)]
        [ProductIdentifier(0x41, 0x20, 0x80)]
        [StringName("200M-ADAM8")]
        [UpgradeName("200M-ADAM8")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200MAdam8 = 0x0F,

        /// <summary>
        /// First byte 0x45 is also used by DeviceEipi, whose triple 0x45, 0x00, 0x01 has middle
        /// byte 0x00. The EVA members accept only 0x02 or 0x20 in the middle, so they and
        /// DeviceEipi never match the same triple.
        /// </summary>
        [ProductIdentifier(0x45, 0x02, 0x00)]
        [ProductIdentifier(0x45, 0x20, 0x00)]
        [StringName("200M-EVA")]
        [UpgradeName("200M-EVA")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200MEva2 = 0x10,

        /// <summary>
        /// Differs from Device200MEva2 only in the last byte, 0x80 against 0x00, in both of its
        /// middle-byte forms.
        /// </summary>
        [ProductIdentifier(0x45, 0x02, 0x80)]
        [ProductIdentifier(0x45, 0x20, 0x80)]
        [StringName("200M-EVA8")]
        [UpgradeName("200M-EVA8")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200MEva8 = 0x11,

        /// <summary>
        /// In the RS members the middle byte steps 0x04, 0x05, 0x06 together with the suffixes E4,
        /// E5, E6, and the last byte stays 0x00. The triple 0x4E, 0x04, 0x00 differs from
        /// Device200M104E4 (0x4E, 0x14, 0x04) in both the middle and the last byte.
        /// </summary>
        [ProductIdentifier(0x4E, 0x04, 0x00)]
        [StringName("200M-RS.E4")]
        [UpgradeName("200M-RS.E4")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200MRSE4 = 0x12,

        /// <summary>
        /// Next in the RS series: middle byte 0x05, one above E4 and one below E6, with the first
        /// and last byte unchanged.
        /// </summary>
        [ProductIdentifier(0x4E, 0x05, 0x00)]
        [StringName("200M-RS.E5")]
        [UpgradeName("200M-RS.E5")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200MRSE5 = 0x13,

        /// <summary>
        /// Last of the 200M RS series, with middle byte 0x06. Device2GRSE6 repeats the same middle
        /// and last byte under first byte 0x48.
        /// </summary>
        [ProductIdentifier(0x4E, 0x06, 0x00)]
        [StringName("200M-RS.E6")]
        [UpgradeName("200M-RS.E6")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200MRSE6 = 0x14,

        /// <summary>
        /// The 2G range repeats the 200M layout with a different first byte: 0x47 and 0x48 here,
        /// where the 200M range uses 0x4D and 0x4E. The middle and last bytes carry over, so
        /// 200M-2.1.4.E (0x4E, 0x20, 0x14) pairs with 2G-2.1.4.E (0x48, 0x20, 0x14).
        /// </summary>
        [ProductIdentifier(0x47, 0x00, 0x14)]
        [StringName("2G-0.1.4")]
        [UpgradeName("2G-0.1.4")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G014 = 0x15,

        /// <summary>
        /// Differs from Device2G014 only in the first byte, 0x48 against 0x47, while both of its
        /// names gain ".E".
        /// </summary>
        [ProductIdentifier(0x48, 0x00, 0x14)]
        [StringName("2G-0.1.4.E")]
        [UpgradeName("2G-0.1.4.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G014E = 0x16,

        /// <summary>
        /// Same first and middle byte as Device2G014E. The last byte, 0x18 against 0x14, is what
        /// separates 0.1.8 from 0.1.4.
        /// </summary>
        [ProductIdentifier(0x48, 0x00, 0x18)]
        [StringName("2G-0.1.8.E")]
        [UpgradeName("2G-0.1.8.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G018E = 0x17,

        /// <summary>
        /// Keeps the first and last byte of Device2G018E and replaces middle byte 0x00 with 0xEC, a
        /// middle byte no other member uses.
        /// </summary>
        [ProductIdentifier(0x48, 0xEC, 0x18)]
        [StringName("2G-0.1.8.EC")]
        [UpgradeName("2G-0.1.8.EC")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G018EC = 0x18,

        /// <summary>
        /// Same middle and last byte as Device200M104E4, with first byte 0x48 in place of 0x4E. The
        /// display and upgrade names follow the same W4 and E4 split.
        /// </summary>
        [ProductIdentifier(0x48, 0x14, 0x04)]
        [StringName("2G-1.0.4.E W4")]
        [UpgradeName("2G-1.0.4.E4")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G104E4 = 0x19,

        /// <summary>
        /// The PoE++ variants take their own first byte, 0x51 here and 0x50 in the 200M range, and
        /// keep the middle and last bytes of the plain model. So 2G-1.0.4.E W4 is 0x48, 0x14, 0x04
        /// and its PoE++ twin is 0x51, 0x14, 0x04.
        /// </summary>
        [ProductIdentifier(0x51, 0x14, 0x04)]
        [StringName("2G-1.0.4.E W4 PoE++")]
        [UpgradeName("2G-1.0.4.E4+")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G104E4Plus = 0x1A,

        /// <summary>
        /// As in the 200M range, the middle byte 0x15 is what separates W5 from the W4 build.
        /// </summary>
        [ProductIdentifier(0x48, 0x15, 0x04)]
        [StringName("2G-1.0.4.E W5")]
        [UpgradeName("2G-1.0.4.E5")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G104E5 = 0x1B,

        /// <summary>
        /// The 2G PoE++ twin of Device2G104E5: first byte 0x51, with the middle and last byte
        /// unchanged at 0x15 and 0x04.
        /// </summary>
        [ProductIdentifier(0x51, 0x15, 0x04)]
        [StringName("2G-1.0.4.E W5 PoE++")]
        [UpgradeName("2G-1.0.4.E5+")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G104E5Plus = 0x1C,

        /// <summary>
        /// Display and upgrade names differ here: the "-UNIT/1U" and "-BOX" suffixes appear only in
        /// StringName. Code that matches firmware must compare against UpgradeName, not the display
        /// name.
        /// </summary>
        [ProductIdentifier(0x48, 0xA0, 0xA0)]
        [StringName("2G-10S.F-UNIT/1U")]
        [UpgradeName("2G-10S.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G10SF = 0x1D,

        /// <summary>
        /// Pairs with Device200M201E through the shared middle and last bytes, 0x2D and 0x01.
        /// </summary>
        [ProductIdentifier(0x48, 0x2D, 0x01)]
        [StringName("2G-2.0.1.E")]
        [UpgradeName("2G-2.0.1.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G201E = 0x1E,

        /// <summary>
        /// The 2G ECA. Its triple 0x48, 0x2A, 0x04 matches Device200M204ECA in every byte but the
        /// first.
        /// </summary>
        [ProductIdentifier(0x48, 0x2A, 0x04)]
        [StringName("2G-2.0.4.ECA")]
        [UpgradeName("2G-2.0.4.ECA")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G204ECA = 0x1F,

        /// <summary>
        /// Differs from Device2G204ECA only in the middle byte, 0x2B against 0x2A.
        /// </summary>
        [ProductIdentifier(0x48, 0x2B, 0x04)]
        [StringName("2G-2.0.4.ECB")]
        [UpgradeName("2G-2.0.4.ECB")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G204ECB = 0x20,

        /// <summary>
        /// Mirrors Device200M210 with first byte 0x47 in place of 0x4D, and lists both middle-byte
        /// forms, 0x02 and 0x20.
        /// </summary>
        [ProductIdentifier(0x47, 0x02, 0x10)]
        [ProductIdentifier(0x47, 0x20, 0x10)]
        [StringName("2G-2.1.0")]
        [UpgradeName("2G-2.1.0")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G210 = 0x21,

        /// <summary>
        /// Mirrors Device200M210E under first byte 0x48. A device reporting either 0x48, 0x02, 0x10
        /// or 0x48, 0x20, 0x10 resolves to this member.
        /// </summary>
        [ProductIdentifier(0x48, 0x02, 0x10)]
        [ProductIdentifier(0x48, 0x20, 0x10)]
        [StringName("2G-2.1.0.E")]
        [UpgradeName("2G-2.1.0.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G210E = 0x22,

        /// <summary>
        /// Has a single identifier with middle byte 0x2C and no 0x02 or 0x20 form. The 2C.8S
        /// members under first byte 0x48 use the same middle byte 0x2C, but their last bytes, 0x80
        /// and 0xC0, differ from 0x10, so the triples stay distinct.
        /// </summary>
        [ProductIdentifier(0x48, 0x2C, 0x10)]
        [StringName("2G-2.1.0.EBT")]
        [UpgradeName("2G-2.1.0.EBT")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G210EBT = 0x23,

        /// <summary>
        /// Lists both middle-byte forms under first byte 0x47, whereas its 200M counterpart
        /// Device200M214 lists only 0x20.
        /// </summary>
        [ProductIdentifier(0x47, 0x02, 0x14)]
        [ProductIdentifier(0x47, 0x20, 0x14)]
        [StringName("2G-2.1.4")]
        [UpgradeName("2G-2.1.4")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G214 = 0x24,

        /// <summary>
        /// Lists 0x20 before 0x02, the same order as Device200M214E. A reader that collects every
        /// instance gets the same set whatever the order.
        /// </summary>
        [ProductIdentifier(0x48, 0x20, 0x14)]
        [ProductIdentifier(0x48, 0x02, 0x14)]
        [StringName("2G-2.1.4.E")]
        [UpgradeName("2G-2.1.4.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G214E = 0x25,

        /// <summary>
        /// Only the 0x20 middle form is listed. First byte 0x51 is the 2G PoE++ byte, and as on
        /// Device200M214EPlus the upgrade name ends in a single "+" where the display name ends in
        /// "++".
        /// </summary>
        [ProductIdentifier(0x51, 0x20, 0x14)]
        [StringName("2G-2.1.4.E++")]
        [UpgradeName("2G-2.1.4.E+")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G214EPlus = 0x26,

        /// <summary>
        /// Has one identifier, 0x48, 0x20, 0x17, while Device2G217EElFar lists both middle forms
        /// with last byte 0x87. A device reporting 0x48, 0x02, 0x17 therefore matches neither
        /// member.
        /// </summary>
        [ProductIdentifier(0x48, 0x20, 0x17)]
        [StringName("2G-2.1.7.E")]
        [UpgradeName("2G-2.1.7.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G217E = 0x27,

        /// <summary>
        /// This member shares its UpgradeName "2G-2.1.7.E" with Device2G217E, so UpgradeName is not
        /// unique across members and cannot serve as a reverse key. The two products are still told
        /// apart by their identifier bytes, 0x87 against 0x17 in the last byte.
        /// </summary>
        [ProductIdentifier(0x48, 0x02, 0x87)]
        [ProductIdentifier(0x48, 0x20, 0x87)]
        [StringName("2G-2.1.7.E-ElFar")]
        [UpgradeName("2G-2.1.7.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G217EElFar = 0x28,

        /// <summary>
        /// This member carries BusDevAddr "0x50" instead of "0x53"; Device2G2710F is the only other
        /// member that does. The bus address is per member and is not implied by the family or the
        /// port category.
        /// </summary>
        [ProductIdentifier(0x48, 0x22, 0x14)]
        [StringName("2G-2.2.1.4.F")]
        [UpgradeName("2G-2.2.1.4.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x50")]
        Device2G2214F = 0x29,

        /// <summary>
        /// Both middle forms are listed, with last byte 0x30. Device2G2S30F (0x48, 0x2F, 0x30)
        /// shares the first and last byte but not the middle one, so the two never collide.
        /// </summary>
        [ProductIdentifier(0x48, 0x02, 0x30)]
        [ProductIdentifier(0x48, 0x20, 0x30)]
        [StringName("2G-2.3.0.E")]
        [UpgradeName("2G-2.3.0.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G230E = 0x2A,

        /// <summary>
        /// Middle byte 0x27 appears on no other member, so this triple cannot collide with any
        /// other, even though its last byte 0x10 is shared with the 2.1.0 members.
        /// </summary>
        [ProductIdentifier(0x48, 0x27, 0x10)]
        [StringName("2G-2.7.1.0.F-BOX")]
        [UpgradeName("2G-2.7.1.0.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x50")]
        Device2G2710F = 0x2B,

        /// <summary>
        /// The M-PoE and HiPoE builds of the same box differ only in the first identifier byte
        /// (0x51 against 0x53) and in the upgrade-name suffix (".PP" against ".uS"). Their display
        /// names differ only in the bracketed text.
        /// </summary>
        [ProductIdentifier(0x51, 0x1C, 0xC8)]
        [StringName("2G-1C.0.8.FC-BOX-PoE-PP (M-PoE)")]
        [UpgradeName("2G-1C.0.8.FC.PP")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G1C08FCPlus = 0x2C,

        /// <summary>
        /// This HiPoE build shares middle and last byte 0x1C, 0xC8 with the SwitchG members
        /// Device2G1C08GCuS and Device2G1C08GC1uS. Only the first byte, 0x53 against 0x67 and 0x68,
        /// keeps them apart.
        /// </summary>
        [ProductIdentifier(0x53, 0x1C, 0xC8)]
        [StringName("2G-1C.0.8.FC-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("2G-1C.0.8.FC.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G1C08FCuS = 0x2D,

        /// <summary>
        /// In the 2C.0.8.F line the first byte goes with the upgrade-name suffix: 0x51 with ".PP",
        /// 0x52 with ".HP" and 0x53 with ".uS". All three share middle byte 0x2C and last byte
        /// 0x08.
        /// </summary>
        [ProductIdentifier(0x51, 0x2C, 0x08)]
        [StringName("2G-2C.0.8.F-BOX-PoE-PP (M-PoE)")]
        [UpgradeName("2G-2C.0.8.F.PP")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2C08FPlus = 0x2E,

        /// <summary>
        /// The ".HP" build. Its display name reads "PoE-HP" where the PP builds read "PoE-PP", and
        /// this enum lists no r1 revision of it.
        /// </summary>
        [ProductIdentifier(0x52, 0x2C, 0x08)]
        [StringName("2G-2C.0.8.F-BOX-PoE-HP (M-PoE)")]
        [UpgradeName("2G-2C.0.8.F.HP")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2C08FHP = 0x2F,

        /// <summary>
        /// Across the SwitchE_F revisions, the r1 last byte is the base last byte with bits 0xC0
        /// set. For example, 0x08 becomes 0xC8 for this line's r1, 0x02 becomes 0xC2, 0x14 becomes
        /// 0xD4, and 0x30 becomes 0xF0.
        /// </summary>
        [ProductIdentifier(0x53, 0x2C, 0x08)]
        [StringName("2G-2C.0.8.F-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("2G-2C.0.8.F.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2C08FuS = 0x30,

        /// <summary>
        /// The "[r1]" revisions keep the first and middle bytes of their base model and change only
        /// the last byte. Here it is 0xC8 against 0x08 for Device2G2C08FuS, and the upgrade name
        /// gains ".r1".
        /// </summary>
        [ProductIdentifier(0x53, 0x2C, 0xC8)]
        [StringName("2G-2C.0.8.F-BOX-PoE-PP (HiPoE) [r1]")]
        [UpgradeName("2G-2C.0.8.F.uS.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2C08F1uS = 0x31,

        /// <summary>
        /// A box with no PoE variants. It takes first byte 0x48 as the plain 2G models do, shares
        /// middle byte 0x2C with the 2C.0.8 line, and its last byte 0x80 separates it from their
        /// 0x08.
        /// </summary>
        [ProductIdentifier(0x48, 0x2C, 0x80)]
        [StringName("2G-2C.8S.0.0.F-BOX")]
        [UpgradeName("2G-2C.8S.0.0.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2C8S00F = 0x32,

        /// <summary>
        /// Setting bits 0xC0 in the base last byte 0x80 gives 0xC0, so this r1 follows the same
        /// rule as the other SwitchE_F revisions.
        /// </summary>
        [ProductIdentifier(0x48, 0x2C, 0xC0)]
        [StringName("2G-2C.8S.0.0.F-BOX [r1]")]
        [UpgradeName("2G-2C.8S.0.0.F.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2C8S00F1 = 0x33,

        /// <summary>
        /// The only member with middle byte 0x1F. The upgrade name drops the "-BOX" that the
        /// display name carries.
        /// </summary>
        [ProductIdentifier(0x48, 0x1F, 0xE3)]
        [StringName("2G-1S.0.3.FCR-BOX")]
        [UpgradeName("2G-1S.0.3.FCR")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G1S03FCR = 0x34,

        /// <summary>
        /// All 2S members share middle byte 0x2F. The last byte follows the model number: 0x02 for
        /// 0.2, 0x03 for 0.3, 0x14 for 1.4, 0x30 for 3.0 and 0x00 for 0.0. The first byte goes with
        /// the power variant.
        /// </summary>
        [ProductIdentifier(0x48, 0x2F, 0x02)]
        [StringName("2G-2S.0.2.F-BOX-PoE")]
        [UpgradeName("2G-2S.0.2.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02F = 0x35,

        /// <summary>
        /// First byte 0x4F appears only on the ".P" builds, here and in the 0.3 line, so no other
        /// power variant can clash with them.
        /// </summary>
        [ProductIdentifier(0x4F, 0x2F, 0x02)]
        [StringName("2G-2S.0.2.F-BOX-PoE (M-PoE)")]
        [UpgradeName("2G-2S.0.2.F.P")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02FP = 0x36,

        /// <summary>
        /// The r1 and r2 revisions in this group differ from the base only in the last byte. For
        /// the 2S.0.2 HiPoE line the base is 0x02, r1 is 0xC2 and r2 is 0x82, so each revision has
        /// a triple no other member uses.
        /// </summary>
        [ProductIdentifier(0x4F, 0x2F, 0xC2)]
        [StringName("2G-2S.0.2.F-BOX-PoE (M-PoE) [r1]")]
        [UpgradeName("2G-2S.0.2.F.P.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02F1P = 0x37,

        /// <summary>
        /// The ".PP" build of 2S.0.2, with first byte 0x51 as in the 2C.0.8 line.
        /// </summary>
        [ProductIdentifier(0x51, 0x2F, 0x02)]
        [StringName("2G-2S.0.2.F-BOX-PoE-PP (M-PoE)")]
        [UpgradeName("2G-2S.0.2.F.PP")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02FPlus = 0x38,

        /// <summary>
        /// The r1 of the ".PP" build has last byte 0xC2, the same as the r1 of the ".P" and HiPoE
        /// builds. The first byte, 0x51, keeps the three apart.
        /// </summary>
        [ProductIdentifier(0x51, 0x2F, 0xC2)]
        [StringName("2G-2S.0.2.F-BOX-PoE-PP (M-PoE) [r1]")]
        [UpgradeName("2G-2S.0.2.F.PP.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02F1Plus = 0x39,

        /// <summary>
        /// The ".HP" build, first byte 0x52. This enum lists no r1 or r2 revision of it.
        /// </summary>
        [ProductIdentifier(0x52, 0x2F, 0x02)]
        [StringName("2G-2S.0.2.F-BOX-PoE-HP (M-PoE)")]
        [UpgradeName("2G-2S.0.2.F.HP")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02FHP = 0x3A,

        /// <summary>
        /// The HiPoE base of 2S.0.2, triple 0x53, 0x2F, 0x02. The 20G member Device20G2X02FuS keeps
        /// its middle and last byte and takes first byte 0x55.
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0x02)]
        [StringName("2G-2S.0.2.F-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("2G-2S.0.2.F.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02FuS = 0x3B,

        /// <summary>
        /// The upgrade name gains ".r1" and the display name gains " [r1]". Both strings are
        /// written out in full here rather than built from the base member.
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0xC2)]
        [StringName("2G-2S.0.2.F-BOX-PoE-PP (HiPoE) [r1]")]
        [UpgradeName("2G-2S.0.2.F.uS.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02F1uS = 0x3C,

        /// <summary>
        /// The r2 last byte is the base last byte with bit 0x80 set, so 0x02 gives 0x82. Only the
        /// HiPoE lines of 2S.0.2 and 2S.0.3 have r2 revisions.
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0x82)]
        [StringName("2G-2S.0.2.F-BOX-PoE-PP (HiPoE) [r2]")]
        [UpgradeName("2G-2S.0.2.F.uS.r2")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S02F2uS = 0x3D,

        /// <summary>
        /// The plain 2S.0.3 box, first byte 0x48. Its display name ends in "-BOX-PoE", while the
        /// upgrade name has no suffix.
        /// </summary>
        [ProductIdentifier(0x48, 0x2F, 0x03)]
        [StringName("2G-2S.0.3.F-BOX-PoE")]
        [UpgradeName("2G-2S.0.3.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S03F = 0x3E,

        /// <summary>
        /// The triple 0x48, 0x2F, 0xC3 is also what the bits-0xC0 rule would give for an r1 of
        /// Device2G2S03F. A new r1 for that member would therefore collide with this one.
        /// </summary>
        [ProductIdentifier(0x48, 0x2F, 0xC3)]
        [StringName("2G-2S.0.3.FC-BOX")]
        [UpgradeName("2G-2S.0.3.FC")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S03FC = 0x3F,

        /// <summary>
        /// The ".P" build of 2S.0.3, first byte 0x4F. Unlike the 0.2 line, this line has no r1 of
        /// it listed.
        /// </summary>
        [ProductIdentifier(0x4F, 0x2F, 0x03)]
        [StringName("2G-2S.0.3.F-BOX-PoE (M-PoE)")]
        [UpgradeName("2G-2S.0.3.F.P")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S03FP = 0x40,

        /// <summary>
        /// The ".PP" build of 2S.0.3, first byte 0x51. The 0.3 line has no ".HP" member.
        /// </summary>
        [ProductIdentifier(0x51, 0x2F, 0x03)]
        [StringName("2G-2S.0.3.F-BOX-PoE-PP (M-PoE)")]
        [UpgradeName("2G-2S.0.3.F.PP")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S03FPlus = 0x41,

        /// <summary>
        /// The display name here says "(PoE+)", while the r2 entry of the same line says "(HiPoE)".
        /// The display text varies across revisions and is not a reliable way to group members.
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0x03)]
        [StringName("2G-2S.0.3.F-BOX-PoE (PoE+)")]
        [UpgradeName("2G-2S.0.3.F.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S03FuS = 0x42,

        /// <summary>
        /// The r1 of the HiPoE 0.3 base, where setting bits 0xC0 in 0x03 gives 0xC3. First byte
        /// 0x53 keeps it apart from Device2G2S03FC, which has the same middle and last byte.
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0xC3)]
        [StringName("2G-2S.0.3.F-BOX-PoE (PoE+) [r1]")]
        [UpgradeName("2G-2S.0.3.F.uS.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S03F1uS = 0x43,

        /// <summary>
        /// The r2 of the same line, where setting bit 0x80 in 0x03 gives 0x83.
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0x83)]
        [StringName("2G-2S.0.3.F-BOX-PoE (HiPoE) [r2]")]
        [UpgradeName("2G-2S.0.3.F.uS.r2")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S03F2uS = 0x44,

        /// <summary>
        /// The plain 2S.1.4 box takes first byte 0x4E rather than the 0x48 of the other plain 2S
        /// boxes. 0x4E is also the 200M .E first byte, but no 200M member uses middle byte 0x2F, so
        /// no triple collides.
        /// </summary>
        [ProductIdentifier(0x4E, 0x2F, 0x14)]
        [StringName("2G-2S.1.4.F-BOX")]
        [UpgradeName("2G-2S.1.4.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S14F = 0x45,

        /// <summary>
        /// The ".PP" build of 2S.1.4, first byte 0x51.
        /// </summary>
        [ProductIdentifier(0x51, 0x2F, 0x14)]
        [StringName("2G-2S.1.4.F-BOX-PoE-PP (M-PoE)")]
        [UpgradeName("2G-2S.1.4.F.PP")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S14FPlus = 0x46,

        /// <summary>
        /// The ".HP" build of 2S.1.4, first byte 0x52.
        /// </summary>
        [ProductIdentifier(0x52, 0x2F, 0x14)]
        [StringName("2G-2S.1.4.F-BOX-PoE-HP (M-PoE)")]
        [UpgradeName("2G-2S.1.4.F.HP")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S14FHP = 0x47,

        /// <summary>
        /// The HiPoE base of 2S.1.4, triple 0x53, 0x2F, 0x14. Its r1 sets bits 0xC0 of the last
        /// byte, so 0x14 gives 0xD4.
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0x14)]
        [StringName("2G-2S.1.4.F-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("2G-2S.1.4.F.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S14FuS = 0x48,

        /// <summary>
        /// The r1 of the HiPoE 1.4 line, last byte 0xD4, with the first and middle byte unchanged.
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0xD4)]
        [StringName("2G-2S.1.4.F-BOX-PoE-PP (HiPoE) [r1]")]
        [UpgradeName("2G-2S.1.4.F.uS.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S14F1uS = 0x49,

        /// <summary>
        /// Last byte 0xD6, two above the plain r1 at 0xD4. The display name says "PP60" where the
        /// upgrade name says "uS60".
        /// </summary>
        [ProductIdentifier(0x53, 0x2F, 0xD6)]
        [StringName("2G-2S.1.4.F-BOX-PoE-PP60 (HiPoE) [r1]")]
        [UpgradeName("2G-2S.1.4.F.uS60.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S14F1uS60 = 0x4A,

        /// <summary>
        /// The 20G members keep the last byte of the matching 2G model and take first byte 0x55.
        /// For example, 20G-2X.1.4.F.uS is 0x55, 0x2F, 0x14, against 0x53, 0x2F, 0x14 for
        /// 2G-2S.1.4.F.uS.
        /// </summary>
        [ProductIdentifier(0x55, 0x2F, 0x14)]
        [StringName("20G-2X.1.4.F-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("20G-2X.1.4.F.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X14FuS = 0x4B,

        /// <summary>
        /// The plain 2S.3.0 box, last byte 0x30. The matching 20G and SwitchG members keep middle
        /// byte 0x2F and last byte 0x30.
        /// </summary>
        [ProductIdentifier(0x48, 0x2F, 0x30)]
        [StringName("2G-2S.3.0.F-BOX")]
        [UpgradeName("2G-2S.3.0.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S30F = 0x4C,

        /// <summary>
        /// The r1 of 2S.3.0: setting bits 0xC0 in 0x30 gives 0xF0.
        /// </summary>
        [ProductIdentifier(0x48, 0x2F, 0xF0)]
        [StringName("2G-2S.3.0.F-BOX [r1]")]
        [UpgradeName("2G-2S.3.0.F.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device2G2S30F1 = 0x4D,

        /// <summary>
        /// The upgrade name keeps the "-BOX" suffix that the other 2S boxes drop, and this member
        /// has no BusDevAddr. Its last byte 0x00 sets it apart from every other 2S triple.
        /// </summary>
        [ProductIdentifier(0x48, 0x2F, 0x00)]
        [StringName("2G-2S.0.0.F-BOX")]
        [UpgradeName("2G-2S.0.0.F-BOX")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2G2S00F = 0x4E,

        /// <summary>
        /// The 2G copy of Device200MRSE4: first byte 0x48 with the same middle and last byte.
        /// </summary>
        [ProductIdentifier(0x48, 0x04, 0x00)]
        [StringName("2G-RS.E4")]
        [UpgradeName("2G-RS.E4")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2GRSE4 = 0x4F,

        /// <summary>
        /// The 2G RS E5, middle byte 0x05, matching Device200MRSE5 in every byte but the first.
        /// </summary>
        [ProductIdentifier(0x48, 0x05, 0x00)]
        [StringName("2G-RS.E5")]
        [UpgradeName("2G-RS.E5")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2GRSE5 = 0x50,

        /// <summary>
        /// The 2G RS E6, middle byte 0x06, matching Device200MRSE6 in every byte but the first.
        /// </summary>
        [ProductIdentifier(0x48, 0x06, 0x00)]
        [StringName("2G-RS.E6")]
        [UpgradeName("2G-RS.E6")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device2GRSE6 = 0x51,

        /// <summary>
        /// Middle byte 0x20 appears here outside the 0x02/0x20 pairs, but first byte 0x55 keeps it
        /// apart from them. The SwitchG twin Device20G2X80G repeats middle byte 0x20 and last byte
        /// 0x8F under first byte 0x67.
        /// </summary>
        [ProductIdentifier(0x55, 0x20, 0x8F)]
        [StringName("20G-2X.8.0.F-BOX")]
        [UpgradeName("20G-2X.8.0.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X80F = 0x52,

        /// <summary>
        /// The display name ends in "-UNIT/1U", which the upgrade name drops. The DC twin differs
        /// from this member in the last byte, 0xCE against 0xCF.
        /// </summary>
        [ProductIdentifier(0x55, 0x28, 0xCF)]
        [StringName("20G-2X.8C.0.F-UNIT/1U")]
        [UpgradeName("20G-2X.8C.0.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X8C0F = 0x53,

        /// <summary>
        /// The AC and DC units of 20G-2X.8C.0.F differ only in the last byte, 0xCF against 0xCE,
        /// and in the "-DC" suffix on both names.
        /// </summary>
        [ProductIdentifier(0x55, 0x28, 0xCE)]
        [StringName("20G-2X.8C.0.F-UNIT/1U-DC")]
        [UpgradeName("20G-2X.8C.0.F-DC")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X8C0FDC = 0x54,

        /// <summary>
        /// The 750 and 320 builds of 20G-2X.1.24.F differ only in the last byte, 0xF7 against 0xF3,
        /// and in the number that ends both names.
        /// </summary>
        [ProductIdentifier(0x55, 0x24, 0xF7)]
        [StringName("20G-2X.1.24.F-POE-750-UNIT/1U")]
        [UpgradeName("20G-2X.1.24.F.uS.750")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X124FuS750 = 0x55,

        /// <summary>
        /// The 320 build of 20G-2X.1.24.F. Middle byte 0x24 separates the 1.24 models from the 1.16
        /// ones at 0x16.
        /// </summary>
        [ProductIdentifier(0x55, 0x24, 0xF3)]
        [StringName("20G-2X.1.24.F-POE-320-UNIT/1U")]
        [UpgradeName("20G-2X.1.24.F.uS.320")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X124FuS320 = 0x56,

        /// <summary>
        /// The 750 build of 20G-2X.1.16.F: middle byte 0x16, and last byte 0xF7 as on the 1.24 750
        /// build.
        /// </summary>
        [ProductIdentifier(0x55, 0x16, 0xF7)]
        [StringName("20G-2X.1.16.F-POE-750-UNIT/1U")]
        [UpgradeName("20G-2X.1.16.F.uS.750")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X116FuS750 = 0x57,

        /// <summary>
        /// The 320 build of 1.16, last byte 0xF3, matching the 1.24 320 build in its last byte.
        /// </summary>
        [ProductIdentifier(0x55, 0x16, 0xF3)]
        [StringName("20G-2X.1.16.F-POE-320-UNIT/1U")]
        [UpgradeName("20G-2X.1.16.F.uS.320")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X116FuS320 = 0x58,

        /// <summary>
        /// The FC build keeps middle byte 0x16 and uses last byte 0xC3 in place of 0xF3. Its
        /// display name carries "FC" and its upgrade name "FC.uS.320".
        /// </summary>
        [ProductIdentifier(0x55, 0x16, 0xC3)]
        [StringName("20G-2X.1.16.FC-POE-320-UNIT/1U")]
        [UpgradeName("20G-2X.1.16.FC.uS.320")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X116FCuS320 = 0x59,

        /// <summary>
        /// The 5.16 750 build shares middle byte 0x16 with the 1.16 members. Its last byte 0xE5
        /// appears on no other 0x55 member.
        /// </summary>
        [ProductIdentifier(0x55, 0x16, 0xE5)]
        [StringName("20G-2X.5.16.F-POE-750-UNIT/1U")]
        [UpgradeName("20G-2X.5.16.F.uS.750")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X516FuS750 = 0x5A,

        /// <summary>
        /// The 20G counterpart of Device2G2S03FuS: same middle byte 0x2F and last byte 0x03, first
        /// byte 0x55.
        /// </summary>
        [ProductIdentifier(0x55, 0x2F, 0x03)]
        [StringName("20G-2X.0.3.F-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("20G-2X.0.3.F.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X03FuS = 0x5B,

        /// <summary>
        /// The 20G counterpart of the 2S.3.0 box, keeping middle byte 0x2F and last byte 0x30.
        /// </summary>
        [ProductIdentifier(0x55, 0x2F, 0x30)]
        [StringName("20G-2X.3.0.F-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("20G-2X.3.0.F.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X30FuS = 0x5C,

        /// <summary>
        /// The 20G counterpart of Device2G2S02FuS, keeping middle byte 0x2F and last byte 0x02.
        /// </summary>
        [ProductIdentifier(0x55, 0x2F, 0x02)]
        [StringName("20G-2X.0.2.F-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("20G-2X.0.2.F.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        [BusDevAddr("0x53")]
        Device20G2X02FuS = 0x5D,

        /// <summary>
        /// Members from here through Device20G2X8C0GDC use BasedProject SwitchG instead of
        /// SwitchE_F, while keeping the Switch port category. The base project is set on each
        /// member and does not follow from the port category. Their first identifier byte is 0x67,
        /// or 0x68 for the r1 revisions.
        /// </summary>
        [ProductIdentifier(0x67, 0x2F, 0x14)]
        [StringName("2G-2S.1.4.G-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("2G-2S.1.4.G.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2S14GuS = 0x5E,

        /// <summary>
        /// The SwitchE_F revisions change the last byte, but this r1 keeps its base's last byte
        /// 0x14 and changes only the first byte, from 0x67 to 0x68.
        /// </summary>
        [ProductIdentifier(0x68, 0x2F, 0x14)]
        [StringName("2G-2S.1.4.G-BOX-PoE-PP (HiPoE) [r1]")]
        [UpgradeName("2G-2S.1.4.G.uS.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2S14G1uS = 0x5F,

        /// <summary>
        /// The SwitchG 2S.0.3 HiPoE build. Its display name says "(PoE+)" as on Device2G2S03FuS,
        /// and this enum lists no r1 of it.
        /// </summary>
        [ProductIdentifier(0x67, 0x2F, 0x03)]
        [StringName("2G-2S.0.3.G-BOX-PoE (PoE+)")]
        [UpgradeName("2G-2S.0.3.G.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2S03GuS = 0x60,

        /// <summary>
        /// The GC build, 0x67, 0x2F, 0xC3. It has the same middle and last byte as Device2G2S03FC
        /// and is separated from it only by the first byte.
        /// </summary>
        [ProductIdentifier(0x67, 0x2F, 0xC3)]
        [StringName("2G-2S.0.3.GC-BOX")]
        [UpgradeName("2G-2S.0.3.GC")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2S03GC = 0x61,

        /// <summary>
        /// The SwitchG 2S.0.2 HiPoE build, with last byte 0x02 as in the SwitchE_F line.
        /// </summary>
        [ProductIdentifier(0x67, 0x2F, 0x02)]
        [StringName("2G-2S.0.2.G-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("2G-2S.0.2.G.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2S02GuS = 0x62,

        /// <summary>
        /// The SwitchG 2S.3.0 box. Neither of its names has a PoE suffix.
        /// </summary>
        [ProductIdentifier(0x67, 0x2F, 0x30)]
        [StringName("2G-2S.3.0.G-BOX")]
        [UpgradeName("2G-2S.3.0.G")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2S30G = 0x63,

        /// <summary>
        /// The SwitchG 2C.0.8 HiPoE build, triple 0x67, 0x2C, 0x08.
        /// </summary>
        [ProductIdentifier(0x67, 0x2C, 0x08)]
        [StringName("2G-2C.0.8.G-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("2G-2C.0.8.G.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2C08GuS = 0x64,

        /// <summary>
        /// An r1 with first byte 0x68 and its base's last byte 0x08 unchanged. The SwitchE_F r1
        /// Device2G2C08F1uS uses last byte 0xC8 under 0x53 instead.
        /// </summary>
        [ProductIdentifier(0x68, 0x2C, 0x08)]
        [StringName("2G-2C.0.8.G-BOX-PoE-PP (HiPoE) [r1]")]
        [UpgradeName("2G-2C.0.8.G.uS.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2C08G1uS = 0x65,

        /// <summary>
        /// The GC build of 1C.0.8, with last byte 0xC8 like the SwitchE_F 1C.0.8 members.
        /// </summary>
        [ProductIdentifier(0x67, 0x1C, 0xC8)]
        [StringName("2G-1C.0.8.GC-BOX-PoE-PP (HiPoE)")]
        [UpgradeName("2G-1C.0.8.GC.uS")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G1C08GCuS = 0x66,

        /// <summary>
        /// The r1 of the GC build, 0x68, 0x1C, 0xC8, with the middle and last byte unchanged.
        /// </summary>
        [ProductIdentifier(0x68, 0x1C, 0xC8)]
        [StringName("2G-1C.0.8.GC-BOX-PoE-PP (HiPoE) [r1]")]
        [UpgradeName("2G-1C.0.8.GC.uS.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G1C08GC1uS = 0x67,

        /// <summary>
        /// The SwitchG 2C.8S box, last byte 0x80.
        /// </summary>
        [ProductIdentifier(0x67, 0x2C, 0x80)]
        [StringName("2G-2C.8S.0.0.G-BOX")]
        [UpgradeName("2G-2C.8S.0.0.G")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2C8S00G = 0x68,

        /// <summary>
        /// This r1 keeps last byte 0x80, whereas Device2G2C8S00F1 under SwitchE_F moves it to 0xC0.
        /// </summary>
        [ProductIdentifier(0x68, 0x2C, 0x80)]
        [StringName("2G-2C.8S.0.0.G-BOX [r1]")]
        [UpgradeName("2G-2C.8S.0.0.G.r1")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device2G2C8S00G1 = 0x69,

        /// <summary>
        /// The SwitchG twin of Device20G2X80F. Its display and upgrade names end in ".G" where the
        /// twin's end in ".F".
        /// </summary>
        [ProductIdentifier(0x67, 0x20, 0x8F)]
        [StringName("20G-2X.8.0.G-BOX")]
        [UpgradeName("20G-2X.8.0.G")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device20G2X80G = 0x6A,

        /// <summary>
        /// The SwitchG twin of Device20G2X8C0F, with triple 0x67, 0x28, 0xCF.
        /// </summary>
        [ProductIdentifier(0x67, 0x28, 0xCF)]
        [StringName("20G-2X.8C.0.G-UNIT/1U")]
        [UpgradeName("20G-2X.8C.0.G")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device20G2X8C0G = 0x6B,

        /// <summary>
        /// The DC build, last byte 0xCE, and the last member whose BasedProject is SwitchG.
        /// </summary>
        [ProductIdentifier(0x67, 0x28, 0xCE)]
        [StringName("20G-2X.8C.0.G-UNIT/1U-DC")]
        [UpgradeName("20G-2X.8C.0.G-DC")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchG)]
        [BusDevAddr("0x53")]
        Device20G2X8C0GDC = 0x6C,

        /// <summary>
        /// EIPI is the only member after Unknown, other than the all-zero ones, whose port category
        /// and base project are both Unknown. Code that picks behaviour from these attributes will
        /// treat it the same as Unknown.
        /// </summary>
        [ProductIdentifier(0x45, 0x00, 0x01)]
        [StringName("EIPI")]
        [UpgradeName("EIPI")]
        [PortCategory(E_PortCategory.Unknown)]
        [BasedProject(E_Projects.Unknown)]
        DeviceEipi = 0x6D,

        /// <summary>
        /// First byte 0x49 is shared by every OBRETO member, delta and gama alike. The middle byte
        /// separates DELTA-1 (0xD1), DELTA-2 (0xD2), DELTA-3 (0xD3), MBUS (0xD4), VoIP (0xD5) and
        /// the gama loggers (0x47).
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0x00)]
        [StringName("OBRETO-DELTA-1")]
        [UpgradeName("OBRETO-DELTA-1")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1 = 0x6E,

        /// <summary>
        /// ApplicationName appears only on some OBRETO-DELTA variants, so readers must allow for it
        /// being absent. Each variant shares its base UpgradeName, here "OBRETO-DELTA-1", and
        /// differs from the base only in the last identifier byte, 0x70 against 0x00.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0x70)]
        [StringName("OBRETO-DELTA-1-ElFar")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("ElFar")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1ElFar = 0x6F,

        /// <summary>
        /// Under middle byte 0xD1 the application variants use last bytes from 0x20 to 0xB0, all
        /// with a low nibble of zero, and the base keeps 0x00. A new variant needs a last byte not
        /// yet taken under 0xD1.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0x30)]
        [StringName("OBRETO-DELTA-1-Eza")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("Eza")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1Eza = 0x70,

        /// <summary>
        /// The display and application strings contain a non-ASCII letter that the member name
        /// spells without it. Code comparing the member name with either string will not find them
        /// equal.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0x20)]
        [StringName("OBRETO-DELTA-1-Geutebrück")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("Geutebrück")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1Geutebruck = 0x71,

        /// <summary>
        /// Last byte 0x40. The ApplicationName matches the suffix of the display name exactly.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0x40)]
        [StringName("OBRETO-DELTA-1-R62")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("R62")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1R62 = 0x72,

        /// <summary>
        /// Last byte 0x60 under middle byte 0xD1. The ApplicationName again repeats the
        /// display-name suffix.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0x60)]
        [StringName("OBRETO-DELTA-1-Redwall")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("Redwall")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1Redwall = 0x73,

        /// <summary>
        /// The member name differs from the "MAM" suffix used in both StringName and
        /// ApplicationName, so the application string cannot be derived from the member name.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0x80)]
        [StringName("OBRETO-DELTA-1-MAM")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("MAM")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1Mamba = 0x74,

        /// <summary>
        /// As with the previous member, the member name is longer than the "MG" suffix in its
        /// strings. The last byte is 0x90.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0x90)]
        [StringName("OBRETO-DELTA-1-MG")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("MG")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1MambaGeutebruck = 0x75,

        /// <summary>
        /// Last byte 0xA0 under middle byte 0xD1.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0xA0)]
        [StringName("OBRETO-DELTA-1-Sick")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("Sick")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1Sick = 0x76,

        /// <summary>
        /// Last byte 0xB0, the highest used under middle byte 0xD1.
        /// </summary>
        [ProductIdentifier(0x49, 0xD1, 0xB0)]
        [StringName("OBRETO-DELTA-1-PeridectPlus")]
        [UpgradeName("OBRETO-DELTA-1")]
        [ApplicationName("PeridectPlus")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta1PeridectPlus = 0x77,

        /// <summary>
        /// The DELTA-2 base, middle byte 0xD2. Its only variant is the GSM build.
        /// </summary>
        [ProductIdentifier(0x49, 0xD2, 0x00)]
        [StringName("OBRETO-DELTA-2")]
        [UpgradeName("OBRETO-DELTA-2")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta2 = 0x78,

        /// <summary>
        /// Unlike the application variants above, the GSM build has its own UpgradeName and no
        /// ApplicationName, even though its identifier also differs from the base only in the last
        /// byte (0x01 against 0x00).
        /// </summary>
        [ProductIdentifier(0x49, 0xD2, 0x01)]
        [StringName("OBRETO-DELTA-2-GSM")]
        [UpgradeName("OBRETO-DELTA-2-GSM")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta2GSM = 0x79,

        /// <summary>
        /// The DELTA-3 base. Its variants below share the UpgradeName "OBRETO-DELTA-3" and set an
        /// ApplicationName.
        /// </summary>
        [ProductIdentifier(0x49, 0xD3, 0x00)]
        [StringName("OBRETO-DELTA-3")]
        [UpgradeName("OBRETO-DELTA-3")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta3 = 0x7A,

        /// <summary>
        /// Last byte 0x10 under middle byte 0xD3, a value no DELTA-1 variant uses. With different
        /// middle bytes the triples could not clash anyway.
        /// </summary>
        [ProductIdentifier(0x49, 0xD3, 0x10)]
        [StringName("OBRETO-DELTA-3-Peridect")]
        [UpgradeName("OBRETO-DELTA-3")]
        [ApplicationName("Peridect")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta3Peridect = 0x7B,

        /// <summary>
        /// Last byte 0x50 under middle byte 0xD3.
        /// </summary>
        [ProductIdentifier(0x49, 0xD3, 0x50)]
        [StringName("OBRETO-DELTA-3-VAlert")]
        [UpgradeName("OBRETO-DELTA-3")]
        [ApplicationName("VAlert")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDelta3VAlert = 0x7C,

        /// <summary>
        /// The VoIP base, middle byte 0xD5, with no variants.
        /// </summary>
        [ProductIdentifier(0x49, 0xD5, 0x00)]
        [StringName("OBRETO-DELTA-VoIP")]
        [UpgradeName("OBRETO-DELTA-VoIP")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoDeltaVoIP = 0x7D,

        /// <summary>
        /// OBRETO-MBUS sits in the Obreto_delta project with middle byte 0xD4, between DELTA-3 (0xD3)
        /// and DELTA-VoIP (0xD5). The member order in this enum does not follow the identifier
        /// order.
        /// </summary>
        [ProductIdentifier(0x49, 0xD4, 0x00)]
        [StringName("OBRETO-MBUS")]
        [UpgradeName("OBRETO-MBUS")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Obreto_delta)]
        DeviceObretoMbus = 0x7E,

        /// <summary>
        /// The gama loggers use their own port category, ObretoGama, in addition to their own base
        /// project. The model number is the last identifier byte, G1 being 0x01 and G7 being 0x07,
        /// except G2E, which uses 0xE2.
        /// </summary>
        [ProductIdentifier(0x49, 0x47, 0x01)]
        [StringName("OBRETO-G1")]
        [UpgradeName("OBRETO-G1")]
        [PortCategory(E_PortCategory.ObretoGama)]
        [BasedProject(E_Projects.Obreto_gama)]
        DeviceObretoGamaG1 = 0x7F,

        /// <summary>
        /// G2, last byte 0x02. The G2E entry uses 0xE2, which keeps the low nibble 2.
        /// </summary>
        [ProductIdentifier(0x49, 0x47, 0x02)]
        [StringName("OBRETO-G2")]
        [UpgradeName("OBRETO-G2")]
        [PortCategory(E_PortCategory.ObretoGama)]
        [BasedProject(E_Projects.Obreto_gama)]
        DeviceObretoGamaG2 = 0x80,

        /// <summary>
        /// Display and upgrade names are equal here, as for G1 to G3. G4 to G7 add "-DIN" to the
        /// display name only.
        /// </summary>
        [ProductIdentifier(0x49, 0x47, 0xE2)]
        [StringName("OBRETO-G2E")]
        [UpgradeName("OBRETO-G2E")]
        [PortCategory(E_PortCategory.ObretoGama)]
        [BasedProject(E_Projects.Obreto_gama)]
        DeviceObretoGamaG2E = 0x81,

        /// <summary>
        /// G3, last byte 0x03.
        /// </summary>
        [ProductIdentifier(0x49, 0x47, 0x03)]
        [StringName("OBRETO-G3")]
        [UpgradeName("OBRETO-G3")]
        [PortCategory(E_PortCategory.ObretoGama)]
        [BasedProject(E_Projects.Obreto_gama)]
        DeviceObretoGamaG3 = 0x82,

        /// <summary>
        /// From G4 on, the display name carries "-DIN" and the upgrade name does not.
        /// </summary>
        [ProductIdentifier(0x49, 0x47, 0x04)]
        [StringName("OBRETO-G4-DIN")]
        [UpgradeName("OBRETO-G4")]
        [PortCategory(E_PortCategory.ObretoGama)]
        [BasedProject(E_Projects.Obreto_gama)]
        DeviceObretoGamaG4 = 0x83,

        /// <summary>
        /// G5, last byte 0x05, with the same "-DIN" split between the names.
        /// </summary>
        [ProductIdentifier(0x49, 0x47, 0x05)]
        [StringName("OBRETO-G5-DIN")]
        [UpgradeName("OBRETO-G5")]
        [PortCategory(E_PortCategory.ObretoGama)]
        [BasedProject(E_Projects.Obreto_gama)]
        DeviceObretoGamaG5 = 0x84,

        /// <summary>
        /// G6, last byte 0x06.
        /// </summary>
        [ProductIdentifier(0x49, 0x47, 0x06)]
        [StringName("OBRETO-G6-DIN")]
        [UpgradeName("OBRETO-G6")]
        [PortCategory(E_PortCategory.ObretoGama)]
        [BasedProject(E_Projects.Obreto_gama)]
        DeviceObretoGamaG6 = 0x85,

        /// <summary>
        /// G7, last byte 0x07, the highest plain model byte under middle byte 0x47.
        /// </summary>
        [ProductIdentifier(0x49, 0x47, 0x07)]
        [StringName("OBRETO-G7-DIN")]
        [UpgradeName("OBRETO-G7")]
        [PortCategory(E_PortCategory.ObretoGama)]
        [BasedProject(E_Projects.Obreto_gama)]
        DeviceObretoGamaG7 = 0x86,

        /// <summary>
        /// The upgrade name uses lower-case "mini" where the display name uses "MINI", so a
        /// case-sensitive comparison of the two strings fails. Every MiniLan member has first byte
        /// 0x4C.
        /// </summary>
        [ProductIdentifier(0x4C, 0x00, 0x06)]
        [StringName("LAN232-MINI")]
        [UpgradeName("LAN232-mini")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLan232Mini = 0x87,

        /// <summary>
        /// The triple 0x4C, 0x00, 0x00 has a nonzero first byte, so it never equals the all-zero
        /// triples. The upgrade name "LAN-485" has a hyphen that the display name lacks.
        /// </summary>
        [ProductIdentifier(0x4C, 0x00, 0x00)]
        [StringName("LAN485")]
        [UpgradeName("LAN-485")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLan485 = 0x88,

        /// <summary>
        /// Last byte 0x05. DeviceLan485MiniEza uses 0x35 with the same first and middle byte.
        /// </summary>
        [ProductIdentifier(0x4C, 0x00, 0x05)]
        [StringName("LAN485-MINI")]
        [UpgradeName("LAN485-mini")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLan485Mini = 0x89,

        /// <summary>
        /// This member has the same UpgradeName as DeviceLan485Mini. Unlike the OBRETO variants it
        /// carries no ApplicationName, so the "Eza" build can be recognised only by its last
        /// identifier byte, 0x35.
        /// </summary>
        [ProductIdentifier(0x4C, 0x00, 0x35)]
        [StringName("LAN485-MINI-Eza")]
        [UpgradeName("LAN485-mini")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLan485MiniEza = 0x8A,

        /// <summary>
        /// Last byte 0x04 under middle byte 0x00. The MiniLan members with middle byte 0x00 use
        /// last bytes 0x00, 0x02 to 0x06, and 0x35.
        /// </summary>
        [ProductIdentifier(0x4C, 0x00, 0x04)]
        [StringName("miniLAN-4B2")]
        [UpgradeName("miniLAN-4B2")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLan4B2Mini = 0x8B,

        /// <summary>
        /// Last byte 0x03 under middle byte 0x00.
        /// </summary>
        [ProductIdentifier(0x4C, 0x00, 0x03)]
        [StringName("miniLAN-42")]
        [UpgradeName("miniLAN-42")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLan42Mini = 0x8C,

        /// <summary>
        /// The miniLAN-IF base holds middle byte 0x00 in the IF group, so the pair 0x00, 0x02 is
        /// taken.
        /// </summary>
        [ProductIdentifier(0x4C, 0x00, 0x02)]
        [StringName("miniLAN-IF")]
        [UpgradeName("miniLAN-IF")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIFMini = 0x8D,

        /// <summary>
        /// The miniLAN-IF members all share the first byte 0x4C and the last byte 0x02. Only the
        /// middle byte tells one model from another, so a new model needs a middle byte not used by
        /// any member in this group.
        /// </summary>
        [ProductIdentifier(0x4C, 0x01, 0x02)]
        [StringName("miniLAN-IF-01")]
        [UpgradeName("miniLAN-IF-01")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF01Mini = 0x8E,

        /// <summary>
        /// The "G" variants sit one middle byte above their plain model: IF-01 is 0x01 and IF-01G
        /// 0x02, while IF-02 is 0x03 and IF-02G 0x04.
        /// </summary>
        [ProductIdentifier(0x4C, 0x02, 0x02)]
        [StringName("miniLAN-IF-01G")]
        [UpgradeName("miniLAN-IF-01G")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF01GMini = 0x8F,

        /// <summary>
        /// IF-02, middle byte 0x03.
        /// </summary>
        [ProductIdentifier(0x4C, 0x03, 0x02)]
        [StringName("miniLAN-IF-02")]
        [UpgradeName("miniLAN-IF-02")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF02Mini = 0x90,

        /// <summary>
        /// IF-02G, middle byte 0x04.
        /// </summary>
        [ProductIdentifier(0x4C, 0x04, 0x02)]
        [StringName("miniLAN-IF-02G")]
        [UpgradeName("miniLAN-IF-02G")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF02GMini = 0x91,

        /// <summary>
        /// IF-05, middle byte 0x07. The middle byte does not equal the model number in the name.
        /// </summary>
        [ProductIdentifier(0x4C, 0x07, 0x02)]
        [StringName("miniLAN-IF-05")]
        [UpgradeName("miniLAN-IF-05")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF05Mini = 0x92,

        /// <summary>
        /// IF-12, middle byte 0x0E.
        /// </summary>
        [ProductIdentifier(0x4C, 0x0E, 0x02)]
        [StringName("miniLAN-IF-12")]
        [UpgradeName("miniLAN-IF-12")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF12Mini = 0x93,

        /// <summary>
        /// IF-15, middle byte 0x12. IF-15G follows at 0x13.
        /// </summary>
        [ProductIdentifier(0x4C, 0x12, 0x02)]
        [StringName("miniLAN-IF-15")]
        [UpgradeName("miniLAN-IF-15")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF15Mini = 0x94,

        /// <summary>
        /// IF-15G, middle byte 0x13.
        /// </summary>
        [ProductIdentifier(0x4C, 0x13, 0x02)]
        [StringName("miniLAN-IF-15G")]
        [UpgradeName("miniLAN-IF-15G")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF15GMini = 0x95,

        /// <summary>
        /// IF-21, middle byte 0x19.
        /// </summary>
        [ProductIdentifier(0x4C, 0x19, 0x02)]
        [StringName("miniLAN-IF-21")]
        [UpgradeName("miniLAN-IF-21")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF21Mini = 0x96,

        /// <summary>
        /// IF-22G, middle byte 0x1A. No plain IF-22 member is listed.
        /// </summary>
        [ProductIdentifier(0x4C, 0x1A, 0x02)]
        [StringName("miniLAN-IF-22G")]
        [UpgradeName("miniLAN-IF-22G")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF22GMini = 0x97,

        /// <summary>
        /// IF-23, middle byte 0x1B, the highest middle byte used in the IF group.
        /// </summary>
        [ProductIdentifier(0x4C, 0x1B, 0x02)]
        [StringName("miniLAN-IF-23")]
        [UpgradeName("miniLAN-IF-23")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.MiniLan)]
        DeviceLanIF23Mini = 0x98,

        /// <summary>
        /// RING-IO has a display name but an all-zero identifier, UpgradeName "-", and an Unknown
        /// port category and project. Its StringName is therefore the only attribute that differs
        /// from Unknown.
        /// </summary>
        [ProductIdentifier(0x00, 0x00, 0x00)]
        [StringName("RING-IO")]
        [UpgradeName("-")]
        [PortCategory(E_PortCategory.Unknown)]
        [BasedProject(E_Projects.Unknown)]
        DeviceRingIo = 0x99,

        /// <summary>
        /// Every attribute except the PortOne port category matches Unknown. StringName "-" is
        /// shared with Unknown, DeviceBackbone22, Device200M14 and Device200M23, so it cannot serve
        /// as a reverse key.
        /// </summary>
        [ProductIdentifier(0x00, 0x00, 0x00)]
        [StringName("-")]
        [UpgradeName("-")]
        [PortCategory(E_PortCategory.PortOne)]
        [BasedProject(E_Projects.Unknown)]
        DeviceVoIPA = 0x9A,

        /// <summary>
        /// The Backbone22 member has UpgradeName "-" and an all-zero identifier. The BB-* members
        /// below use the string "DeviceBackbone22", which is the text of this member's name and not
        /// its UpgradeName, as their UpgradeName.
        /// </summary>
        [ProductIdentifier(0x00, 0x00, 0x00)]
        [StringName("-")]
        [UpgradeName("-")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBackbone22 = 0x9B,

        /// <summary>
        /// First byte 0x43 and the project Switch2G6S116 are shared only with Device2G6S116F. The
        /// two differ in the last byte, 0x02 against 0xF2.
        /// </summary>
        [ProductIdentifier(0x43, 0x55, 0x02)]
        [StringName("2G-6S.1.16.E")]
        [UpgradeName("2G-6S.1.16.E")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.Switch2G6S116)]
        Device2G6S116E = 0x9C,

        /// <summary>
        /// The F build. Its display name adds "-UNIT/1U" and its upgrade name does not, and it is
        /// the only one of the pair to carry a BusDevAddr.
        /// </summary>
        [ProductIdentifier(0x43, 0x55, 0xF2)]
        [StringName("2G-6S.1.16.F-UNIT/1U")]
        [UpgradeName("2G-6S.1.16.F")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.Switch2G6S116)]
        [BusDevAddr("0x53")]
        Device2G6S116F = 0x9D,

        /// <summary>
        /// The 200M-14 and 200M-23 members carry placeholder names "-" and an all-zero identifier,
        /// yet keep the Switch category and the SwitchE_F project. Anything that filters by project
        /// will include them even though they cannot be matched by identifier.
        /// </summary>
        [ProductIdentifier(0x00, 0x00, 0x00)]
        [StringName("-")]
        [UpgradeName("-")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M14 = 0x9E,

        /// <summary>
        /// Identical in every attribute to Device200M14. Only the member name and its value 0x9F
        /// tell them apart.
        /// </summary>
        [ProductIdentifier(0x00, 0x00, 0x00)]
        [StringName("-")]
        [UpgradeName("-")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchE_F)]
        Device200M23 = 0x9F,

        /// <summary>
        /// All BB-* members share first byte 0x42 and UpgradeName "DeviceBackbone22". The middle
        /// byte is a pair of nibbles for the first two modules after "2G"/"2M"/"5M"/"G4", and the
        /// last byte holds the third module in its high nibble with 0x1 below it. With 1 = 2G, 2 =
        /// 2M, 3 = G4, 4 = 5M and 0 for none, BB-2G-2M-G4-22 gives 0x12 and 0x31.
        /// </summary>
        [ProductIdentifier(0x42, 0x10, 0x01)]
        [StringName("BB-2G-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_22 = 0xA0,

        /// <summary>
        /// BB-2G-2G-22: modules 2G and 2G give middle byte 0x11, and no third module gives last
        /// byte 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x11, 0x01)]
        [StringName("BB-2G-2G-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2G_22 = 0xA1,

        /// <summary>
        /// A third 2G module puts 1 in the high nibble of the last byte, giving 0x11.
        /// </summary>
        [ProductIdentifier(0x42, 0x11, 0x11)]
        [StringName("BB-2G-2G-2G-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2G_2G_22 = 0xA2,

        /// <summary>
        /// A third module 2M gives last byte 0x21 under middle byte 0x11.
        /// </summary>
        [ProductIdentifier(0x42, 0x11, 0x21)]
        [StringName("BB-2G-2G-2M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2G_2M_22 = 0xA3,

        /// <summary>
        /// A third module 5M gives 0x41. This member comes before the G4 one (0x31) because the
        /// names follow the module order 2G, 2M, 5M, G4, not the nibble order.
        /// </summary>
        [ProductIdentifier(0x42, 0x11, 0x41)]
        [StringName("BB-2G-2G-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2G_5M_22 = 0xA4,

        /// <summary>
        /// A third module G4 gives last byte 0x31 under middle byte 0x11.
        /// </summary>
        [ProductIdentifier(0x42, 0x11, 0x31)]
        [StringName("BB-2G-2G-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2G_G4_22 = 0xA5,

        /// <summary>
        /// BB-2G-2M-22 traces to middle byte 0x12 and last byte 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x12, 0x01)]
        [StringName("BB-2G-2M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2M_22 = 0xA6,

        /// <summary>
        /// Triple 0x42, 0x12, 0x21: the second and third modules are both 2M.
        /// </summary>
        [ProductIdentifier(0x42, 0x12, 0x21)]
        [StringName("BB-2G-2M-2M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2M_2M_22 = 0xA7,

        /// <summary>
        /// BB-2G-2M-5M-22 traces to 0x12 and 0x41.
        /// </summary>
        [ProductIdentifier(0x42, 0x12, 0x41)]
        [StringName("BB-2G-2M-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2M_5M_22 = 0xA8,

        [ProductIdentifier(0x42, 0x12, 0x31)]
        [StringName("BB-2G-2M-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_2M_G4_22 = 0xA9,

        /// <summary>
        /// 2G then 5M gives middle byte 0x14, and no third module gives 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x14, 0x01)]
        [StringName("BB-2G-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_5M_22 = 0xAA,

        /// <summary>
        /// BB-2G-5M-5M-22 traces to 0x14 and 0x41.
        /// </summary>
        [ProductIdentifier(0x42, 0x14, 0x41)]
        [StringName("BB-2G-5M-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_5M_5M_22 = 0xAB,

        /// <summary>
        /// BB-2G-5M-G4-22 traces to 0x14 and 0x31. The name lists 5M before G4, so the middle-byte
        /// nibble 4 comes before the last-byte nibble 3.
        /// </summary>
        [ProductIdentifier(0x42, 0x14, 0x31)]
        [StringName("BB-2G-5M-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_5M_G4_22 = 0xAC,

        /// <summary>
        /// 2G then G4 gives middle byte 0x13.
        /// </summary>
        [ProductIdentifier(0x42, 0x13, 0x01)]
        [StringName("BB-2G-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_G4_22 = 0xAD,

        /// <summary>
        /// BB-2G-G4-G4-22 traces to 0x13 and 0x31.
        /// </summary>
        [ProductIdentifier(0x42, 0x13, 0x31)]
        [StringName("BB-2G-G4-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2G_G4_G4_22 = 0xAE,

        /// <summary>
        /// When the first module is 2M, the high nibble of the middle byte is 2, so BB-2M-22 is
        /// 0x20 and BB-2M-5M-22 is 0x24. These triples do not collide with the 2G-led ones, which
        /// all start 0x1_.
        /// </summary>
        [ProductIdentifier(0x42, 0x20, 0x01)]
        [StringName("BB-2M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_22 = 0xAF,

        /// <summary>
        /// BB-2M-2M-22 traces to 0x22 and 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x22, 0x01)]
        [StringName("BB-2M-2M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_2M_22 = 0xB0,

        /// <summary>
        /// BB-2M-2M-2M-22 traces to 0x22 and 0x21.
        /// </summary>
        [ProductIdentifier(0x42, 0x22, 0x21)]
        [StringName("BB-2M-2M-2M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_2M_2M_22 = 0xB1,

        /// <summary>
        /// BB-2M-2M-5M-22 traces to 0x22 and 0x41.
        /// </summary>
        [ProductIdentifier(0x42, 0x22, 0x41)]
        [StringName("BB-2M-2M-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_2M_5M_22 = 0xB2,

        /// <summary>
        /// BB-2M-2M-G4-22 traces to 0x22 and 0x31.
        /// </summary>
        [ProductIdentifier(0x42, 0x22, 0x31)]
        [StringName("BB-2M-2M-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_2M_G4_22 = 0xB3,

        [ProductIdentifier(0x42, 0x24, 0x01)]
        [StringName("BB-2M-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_5M_22 = 0xB4,

        /// <summary>
        /// BB-2M-5M-5M-22 traces to 0x24 and 0x41.
        /// </summary>
        [ProductIdentifier(0x42, 0x24, 0x41)]
        [StringName("BB-2M-5M-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_5M_5M_22 = 0xB5,

        /// <summary>
        /// BB-2M-5M-G4-22 traces to 0x24 and 0x31.
        /// </summary>
        [ProductIdentifier(0x42, 0x24, 0x31)]
        [StringName("BB-2M-5M-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_5M_G4_22 = 0xB6,

        /// <summary>
        /// BB-2M-G4-22 traces to 0x23 and 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x23, 0x01)]
        [StringName("BB-2M-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_G4_22 = 0xB7,

        /// <summary>
        /// BB-2M-G4-G4-22 traces to 0x23 and 0x31.
        /// </summary>
        [ProductIdentifier(0x42, 0x23, 0x31)]
        [StringName("BB-2M-G4-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_2M_G4_G4_22 = 0xB8,

        /// <summary>
        /// A leading 5M puts 4 in the high nibble of the middle byte, giving 0x40 with last byte
        /// 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x40, 0x01)]
        [StringName("BB-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_5M_22 = 0xB9,

        /// <summary>
        /// BB-5M-5M-22 traces to 0x44 and 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x44, 0x01)]
        [StringName("BB-5M-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_5M_5M_22 = 0xBA,

        /// <summary>
        /// BB-5M-5M-5M-22 traces to 0x44 and 0x41.
        /// </summary>
        [ProductIdentifier(0x42, 0x44, 0x41)]
        [StringName("BB-5M-5M-5M-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_5M_5M_5M_22 = 0xBB,

        /// <summary>
        /// BB-5M-5M-G4-22 traces to 0x44 and 0x31.
        /// </summary>
        [ProductIdentifier(0x42, 0x44, 0x31)]
        [StringName("BB-5M-5M-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_5M_5M_G4_22 = 0xBC,

        /// <summary>
        /// BB-5M-G4-22 traces to 0x43 and 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x43, 0x01)]
        [StringName("BB-5M-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_5M_G4_22 = 0xBD,

        /// <summary>
        /// BB-5M-G4-G4-22 traces to 0x43 and 0x31.
        /// </summary>
        [ProductIdentifier(0x42, 0x43, 0x31)]
        [StringName("BB-5M-G4-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_5M_G4_G4_22 = 0xBE,

        /// <summary>
        /// A leading G4 puts 3 in the high nibble of the middle byte, giving 0x30 with last byte
        /// 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x30, 0x01)]
        [StringName("BB-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_G4_22 = 0xBF,

        /// <summary>
        /// BB-G4-G4-22 traces to 0x33 and 0x01.
        /// </summary>
        [ProductIdentifier(0x42, 0x33, 0x01)]
        [StringName("BB-G4-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_G4_G4_22 = 0xC0,

        /// <summary>
        /// With this member, every combination of one to three modules taken in the order 2G, 2M,
        /// 5M, G4 has exactly one member: 4 singles, 10 pairs and 20 triples. A triple whose
        /// nibbles break that order, such as 0x21, 0x01 for 2M then 2G, matches no member.
        /// </summary>
        [ProductIdentifier(0x42, 0x33, 0x31)]
        [StringName("BB-G4-G4-G4-22")]
        [UpgradeName("DeviceBackbone22")]
        [PortCategory(E_PortCategory.Switch)]
        [BasedProject(E_Projects.SwitchBB)]
        DeviceBb_G4_G4_G4_22 = 0xC1,

        // The members below are named by callers only and carry no attributes, so the helpers
        // give their defaults: the field name as string and upgrade name, three zero identifier
        // bytes (GetBytesFromValue), and Unknown as port category and project.

        // Named by IXNEREN.Simuland4.Devices DeviceIxneren, built as DeviceBackbone22.
        DeviceWrt17_02 = 0xC2,
        /// <summary>
        /// Each option combination of the Wrt devices is its own member. A new combination
        /// therefore needs a new member at the next free value, 0x2C0 at present.
        /// </summary>
        DeviceWrt17_02_MBus = 0xC3,
        DeviceWrt17_02_RS485 = 0xC4,
        DeviceWrt17_02_RS485_IO14 = 0xC5,
        DeviceWrt17_02_RS485_MBus = 0xC6,
        /// <summary>
        /// DeviceWrt32x_02 starts the 32x series, and the values keep rising by one in name order
        /// from 0xC7.
        /// </summary>
        DeviceWrt32x_02 = 0xC7,
        DeviceWrt32x_02_135x = 0xC8,
        DeviceWrt32x_02_135x_MBus = 0xC9,
        DeviceWrt32x_02_135x_RS485 = 0xCA,
        DeviceWrt32x_02_135x_RS485_MBus = 0xCB,
        DeviceWrt32x_02_MBus = 0xCC,
        DeviceWrt32x_02_RS485 = 0xCD,
        DeviceWrt32x_02_RS485_IO14 = 0xCE,
        DeviceWrt32x_02_RS485_IO14_MBus = 0xCF,
        DeviceWrt32x_02_RS485_IO14_MBus_RS485 = 0xD0,
        DeviceWrt32x_02_RS485_MBus = 0xD1,
        /// <summary>
        /// The _32_ members repeat the option names of the _02_ ones but are separate members, not
        /// offsets from them. DeviceWrt32x_02_135x is 0xC8 and DeviceWrt32x_32_135x is 0xD2.
        /// </summary>
        DeviceWrt32x_32_135x = 0xD2,
        DeviceWrt32x_32_135x_MBus = 0xD3,
        DeviceWrt32x_32_135x_RS485 = 0xD4,
        DeviceWrt32x_32_135x_RS485_MBus = 0xD5,
        DeviceWrt32x_32_MBus = 0xD6,
        DeviceWrt32x_32_RS485 = 0xD7,
        DeviceWrt32x_32_RS485_IO14 = 0xD8,
        DeviceWrt32x_32_RS485_MBus = 0xD9,

        // Named by IXNEREN.Simuland4.Devices DeviceConfigHelper.GetLastVersion and FactoryDeviceIxneren families.
        BX200 = 0xDA,
        /// <summary>
        /// Names in this block start in both upper and lower case, such as E11 and e0401.
        /// Enum.Parse without ignoreCase matches only the exact spelling.
        /// </summary>
        CBR = 0xDB,
        Cradlepoint = 0xDC,
        E011_EIP = 0xDD,
        E11 = 0xDE,
        E123G = 0xDF,
        E21 = 0xE0,
        E33 = 0xE1,
        E36 = 0xE2,
        E456G = 0xE3,
        E9 = 0xE4,
        Ethernet_Converter = 0xE5,
        /// <summary>
        /// Ethernet_Converter, Ethernet_Converteri, Ethernet_Converterix and Ethernet_Converterm
        /// differ only in trailing letters, so a StartsWith match on "Ethernet_Converter" hits all
        /// four.
        /// </summary>
        Ethernet_Converteri = 0xE6,
        Ethernet_Converterix = 0xE7,
        Ethernet_Converterm = 0xE8,
        FSI_Station = 0xE9,
        Fc = 0xEA,
        Fc10_256 = 0xEB,
        Fc10_IP_256 = 0xEC,
        Fc20_IP_256 = 0xED,
        Fc21_IP_256 = 0xEE,
        MDI1 = 0xEF,
        MDI2 = 0xF0,
        NotSW = 0xF1,
        OBRETO = 0xF2,
        OBRETO_4_20mA = 0xF3,
        OBRETO_Current = 0xF4,
        OBRETO_FMA = 0xF5,
        OBRETO_Humidity = 0xF6,
        OBRETO_Input = 0xF7,
        OBRETO_Inputx2 = 0xF8,
        OBRETO_Light = 0xF9,
        OBRETO_Light_PIC = 0xFA,
        OBRETO_OneWire = 0xFB,
        OBRETO_Output = 0xFC,
        OBRETO_Outputx2 = 0xFD,
        OBRETO_PNP = 0xFE,
        /// <summary>
        /// OBRETO_Plain holds 0xFF, the highest value that fits in a byte.
        /// </summary>
        OBRETO_Plain = 0xFF,
        /// <summary>
        /// From OBRETO_Plainx2 on the values exceed a byte. An unchecked cast to byte wraps, so
        /// 0x100 becomes 0x00, which is Unknown.
        /// </summary>
        OBRETO_Plainx2 = 0x100,
        OBRETO_Temp = 0x101,
        OBRETO_TempAlarm = 0x102,
        PoE200 = 0x103,
        U123G = 0x104,
        U456G = 0x105,
        e0000_mast = 0x106,
        e0000_mast_hub = 0x107,
        e0000_mast_sfp = 0x108,
        e0401 = 0x109,
        e0401_cl = 0x10A,
        e0401_ptp = 0x10B,
        e0803 = 0x10C,
        e0803_ptp = 0x10D,
        e0805 = 0x10E,
        e0805_ptp = 0x10F,
        e0808 = 0x110,
        e0808_ptp = 0x111,
        e0880 = 0x112,
        e0880_pp = 0x113,
        e0880_pp_opt = 0x114,
        e0908 = 0x115,
        e0908_ptp = 0x116,
        e4800 = 0x117,
        e4807_PTP = 0x118,
        e5150 = 0x119,
        e5157_PTP = 0x11A,
        e8005 = 0x11B,
        e8007_PTP = 0x11C,
        e8008 = 0x11D,
        e8009_MOD = 0x11E,
        e8009_PTP = 0x11F,
        e8040 = 0x120,
        e9008 = 0x121,
        ek07p = 0x122,
        ek08p = 0x123,
        ek400_mast = 0x124,
        ek40p = 0x125,
        ek500_mast = 0x126,
        ek50p = 0x127,
        ek52p = 0x128,
        ek53p = 0x129,
        ek54p = 0x12A,
        ek58p = 0x12B,
        ek60p = 0x12C,
        ek62p = 0x12D,
        ek63p = 0x12E,
        ek67p = 0x12F,
        ek68p = 0x130,
        ek800 = 0x131,
        ekn15 = 0x132,
        ekn24 = 0x133,
        ekn31 = 0x134,
        ekn36p = 0x135,
        ekn37p = 0x136,
        ekn38p = 0x137,
        ekn42p = 0x138,
        ekn43p = 0x139,
        ekn44p = 0x13A,
        ekn45p = 0x13B,
        ekn46p = 0x13C,
        ekn52p = 0x13D,
        ekn53p = 0x13E,
        ekn54p = 0x13F,
        ekn55p = 0x140,
        ekn56p = 0x141,
        ekn62p = 0x142,
        ekn63p = 0x143,
        ekn64p = 0x144,
        ekn65p = 0x145,
        ekv09_hotspot = 0x146,
        ekv09_hotspot_3p = 0x147,
        ekv09_hotspot_4p = 0x148,
        ekv09_mast = 0x149,
        ekv09_u = 0x14A,
        ekv10 = 0x14B,
        ekv10_ptp = 0x14C,
        ekv10_u = 0x14D,
        ekv11 = 0x14E,
        ekv17_ptp = 0x14F,
        ekv17p = 0x150,
        ekv20_ptp = 0x151,
        ekv20_u = 0x152,
        ekv20p = 0x153,
        ekv21_ptp = 0x154,
        ekv21_u = 0x155,
        ekv21p = 0x156,
        ekv25p = 0x157,
        ekv26p = 0x158,
        ekv27p = 0x159,
        ekv28p = 0x15A,
        ekv49_ptp = 0x15B,
        ekv50_ptp = 0x15C,
        ekvk09_mast = 0x15D,
        /// <summary>
        /// The AP_ names mostly come in pairs, with and without a trailing "2". Each pair is two
        /// separate members with adjacent values, such as AP_HUB at 0x170 and AP_HUB2 at 0x171.
        /// </summary>
        AP_BHUB1 = 0x15E,
        AP_BHUB2 = 0x15F,
        AP_BHUB3 = 0x160,
        AP_BHUB4 = 0x161,
        AP_BNOT = 0x162,
        AP_BNOT2 = 0x163,
        AP_BRAIN = 0x164,
        AP_BRAIN2 = 0x165,
        AP_BSEN1 = 0x166,
        AP_BSEN2 = 0x167,
        AP_BSEN3 = 0x168,
        AP_CONFIG = 0x169,
        AP_ENVIR = 0x16A,
        AP_ENVIR2 = 0x16B,
        AP_EnvP = 0x16C,
        AP_EnvP2 = 0x16D,
        AP_HSREN = 0x16E,
        AP_HSREN2 = 0x16F,
        AP_HUB = 0x170,
        AP_HUB2 = 0x171,
        AP_INVLOG = 0x172,
        AP_INVLOG2 = 0x173,
        AP_MBUS = 0x174,
        AP_MBUS2 = 0x175,
        AP_OBRETO = 0x176,
        AP_OBRETO2 = 0x177,
        AP_OPC = 0x178,
        AP_OPC2 = 0x179,
        AP_PLCLOG = 0x17A,
        AP_PLCLOG2 = 0x17B,
        AP_SmartMIB = 0x17C,
        AP_SmartMIB2 = 0x17D,
        AP_TANK = 0x17E,
        AP_TANK2 = 0x17F,
        /// <summary>
        /// ekv11_ptp holds 0x180, far from ekv11 at 0x14E, so related names do not always have
        /// neighbouring values.
        /// </summary>
        ekv11_ptp = 0x180,

        // Named by IXNEREN.Simuland4.Devices MigrationPolicy.
        Ex10384F24G2 = 0x181,
        Ex10384F24GR = 0x182,
        Ex10384F24SG = 0x183,
        Ex10384F24SGC = 0x184,
        Ex10384F24SGCV = 0x185,
        Ex10384F24SGV = 0x186,
        Ex10384F48G2 = 0x187,
        Ex10384F48GR = 0x188,
        Ex10384F48SGC = 0x189,
        Ex10384F48SGV = 0x18A,
        Ex4384F24SG = 0x18B,
        Ex4384F24SGC = 0x18C,
        Ex4384F46G2 = 0x18D,
        Ex4384F46GR = 0x18E,
        /// <summary>
        /// KSP3309, NSP3309 and PSP3309 differ only in the first letter, so matching on the numeric
        /// part alone returns three members.
        /// </summary>
        KSP3309 = 0x18F,
        KSP4198 = 0x190,
        KSP4199 = 0x191,
        Kx2384V24 = 0x192,
        Kx2384V24Plus = 0x193,
        Kx2384V24Poe = 0x194,
        Kx3384V24 = 0x195,
        Kx3384V24Poe = 0x196,
        Kx4383V24 = 0x197,
        Kx4383V24Plus = 0x198,
        Kx4383V48 = 0x199,
        Kx4383V48Plus = 0x19A,
        NSP3309 = 0x19B,
        NSP4198 = 0x19C,
        PSP3309 = 0x19D,
        PSP3384V24Poe = 0x19E,
        PSP3384V48Poe = 0x19F,
        Px2383V24Poe = 0x1A0,
        Px2383V24p = 0x1A1,
        Px2384V24 = 0x1A2,
        Px2384V24Poe = 0x1A3,
        Px2384V48 = 0x1A4,
        Px2384V48Poe = 0x1A5,
        Px3384V24 = 0x1A6,
        Px3384V24Poe = 0x1A7,
        Px4383V24 = 0x1A8,
        Px4383V24Poe = 0x1A9,
        Px4383V48 = 0x1AA,
        Px4383V48Poe = 0x1AB,
        Sx2384V24Poe = 0x1AC,

        // Named by IXNEREN.Simuland4.Devices DevicesIxneren_Part5 (product write).
        Akata = 0x1AD,
        /// <summary>
        /// The BB suffix is written both with an underscore (Akata_BB, Bera_BB, Berryl_BB) and
        /// without one (AmberBB), so a text search for "_BB" misses AmberBB.
        /// </summary>
        Akata_BB = 0x1AE,
        Akata_Controler = 0x1AF,
        Akata_Controler_Atex = 0x1B0,
        Aladin = 0x1B1,
        Aladin_Controler = 0x1B2,
        Alegro = 0x1B3,
        AlegroB = 0x1B4,
        Amazonite = 0x1B5,
        Amber = 0x1B6,
        AmberBB = 0x1B7,
        Amethyst = 0x1B8,
        Ametrine = 0x1B9,
        Apatit = 0x1BA,
        Bera = 0x1BB,
        Bera_BB = 0x1BC,
        Berryl = 0x1BD,
        Berryl_BB = 0x1BE,
        Berryl_Controler = 0x1BF,
        Hematite_Premium = 0x1C0,
        IngressAlegro = 0x1C1,
        IngressAlegroCSC = 0x1C2,
        IngressAlegroRackMount = 0x1C3,
        LCD = 0x1C4,
        /// <summary>
        /// LCD_BerylBB and the Tablet *_BerylBB members spell "Beryl" with one r, while Berryl,
        /// Berryl_BB and Berryl_Controler use two. A search on either spelling misses the other.
        /// </summary>
        LCD_BerylBB = 0x1C5,
        Tablet10 = 0x1C6,
        Tablet10_BerylBB = 0x1C7,
        Tablet15 = 0x1C8,
        Tablet15_BerylBB = 0x1C9,

        // Named by IXNEREN.Projects Cfg_DeviceTreeItem (device catalogue tree).
        NIXOS_12x12_COPPER_A_GEN2 = 0x1CA,
        NIXOS_12x12_COPPER_GEN3 = 0x1CB,
        NIXOS_12x12_FIBER_A_GEN2 = 0x1CC,
        NIXOS_12x12_FIBER_GEN3 = 0x1CD,
        NIXOS_12x12_MIXED_A_GEN2 = 0x1CE,
        NIXOS_12x12_MIXED_GEN3 = 0x1CF,
        NIXOS_14x13_COPPER_GEN3 = 0x1D0,
        NIXOS_14x13_FIBER_GEN3 = 0x1D1,
        NIXOS_14x13_MIXED_GEN3 = 0x1D2,
        /// <summary>
        /// The NIXOS values follow the names sorted as text, not the port counts, so NIXOS_14x13
        /// comes before NIXOS_14x4 and the 2x1 members follow the 24x8 ones.
        /// </summary>
        NIXOS_14x4_COPPER_GEN3 = 0x1D3,
        NIXOS_14x4_FIBER_GEN3 = 0x1D4,
        NIXOS_14x4_MIXED_GEN3 = 0x1D5,
        NIXOS_15x13_COPPER_A_GEN2 = 0x1D6,
        NIXOS_15x13_COPPER_GEN3 = 0x1D7,
        NIXOS_15x13_FIBER_A_GEN2 = 0x1D8,
        NIXOS_15x13_FIBER_GEN3 = 0x1D9,
        NIXOS_16x12_COPPER_A_GEN2 = 0x1DA,
        NIXOS_16x12_COPPER_GEN3 = 0x1DB,
        NIXOS_16x12_FIBER_A_GEN2 = 0x1DC,
        NIXOS_16x12_FIBER_GEN3 = 0x1DD,
        NIXOS_16x12_MIXED_GEN3 = 0x1DE,
        NIXOS_16x13_COPPER_A_GEN2 = 0x1DF,
        NIXOS_16x13_COPPER_GEN1 = 0x1E0,
        NIXOS_16x13_COPPER_GEN4 = 0x1E1,
        NIXOS_16x13_FIBER_A_GEN2 = 0x1E2,
        NIXOS_16x13_FIBER_GEN4 = 0x1E3,
        NIXOS_20x12_COPPER_GEN2 = 0x1E4,
        NIXOS_20x12_FIBER_GEN2 = 0x1E5,
        NIXOS_20x12_MIXED_GEN2 = 0x1E6,
        NIXOS_24x7_COPPER_GEN2 = 0x1E7,
        NIXOS_24x8_COPPER_A_GEN2 = 0x1E8,
        NIXOS_24x8_COPPER_B_GEN2 = 0x1E9,
        NIXOS_24x8_FIBER_A_GEN2 = 0x1EA,
        NIXOS_24x8_FIBER_B_GEN2 = 0x1EB,
        NIXOS_24x8_MIXED_A_GEN2 = 0x1EC,
        NIXOS_24x8_MIXED_B_GEN2 = 0x1ED,
        NIXOS_2x1_COPPER_GEN3 = 0x1EE,
        NIXOS_2x1_COPPER_GEN4 = 0x1EF,
        NIXOS_2x1_FIBER_GEN3 = 0x1F0,
        NIXOS_2x1_FIBER_GEN4 = 0x1F1,
        NIXOS_2x1_MIXED_1C_1F_GEN4 = 0x1F2,
        NIXOS_2x1_MIXED_GEN3 = 0x1F3,
        NIXOS_2x1_POE_GEN3 = 0x1F4,
        NIXOS_2x2_A_GEN3 = 0x1F5,
        NIXOS_32x12_COPPER_GEN2 = 0x1F6,
        NIXOS_32x12_FIBER_GEN2 = 0x1F7,
        NIXOS_32x12_MIXED_GEN2 = 0x1F8,
        NIXOS_4x1_COPPER_GEN3 = 0x1F9,
        NIXOS_4x1_FIBER_GEN3 = 0x1FA,
        NIXOS_4x1_MIXED_GEN3 = 0x1FB,
        NIXOS_4x3_COPPER_A_GEN2 = 0x1FC,
        NIXOS_4x3_COPPER_GEN1 = 0x1FD,
        NIXOS_4x3_COPPER_GEN3 = 0x1FE,
        NIXOS_4x3_COPPER_GEN4 = 0x1FF,
        NIXOS_4x3_FIBER_A_GEN2 = 0x200,
        NIXOS_4x3_FIBER_GEN3 = 0x201,
        NIXOS_4x3_FIBER_GEN4 = 0x202,
        NIXOS_4x3_MIXED_1C_1F_1S_GEN3 = 0x203,
        NIXOS_4x3_MIXED_1C_2F_GEN3 = 0x204,
        NIXOS_4x3_MIXED_1C_2F_GEN4 = 0x205,
        NIXOS_4x3_MIXED_2C_1F_GEN3 = 0x206,
        NIXOS_4x3_MIXED_2C_1F_GEN4 = 0x207,
        NIXOS_4x3_MIXED_A_GEN2 = 0x208,
        NIXOS_4x3_MIXED_GEN1 = 0x209,
        NIXOS_4x3_TPOE_COPPER_GEN3 = 0x20A,
        NIXOS_4x3_TPOE_FIBER_GEN3 = 0x20B,
        NIXOS_4x3_TPOE_MIXED_1C_2F_GEN3 = 0x20C,
        NIXOS_4x3_TPOE_MIXED_2C_1F_GEN3 = 0x20D,
        NIXOS_4x4_MIXED_GEN1 = 0x20E,
        NIXOS_6x3_COPPER_GEN3 = 0x20F,
        NIXOS_6x3_FIBER_GEN3 = 0x210,
        NIXOS_6x4_COPPER_GEN3 = 0x211,
        NIXOS_8x1_COPPER_GEN3 = 0x212,
        NIXOS_8x1_FIBER_GEN3 = 0x213,
        NIXOS_8x1_MIXED_GEN3 = 0x214,
        NIXOS_8x3_COPPER_A_GEN2 = 0x215,
        NIXOS_8x3_COPPER_GEN3 = 0x216,
        NIXOS_8x3_COPPER_GEN4 = 0x217,
        NIXOS_8x3_FIBER_A_GEN2 = 0x218,
        NIXOS_8x3_FIBER_GEN3 = 0x219,
        NIXOS_8x3_FIBER_GEN4 = 0x21A,
        NIXOS_8x3_MIXED_A_GEN2 = 0x21B,
        NIXOS_8x3_MIXED_GEN3 = 0x21C,
        NIXOS_8x5_COPPER_A_GEN2 = 0x21D,
        NIXOS_8x5_COPPER_GEN3 = 0x21E,
        NIXOS_8x5_FIBER_A_GEN2 = 0x21F,
        NIXOS_8x5_FIBER_GEN3 = 0x220,
        NIXOS_8x5_MIXED_A_GEN2 = 0x221,
        NIXOS_8x5_MIXED_GEN3 = 0x222,
        NIXOS_8x6_COPPER_GEN4 = 0x223,
        NIXOS_8x6_FIBER_GEN4 = 0x224,
        NIXOS_8x7_COPPER_GEN3 = 0x225,
        NIXOS_8x7_FIBER_GEN3 = 0x226,
        NIXOS_8x8_COPPER_A_GEN2 = 0x227,
        NIXOS_8x8_COPPER_GEN1 = 0x228,
        NIXOS_8x8_FIBER_A_GEN2 = 0x229,
        NIXOS_8x8_MIXED_A_GEN2 = 0x22A,
        NIXOS_DCP1900 = 0x22B,
        NIXOS_DCP1900A = 0x22C,
        NIXOS_DCP1900B = 0x22D,
        NIXOS_DCP1910 = 0x22E,
        /// <summary>
        /// The TERAE members take the values straight after the last NIXOS member and again follow
        /// text order within their block.
        /// </summary>
        TERAE_40x8_COPPER_B_GEN2 = 0x22F,
        TERAE_40x8_FIBER_B_GEN2 = 0x230,
        TERAE_DCP100 = 0x231,
        TERAE_DCP1300 = 0x232,
        TERAE_DCP1300_CU = 0x233,
        TERAE_DCP1350 = 0x234,
        TERAE_DCP1350_CU = 0x235,
        TERAE_DCP200 = 0x236,
        TERAE_DCP2100 = 0x237,
        TERAE_DCP3300 = 0x238,
        TERAE_DCP3300_CU = 0x239,
        TERAE_DCP3310 = 0x23A,
        TERAE_DCP3350 = 0x23B,
        TERAE_DCP3350_CU = 0x23C,
        TERAE_DCP3360 = 0x23D,
        TERAE_DCP3400 = 0x23E,
        TERAE_DCP400 = 0x23F,
        TERAE_DCP900 = 0x240,
        TERAE_DCP910_G1_A = 0x241,
        TERAE_DCP930 = 0x242,
        TERAE_DCP950 = 0x243,
        /// <summary>
        /// Text order puts TERAE_DCP950 before TERAE_DCP9500 and TERAE_DCP9500 before TERAE_DCP960,
        /// so values cannot be compared as model numbers.
        /// </summary>
        TERAE_DCP9500 = 0x244,
        TERAE_DCP960 = 0x245,

        // Named by IXNEREN.Projects Cfg_DeviceIxneren.RenameProperty.
        Edge_m_bi = 0x246,
        Edge_m_bi_2dio = 0x247,
        /// <summary>
        /// These ObretoGama members carry no attributes, unlike DeviceObretoGamaG1 to
        /// DeviceObretoGamaG7. Reading PortCategory on them does not give ObretoGama.
        /// </summary>
        ObretoGama10GT = 0x248,
        ObretoGama13FEx4GE = 0x249,
        ObretoGama17GE = 0x24A,
        ObretoGama4FE_2Z = 0x24B,
        ObretoGama5FE_LCE = 0x24C,
        ObretoGama5FE_LCS = 0x24D,
        ObretoGama6GE_LCE = 0x24E,
        ObretoGama6GE_LCS = 0x24F,
        ObretoGama8FEx4FE = 0x250,
        ObretoGama8T = 0x251,
        Obreto_se_bi = 0x252,
        Obreto_se_bi_eps = 0x253,
        Obreto_se_s = 0x254,
        Obreto_se_u = 0x255,
        SwIxneren12FE4TP = 0x256,
        SwIxneren16FE3GE = 0x257,
        SwIxneren16FE4GE = 0x258,
        SwIxneren16FE7Gc4GE = 0x259,
        SwIxneren16FE7Gc4GE1dio3som = 0x25A,
        SwIxneren16FE7Gc4GE5FE_EVO = 0x25B,
        SwIxneren16FE_2T = 0x25C,
        SwIxneren24FE_2T = 0x25D,
        SwIxneren28FE12GE = 0x25E,
        SwIxneren28FE12Gc4GE = 0x25F,
        SwIxneren4FE1GEc1GE = 0x260,
        SwIxneren8FE2GE = 0x261,
        SwIxneren8FE4GE = 0x262,
        SwIxneren8FE4TP = 0x263,
        SwIxnerenG = 0x264,
        UPM_60M = 0x265,

        // Named by IXNEREN.Projects Em_Common (event tree).
        AlfaSens = 0x266,
        EConB = 0x267,
        EConBe = 0x268,
        Eio68 = 0x269,
        /// <summary>
        /// Elfar differs in case from the ElFar in the display name of Device2G217EElFar and the
        /// ApplicationName of DeviceObretoDelta1ElFar, so an ordinal comparison treats them as
        /// different.
        /// </summary>
        Elfar = 0x26A,
        Elfar3 = 0x26B,
        Exio12 = 0x26C,
        ExpertX2 = 0x26D,
        /// <summary>
        /// Eza has the same spelling and case as the ApplicationName of DeviceObretoDelta1Eza, but
        /// this member carries none of that member's attributes.
        /// </summary>
        Eza = 0x26E,
        Eza64 = 0x26F,
        Ezsx = 0x270,
        Gsmha512 = 0x271,
        Gsmha64 = 0x272,
        Gsmic = 0x273,
        Gsmpc = 0x274,
        Gsmrmt = 0x275,
        IfcPlusBin = 0x276,
        IxnerenPLC = 0x277,
        Kit = 0x278,
        Mini = 0x279,
        MiniXt = 0x27A,
        Mio37 = 0x27B,
        Mio7 = 0x27C,
        Mio7Sd = 0x27D,
        Mio7SdXt = 0x27E,
        Mio7Xt = 0x27F,
        MpcIfcv2 = 0x280,
        MpcIfcv3 = 0x281,
        MpcIfcv3Redwall = 0x282,
        Msa70 = 0x283,
        Msc = 0x284,
        Nc = 0x285,
        Prox4 = 0x286,
        Psic = 0x287,
        Rcm62 = 0x288,
        Sa1000 = 0x289,
        Scio = 0x28A,
        Sms10 = 0x28B,
        Sms30 = 0x28C,
        Smta = 0x28D,
        Srio = 0x28E,
        Valert2 = 0x28F,
        Vms = 0x290,

        // Named by IXNEREN.Simuland4 Form_Main.
        F01_Std1 = 0x291,
        /// <summary>
        /// The number after F belongs only to the name. F01_Std1 has the value 0x291, and the names
        /// skip F66 and F68 while the values stay consecutive.
        /// </summary>
        F157_BSC1 = 0x292,
        F29_Retail = 0x293,
        F39_Disp6T1X = 0x294,
        F41_BSC1TP = 0x295,
        F43_SP1160 = 0x296,
        F44_REC8 = 0x297,
        F45_UHX2 = 0x298,
        F46_UTX2 = 0x299,
        F47_DXP4 = 0x29A,
        F48_SPX2TP = 0x29B,
        F49_SLX8TP = 0x29C,
        F50_SLP1TP = 0x29D,
        F51_SLP2 = 0x29E,
        F52_SLP4 = 0x29F,
        F53_SLI8 = 0x2A0,
        F54_SHO4 = 0x2A1,
        F55_KBEM = 0x2A2,
        F56_SPD1 = 0x2A3,
        F57_BSC1TPL = 0x2A4,
        F58_BSC1TPR = 0x2A5,
        F59_BSC2TP = 0x2A6,
        F60_SLBXTP = 0x2A7,
        F61_SLB2 = 0x2A8,
        F62_SLC2 = 0x2A9,
        F63_SLC4 = 0x2AA,
        F64_BSC2TPOSR = 0x2AB,
        /// <summary>
        /// F59_BSC2TP and F65_BSC2TP share the text after their prefix, so only the full name tells
        /// them apart.
        /// </summary>
        F65_BSC2TP = 0x2AC,
        F67_SHO4_Reduced = 0x2AD,
        F69_SP2X2 = 0x2AE,
        F70_SP2C4 = 0x2AF,
        F71_SP2I8 = 0x2B0,
        F72_SP2O4 = 0x2B1,
        F73_SSC1C = 0x2B2,
        F74_SSC1TP = 0x2B3,
        F76_SBXTP = 0x2B4,
        F77_SSXTP = 0x2B5,
        F78_SBC1TP = 0x2B6,
        F82_SB2TP = 0x2B7,
        F83_SSC2C = 0x2B8,
        F84_SSC2TP = 0x2B9,
        F91_SLSC4 = 0x2BA,
        F92_LOPIC = 0x2BB,

        // Named by IXNEREN.Simuland4 Form_Main (MIOS), TestDebugUsb and TestSim4.
        COM8 = 0x2BC,
        Killer = 0x2BD,
        MIOS = 0x2BE,
        /// <summary>
        /// This member holds the highest value, 0x2BF. Since the values run without gaps, any int
        /// from 0 to 0x2BF cast to ProductIxneren is defined, and 0x2C0 or above is not;
        /// Enum.ToString prints such a value as a number.
        /// </summary>
        MOXA_MEBM_F0920 = 0x2BF,
    }
}
