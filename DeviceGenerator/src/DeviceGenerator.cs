/*
 * Tags enum members with custom attributes and uses reflection to map between those members and
 * their tagged names, byte identifiers, integer type codes, port categories, projects and display
 * modes. Forward lookups take a string, byte array or integer, scan the fields of an enum type and
 * return the first field whose attribute matches; several name lookups also accept the field's own
 * name. Reverse lookups take a value, find its field by the member name that ToString gives, and
 * read the first attribute of the wanted kind. Each method handles a miss in its own way: some
 * throw ArgumentException, some return default(T), and some fall back to the member name, Unknown,
 * Hide or an empty result. No state is shared, and each call reflects over the type again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DeviceGenerator.DeviceGenerator.Enums;

namespace DeviceGenerator
{
    #region Attributes of ProductIxneren

    /// <summary>
    /// Holds the application name that GetValueFromUpgradeAndAppName matches and that
    /// GetApplicationNameFromValue and GetApplicationEnumFromValue read back; with no
    /// AttributeUsage it defaults to one instance per target.
    /// </summary>
    public class ApplicationNameAttribute : System.Attribute
    {
        public ApplicationNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// Upgrade name used by the upgrade-name lookups; a member without it is matched there by its
    /// own field name instead, except in GetValueFromUpgradeAndAppName, which skips untagged
    /// members.
    /// </summary>
    public class UpgradeNameAttribute : System.Attribute
    {
        public UpgradeNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// Display name that replaces the member name, in both directions, in the StringName lookups of
    /// both extension classes.
    /// </summary>
    public class StringNameAttribute : System.Attribute
    {
        public StringNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// AllowMultiple lets one member carry several identifiers, so GetValueFromProductIdentifier
    /// tests every one of them, while GetBytesFromValue returns only the first that reflection
    /// yields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class ProductIdentifierAttribute : Attribute
    {
        /// <summary>
        /// The params array is stored as given, so [ProductIdentifier(0x01, 0x02)] keeps a two-byte
        /// array; lengths are not checked here.
        /// </summary>
        public ProductIdentifierAttribute(params byte[] productId)
        {
            ProductId = productId;
        }

        public byte[] ProductId { get; set; }
    }

    /// <summary>
    /// Unknown is the zero value and is what GetPortCategory returns for a member without
    /// PortCategoryAttribute.
    /// </summary>
    public enum E_PortCategory { Unknown, Switch, PortOne, ObretoGama, ETHERNET, ROUTER_WAN, INTERNAL };

    public class PortCategoryAttribute : System.Attribute
    {
        public PortCategoryAttribute(E_PortCategory p)
        {
            PortCategory = p;
        }

        public E_PortCategory PortCategory { get; set; }
    }

    /// <summary>
    /// Unknown is the zero value, returned by both GetProjectFromProduct overloads for untagged
    /// members and, as default(T), by the StringName lookups when nothing matches.
    /// </summary>
    public enum E_Projects
    {
        Unknown, SwitchE_F, SwitchBB, Switch2G6S116, SwitchG, Obreto_delta, Obreto_gama, Zaltanor, MiniLan,
        AVplus, Alletra4dio8din, BitSat, Edge, IXNERENMaster, IXNEREN_4, Mios,
        PRJT_LAN4B2_MINI, TurrisEurekaLongLife
    }

    public class BasedProjectAttribute : System.Attribute
    {
        public BasedProjectAttribute(E_Projects projectName)
        {
            ProjectName = projectName;
        }

        public E_Projects ProjectName { get; set; }
    }

    public static class ProductIxnerenExtensions
    {
        /// <summary>
        /// Extension on the string being looked up, e.g. "x".GetValueFromStringName&lt;E&gt;(). A
        /// member tagged with StringNameAttribute is matched only by that tag, never by its field
        /// name; untagged members match by field name, ordinal and case-sensitive. A miss does not
        /// throw but returns default(T), the zero value, so for E_Projects an unknown name yields
        /// Unknown and can't be told apart from a real match on Unknown.
        /// </summary>
        public static T GetValueFromStringName<T>(this string stringName)
        {
            var type = typeof(T);
            // typeof(T) may be any type here, so non-enum types are rejected at run time before
            // any reflection.
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(StringNameAttribute)) is StringNameAttribute attribute)
                {
                    if (attribute.Name == stringName)
                    {
                        return (T)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == stringName)
                        return (T)field.GetValue(null);
                }
            }
            return default(T);
        }

        /// <summary>
        /// Matches field names only and ignores StringNameAttribute, so a tagged member is still
        /// found under its code name; unlike GetValueFromStringName, a miss throws.
        /// </summary>
        public static T GetValueFromEnum<T>(this string stringName)
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (field.Name == stringName)
                    return (T)field.GetValue(null);
            }
            throw new ArgumentException("Not found.", "product");
        }

        /// <summary>
        /// Same matching as GetValueFromStringName but against UpgradeNameAttribute, returning the
        /// first hit and throwing ArgumentException on a miss instead of returning default(T).
        /// </summary>
        public static T GetValueFromUpgradeName<T>(string upgradeName)
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(UpgradeNameAttribute)) is UpgradeNameAttribute attribute)
                {
                    if (attribute.Name == upgradeName)
                    {
                        return (T)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == upgradeName)
                        return (T)field.GetValue(null);
                }
            }

            throw new ArgumentException("GetValueFromUpgradeName() did not find ProductIxneren", "UpgradeName attribute");
        }
        /// <summary>
        /// Iterator form of GetValueFromUpgradeName that yields every matching member rather than
        /// the first. Because the body runs lazily, the enum check and its exception happen on the
        /// first MoveNext, not at the call; a miss yields an empty sequence.
        /// </summary>
        public static IEnumerable<T> GetValuesFromUpgradeName<T>(string upgradeName)
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(UpgradeNameAttribute)) is UpgradeNameAttribute attribute)
                {
                    if (attribute.Name == upgradeName)
                        yield return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == upgradeName)
                        yield return (T)field.GetValue(null);
                }
            }
            yield break;
        }

        /// <summary>
        /// Concatenates the matches for each name in array order; a name listed twice yields its
        /// members twice, since nothing is de-duplicated.
        /// </summary>
        public static IEnumerable<ProductIxneren> GetValuesFromUpgradeNames(string[] upgradeNames)
        {
            foreach (var name in upgradeNames)
            {
                foreach (var item in GetValuesFromUpgradeName<ProductIxneren>(name))
                    yield return item;
            }
        }
        /// <summary>
        /// Only members carrying both UpgradeNameAttribute and ApplicationNameAttribute are
        /// considered, with no fall-back to field names. The upgrade name must match exactly, while
        /// the application name is compared under en-US culture ignoring non-spacing marks, so an
        /// appName of "Geutebruck" matches a tag "Geutebrück"; letter case still matters.
        /// </summary>
        public static T GetValueFromUpgradeAndAppName<T>(string upgradeName, string appName)
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(UpgradeNameAttribute)) is UpgradeNameAttribute attribute_1)
                {
                    if (Attribute.GetCustomAttribute(field,
                        typeof(ApplicationNameAttribute)) is ApplicationNameAttribute attribute_2 &&
                        attribute_1.Name == upgradeName &&
                        0 == string.Compare(attribute_2.Name, appName, CultureInfo.GetCultureInfo("en-us"), CompareOptions.IgnoreNonSpace))
                    {
                        return (T)field.GetValue(null);
                    }

                }
            }

            throw new ArgumentException("GetValueFromUpgradeAndAppName() did not find ProductIxneren", "UpgradeName, ApplicationName attributes");

        }

        /// <summary>
        /// Compares the byte array element by element with every ProductIdentifierAttribute of each
        /// member, so {1,2,3} matches only a three-byte tag with the same bytes in the same order;
        /// a null productId throws from SequenceEqual once a tagged member is reached.
        /// </summary>
        public static T GetValueFromProductIdentifier<T>(byte[] productId)
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                var attributes = Attribute.GetCustomAttributes(field, typeof(ProductIdentifierAttribute)) as ProductIdentifierAttribute[];
                foreach (var attribute in attributes)
                {
                    if (attribute.ProductId.SequenceEqual(productId))
                    {
                        return (T)field.GetValue(null);
                    }
                }
            }

            throw new ArgumentException("Not found.", "description");
        }
        /// <summary>
        /// Reverse of GetValueFromStringName. The boxed value is cast to T and turned into its
        /// member name to find the field; the result is the first StringNameAttribute name, else
        /// the member name. A value with no named member, such as an undefined number, makes
        /// ToString return digits, GetField then returns null, and those digits come back
        /// unchanged.
        /// </summary>
        public static string GetStringNameFromValue<T>(this object value)
        {
            var type = typeof(T);

            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            var memInfo = type.GetField(((T)value).ToString());
            if (memInfo != null)
            {
                var attributes = (StringNameAttribute[])memInfo.GetCustomAttributes(typeof(StringNameAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Name;
                }

                return memInfo.Name;
            }

            return value.ToString();
        }
        /// <summary>
        /// Same resolution as GetStringNameFromValue but reading UpgradeNameAttribute, so an
        /// untagged member returns its member name.
        /// </summary>
        public static string GetUpgradeNameFromValue<T>(this object value)
        {
            var type = typeof(T);

            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            var memInfo = type.GetField(((T)value).ToString());
            if (memInfo != null)
            {
                var attributes = (UpgradeNameAttribute[])memInfo.GetCustomAttributes(typeof(UpgradeNameAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Name;
                }

                return memInfo.Name;
            }

            return value.ToString();
        }

        /// <summary>
        /// Unlike the string and upgrade name readers, an untagged member returns an empty string
        /// rather than its member name; only a value with no named member falls back to ToString.
        /// </summary>
        public static string GetApplicationNameFromValue<T>(this object value)
        {
            var type = typeof(T);

            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            var memInfo = type.GetField(((T)value).ToString());
            if (memInfo != null)
            {
                var attributes = (ApplicationNameAttribute[])memInfo.GetCustomAttributes(typeof(ApplicationNameAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Name;
                }
                return "";
            }
            return value.ToString();
        }

        /// <summary>
        /// Maps the first ApplicationNameAttribute name to AppType with an exact, case-sensitive
        /// switch. Unlike GetValueFromUpgradeAndAppName, diacritics count here: a tag spelled
        /// "Geutebruck" would give AppType.None. Untagged members, unnamed values and unlisted
        /// names all give None.
        /// </summary>
        public static AppType GetApplicationEnumFromValue<T>(this object value)
        {
            var type = typeof(T);

            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            var memInfo = type.GetField(((T)value).ToString());
            if (memInfo != null)
            {
                var attributes = (ApplicationNameAttribute[])memInfo.GetCustomAttributes(typeof(ApplicationNameAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    switch (attributes[0].Name)
                    {
                        case "ElFar":
                            return AppType.ElFar;
                        case "Eza":
                            return AppType.Eza;
                        case "Geutebrück":
                            return AppType.Geutebrück;
                        case "GSM":
                            return AppType.GSM;
                        case "MAM":
                            return AppType.MAM;
                        case "MG":
                            return AppType.MG;
                        case "Peridect":
                            return AppType.Peridect;
                        case "PeridectPlus":
                            return AppType.PeridectPlus;
                        case "R62":
                            return AppType.R62;
                        case "Redwall":
                            return AppType.Redwall;
                        case "Sick":
                            return AppType.Sick;
                        case "VAlert":
                            return AppType.VAlert;
                        default:
                            return AppType.None;
                    }
                }
            }
            return AppType.None;
        }

        /// <summary>
        /// Returns the first identifier reflection yields for the member; if the member has none,
        /// or the value has no named member, a new three-byte array is returned instead of
        /// throwing.
        /// </summary>
        public static byte[] GetBytesFromValue<T>(this object value)
        {
            var type = typeof(T);

            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            var memInfo = type.GetField(((T)value).ToString());
            if (memInfo != null)
            {
                var attributes = (ProductIdentifierAttribute[])memInfo.GetCustomAttributes(typeof(ProductIdentifierAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].ProductId;
                }

            }

            return new byte[3];
        }

        /// <summary>
        /// Typed to ProductIxneren instead of a generic T; an untagged member or a value without a
        /// named member gives Unknown.
        /// </summary>
        public static E_PortCategory GetPortCategory(this ProductIxneren m)
        {
            var memInfo = typeof(ProductIxneren).GetField(m.ToString());
            if (memInfo != null)
            {
                var attributes = (PortCategoryAttribute[])memInfo.GetCustomAttributes(typeof(PortCategoryAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].PortCategory;
                }
                return E_PortCategory.Unknown;
            }
            return E_PortCategory.Unknown;
        }

        public static E_Projects GetProjectFromProduct(this ProductIxneren product)
        {
            var memInfo = typeof(ProductIxneren).GetField(product.ToString());
            if (memInfo != null)
            {
                var attributes = (BasedProjectAttribute[])memInfo.GetCustomAttributes(typeof(BasedProjectAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].ProjectName;
                }
                return E_Projects.Unknown;
            }
            return E_Projects.Unknown;
        }
    }

    #endregion

    #region MiOS attach duty

    /// <summary>
    /// The string is parsed in the constructor, which runs when reflection instantiates the
    /// attribute, so a bad string surfaces as an exception at lookup time rather than at compile
    /// time.
    /// </summary>
    public class BusDevAddrAttribute : System.Attribute
    {
        public byte BusAddr { get; private set; }

        public BusDevAddrAttribute(string busAddrHexString)
        {
            // Base-16 parse into a byte: "1F" gives 31 and "FF" gives 255; "100" overflows a byte
            // and non-hex text fails to parse, and both throw.
            BusAddr = Convert.ToByte(busAddrHexString, 16);
        }

    }

    /// <summary>
    /// Integer code that GetProductFromMiosDevicesSelectedType maps back to a ProductMios member.
    /// </summary>
    public class MiosDevicesSelectedTypeAttribute : System.Attribute
    {
        public MiosDevicesSelectedTypeAttribute(int tval)
        {
            TypeVal = tval;
        }

        public int TypeVal { get; set; }
    }

    /// <summary>
    /// Read by GetDisplay, which falls back to Hide for members without MiosDisplayAttribute, so
    /// Hide covers both explicit and missing tags.
    /// </summary>
    public enum MiosDisplayEnum
    {
        Root, Hide, Device
    }

    public class MiosDisplayAttribute : System.Attribute
    {
        public MiosDisplayAttribute(MiosDisplayEnum e)
        {
            Display = e;
        }

        public MiosDisplayEnum Display { get; set; }
    }

    public static class ProductMiosExtensions
    {
        /// <summary>
        /// The Enum constraint already rejects non-enum types when compiling, but T may still be
        /// System.Enum itself, which the runtime check catches. Matching and the default-on-miss
        /// result are the same as the Ixneren StringName lookup.
        /// </summary>
        public static T GetValueFromStringName<T>(string stringName)
             where T : Enum
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(StringNameAttribute)) is StringNameAttribute attribute)
                {
                    if (attribute.Name == stringName)
                    {
                        return (T)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == stringName)
                        return (T)field.GetValue(null);
                }
            }
            return default(T);
        }

        /// <summary>
        /// Unconstrained iterator twin of the Mios GetValueFromStringName; it yields every match,
        /// and since the body is deferred, a non-enum T throws only when enumeration starts.
        /// </summary>
        public static IEnumerable<T> GetValuesFromStringName<T>(string stringName)
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(StringNameAttribute)) is StringNameAttribute attribute)
                {
                    if (attribute.Name == stringName)
                        yield return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == stringName)
                        yield return (T)field.GetValue(null);
                }
            }
            yield break;
        }


        /// <summary>
        /// Extension on the int code: 7.GetProductFromMiosDevicesSelectedType() returns the first
        /// ProductMios member whose MiosDevicesSelectedTypeAttribute holds 7. Members without the
        /// attribute are skipped, and no match throws ArgumentException.
        /// </summary>
        public static ProductMios GetProductFromMiosDevicesSelectedType(this int typeVal)
        {
            var type = typeof(ProductMios);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                    typeof(MiosDevicesSelectedTypeAttribute)) is MiosDevicesSelectedTypeAttribute attribute)
                {
                    if (attribute.TypeVal == typeVal)
                    {
                        return (ProductMios)field.GetValue(null);
                    }
                }
            }
            throw new ArgumentException("Not found.", "typeval");
        }

        /// <summary>
        /// Non-generic counterpart of GetStringNameFromValue for ProductMios: tag name first, then
        /// member name, then the plain ToString text for an unnamed value.
        /// </summary>
        public static string GetStringName(this ProductMios p)
        {
            var type = typeof(ProductMios);

            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            var memInfo = type.GetField(p.ToString());
            if (memInfo != null)
            {
                var attributes = (StringNameAttribute[])memInfo.GetCustomAttributes(typeof(StringNameAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Name;
                }

                return memInfo.Name;
            }

            return p.ToString();
        }

        /// <summary>
        /// Not an extension, so it is called as ProductMiosExtensions.GetDisplay(m); it reads the
        /// first MiosDisplayAttribute and returns Hide when there is none.
        /// </summary>
        public static MiosDisplayEnum GetDisplay(ProductMios m)
        {
            var memInfo = typeof(ProductMios).GetField(m.ToString());
            if (memInfo != null)
            {
                var attributes = (MiosDisplayAttribute[])memInfo.GetCustomAttributes(typeof(MiosDisplayAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Display;
                }
                return MiosDisplayEnum.Hide;
            }
            return MiosDisplayEnum.Hide;
        }

        /// <summary>
        /// Same rule as the Ixneren project lookup: anything untagged resolves to Unknown.
        /// </summary>
        public static E_Projects GetProjectFromProduct(this ProductMios product)
        {
            var memInfo = typeof(ProductMios).GetField(product.ToString());
            if (memInfo != null)
            {
                var attributes = (BasedProjectAttribute[])memInfo.GetCustomAttributes(typeof(BasedProjectAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].ProjectName;
                }
                return E_Projects.Unknown;
            }
            return E_Projects.Unknown;
        }
    }

    #endregion
}
