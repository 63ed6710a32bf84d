/*
 * Uses reflection on the executing assembly to print a console table of device classes arranged by
 * inheritance, showing each concrete class's AvailableTemperatureSensors and AvailableFans values.
 * BuildHierarchyTree links each type to its parent. CollectNodeData then walks the tree
 * depth-first, creating instances of concrete classes and building every row's text. Column widths
 * come from those rows, and PrintNode walks the tree again to print them. Both walks sort children
 * by name, so PrintNode's shared dataIndex matches the row order.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Prints every concrete and abstract subclass of DeviceIxnerenIp in this assembly as a tree,
    /// with each class's temperature sensor and fan flags in aligned columns.
    /// </summary>
    public class DevicePropertyVisualizer
    {
        /// <summary>
        /// Tree node for one device type. Children is filled by BuildHierarchyTree, and IsAbstract
        /// decides whether the row shows values or N/A.
        /// </summary>
        private class DeviceNode
        {
            public Type Type { get; set; }
            public List<DeviceNode> Children { get; set; } = new List<DeviceNode>();
            public bool IsAbstract { get; set; }
        }

        /// <summary>
        /// One finished table row, with the tree prefix already part of ClassName.
        /// </summary>
        private class ColumnData
        {
            public string ClassName { get; set; }
            public string TempSensors { get; set; }
            public string Fans { get; set; }
        }

        /// <summary>
        /// Collects every row before printing anything, because each column width depends on the
        /// longest text in that column.
        /// </summary>
        public static void VisualizeDeviceProperties()
        {
            // Only this assembly is scanned, so device classes defined elsewhere never appear;
            // DeviceIxnerenIp itself is left out and its direct subclasses become the roots.
            var allTypes = Assembly.GetExecutingAssembly()
                .GetTypes()
                .Where(t => t.IsClass
                    && typeof(DeviceIxnerenIp).IsAssignableFrom(t)
                    && t != typeof(DeviceIxnerenIp))
                .ToList();

            Console.WriteLine($"Found {allTypes.Count} device classes (including abstract)");
            Console.WriteLine();

            var rootNodes = BuildHierarchyTree(allTypes);

            // Collect all data first
            var allData = new List<ColumnData>();
            foreach (var rootNode in rootNodes.OrderBy(n => n.Type.Name))
            {
                // Each root is passed isLast true, so it starts with the └─ connector and its
                // children are indented by three spaces.
                CollectNodeData(rootNode, "", true, allData);
            }

            // Calculate column widths
            int classNameWidth = Math.Max("Class Name".Length, allData.Max(d => d.ClassName.Length)) + 2;
            // Each width is the longer of the header and the widest value, plus 2. As on the line
            // above, Max throws when no device classes were found.
            int tempSensorsWidth = Math.Max("Temp Sensors".Length, allData.Max(d => d.TempSensors.Length)) + 2;
            int fansWidth = Math.Max("Fans".Length, allData.Max(d => d.Fans.Length)) + 2;
            // For example, widths 30, 14 and 10 give rules 60 characters wide.
            int totalWidth = classNameWidth + tempSensorsWidth + fansWidth + 6; // 6 for " | " separators

            // Print header
            Console.WriteLine(new string('═', totalWidth));
            Console.WriteLine("Device Property Visualization");
            Console.WriteLine(new string('═', totalWidth));
            Console.WriteLine();
            Console.WriteLine($"{"Class Name".PadRight(classNameWidth)} | {"Temp Sensors".PadRight(tempSensorsWidth)} | {"Fans".PadRight(fansWidth)}");
            Console.WriteLine(new string('─', totalWidth));

            // Print tree with data
            int dataIndex = 0;
            foreach (var rootNode in rootNodes.OrderBy(n => n.Type.Name))
            {
                // dataIndex is passed by ref so each recursive call takes the next row in the
                // order the rows were collected.
                PrintNode(rootNode, "", true, allData, ref dataIndex, classNameWidth, tempSensorsWidth, fansWidth);
            }

            Console.WriteLine();
            Console.WriteLine("Legend: [*] = Property overridden in this class, (abstract) = Abstract class");
            Console.WriteLine(new string('═', totalWidth));
        }

        static List<DeviceNode> BuildHierarchyTree(List<Type> allTypes)
        {
            // Every type gets its node up front, so a child can be attached even when its parent
            // appears later in allTypes.
            var nodeMap = allTypes.ToDictionary(t => t, t => new DeviceNode { Type = t, IsAbstract = t.IsAbstract });
            var roots = new List<DeviceNode>();
            foreach (var type in allTypes)
            {
                var baseType = type.BaseType;
                // A class whose base type is not DeviceIxnerenIp and not in the map is neither a
                // root nor a child, so it is silently left out of the report.
                if (baseType == typeof(DeviceIxnerenIp))
                {
                    // This is a direct child of DeviceIxnerenIp (root level)
                    roots.Add(nodeMap[type]);
                }
                else if (baseType != null && nodeMap.ContainsKey(baseType))
                {
                    // This is a child of another device class
                    nodeMap[baseType].Children.Add(nodeMap[type]);
                }
            }
            return roots;
        }

        static void CollectNodeData(DeviceNode node, string indent, bool isLast, List<ColumnData> allData)
        {
            // Build class name
            string connector = isLast ? "└─ " : "├─ ";
            // For a root R with children A and B, the rows are └─ R, then ├─ A and └─ B, each
            // prefixed by three spaces. Under a non-last node the prefix is │ plus two spaces,
            // which keeps the vertical line.
            string className = indent + connector + node.Type.Name;
            if (node.IsAbstract)
            {
                className += " (abstract)";
            }

            string tempStr = "";
            string fansStr = "";

            // Get property values from instance
            if (!node.IsAbstract)
            {
                object instance = CreateInstance(node.Type);
                // A null instance leaves both columns as empty strings, whereas abstract classes
                // show N/A.
                if (instance != null)
                {
                    var temps = GetPropertyValue<TemperatureSensors>(instance, "AvailableTemperatureSensors");
                    var fans = GetPropertyValue<Fans>(instance, "AvailableFans");

                    // Check if property is overridden
                    bool tempOverridden = IsPropertyOverriddenInType(node.Type, "AvailableTemperatureSensors");
                    bool fansOverridden = IsPropertyOverriddenInType(node.Type, "AvailableFans");

                    tempStr = FormatEnumValue(temps, tempOverridden);
                    fansStr = FormatEnumValue(fans, fansOverridden);
                }
            }
            else
            {
                tempStr = "N/A";
                fansStr = "N/A";
            }

            allData.Add(new ColumnData
            {
                ClassName = className,
                TempSensors = tempStr,
                Fans = fansStr
            });

            // Process children
            string childIndent = indent + (isLast ? "   " : "│  ");
            // Uses the same name ordering as PrintNode, whose row index depends on it.
            var sortedChildren = node.Children.OrderBy(n => n.Type.Name).ToList();
            for (int i = 0; i < sortedChildren.Count; i++)
            {
                bool childIsLast = (i == sortedChildren.Count - 1);
                CollectNodeData(sortedChildren[i], childIndent, childIsLast, allData);
            }
        }

        /// <summary>
        /// GetProperty returns the most derived declaration, so the getter's DeclaringType equals
        /// the type only when that class declares or overrides the property. A class that just
        /// inherits it returns false, as does a missing property or getter.
        /// </summary>
        static bool IsPropertyOverriddenInType(Type type, string propertyName)
        {
            var property = type.GetProperty(propertyName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            if (property == null) return false;

            var getter = property.GetGetMethod(true);
            if (getter == null) return false;

            return getter.DeclaringType == type;
        }

        static void PrintNode(DeviceNode node, string indent, bool isLast, List<ColumnData> allData, ref int dataIndex, int classNameWidth, int tempSensorsWidth, int fansWidth)
        {
            // Takes the row CollectNodeData built for this node, which already holds its tree
            // prefix.
            var data = allData[dataIndex++];
            Console.WriteLine($"{data.ClassName.PadRight(classNameWidth)} | {data.TempSensors.PadRight(tempSensorsWidth)} | {data.Fans.PadRight(fansWidth)}");

            // Sort children alphabetically
            string childIndent = indent + (isLast ? "   " : "│  ");
            var sortedChildren = node.Children.OrderBy(n => n.Type.Name).ToList();
            for (int i = 0; i < sortedChildren.Count; i++)
            {
                bool childIsLast = (i == sortedChildren.Count - 1);
                PrintNode(sortedChildren[i], childIndent, childIsLast, allData, ref dataIndex, classNameWidth, tempSensorsWidth, fansWidth);
            }
        }

        /// <summary>
        /// Prefixes [*] when the class itself declares or overrides the property, matching the
        /// printed legend.
        /// </summary>
        static string FormatEnumValue<T>(T value, bool isOverridden) where T : Enum
        {
            string enumStr = FormatFlagsEnum(value);
            if (isOverridden)
            {
                return $"[*] {enumStr}";
            }
            return enumStr;
        }

        /// <summary>
        /// A zero value prints None. Otherwise each nonzero member whose bits are all set in value
        /// is listed, in Enum.GetValues order, joined by " | ". For members A = 1 and B = 2, value
        /// 3 prints A | B; a member combining several bits is also listed when all its bits are
        /// set.
        /// </summary>
        static string FormatFlagsEnum<T>(T value) where T : Enum
        {
            if (Convert.ToInt32(value) == 0)
                return "None";

            var flags = Enum.GetValues(typeof(T))
                .Cast<T>()
                .Where(f => Convert.ToInt32(f) != 0 && value.HasFlag(f))
                .Select(f => f.ToString())
                .ToList();

            return flags.Any() ? string.Join(" | ", flags) : "None";
        }

        static object CreateInstance(Type type)
        {
            try
            {
                // The true argument allows a non-public parameterless constructor. Any exception,
                // including a missing parameterless constructor, yields null.
                return Activator.CreateInstance(type, true);
            }
            catch
            {
                return null;
            }
        }

        static T GetPropertyValue<T>(object obj, string propertyName)
        {
            // Searches public and non-public instance properties of the runtime type, so a
            // protected override is read as well.
            var prop = obj.GetType().GetProperty(propertyName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return (T)prop?.GetValue(obj);
        }
    }
}
