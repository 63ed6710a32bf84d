/*
 * Declares an enum of four language choices.
 */
namespace IXNEREN.Translates
{
    public enum MyLanguage
    {
        /// <summary>
        /// Values number from zero, so default(MyLanguage) is English.
        /// </summary>
        English, Czech, Poland, Ukraine
    }
}
