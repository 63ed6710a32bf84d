/*
 * Lists the Office 2019 palette choices as named enum values.
 */
namespace Syncfusion.Themes.IxnerenDark.WPF
{
    /// <summary>
    /// Defines Office theme colors
    /// </summary>
    public enum Office2019Palette
    {
        /// <summary>
        /// Default is the first member and has no explicit value, so it equals zero.
        /// </summary>
        Default,
        Red,
        Blue,
        Green,
        RedOrange,
        Violet,
        DeepGreen,
        DeepViolet,
        RedBrown,
        GreenCyan,
        DeepGreenCyan,
        LightViolet,
        MarinerBlue,
        DeepBlue,
        LightBlue,
    }
}
