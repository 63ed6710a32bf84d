// Stand-in for the Syncfusion WPF control library: the skin manager's switch and the base of theme helpers.
using System.Collections.Generic;

namespace Syncfusion.SfSkinManager
{
    public static class SfSkinManager
    {
        /// <summary>Whether a theme set on a window also styles the application's other windows.</summary>
        public static bool ApplyStylesOnApplication { get; set; }
    }

    /// <summary>Tells, for a control type and style, which resource dictionaries make up its theme.</summary>
    public abstract class SkinHelper
    {
        [System.Obsolete("GetDictonaries is deprecated, please use GetDictionaries instead.")]
        public virtual List<string> GetDictonaries(string type, string style) => GetDictionaries(type, style);

        public virtual List<string> GetDictionaries(string type, string style) => new List<string>();
    }
}
