using System;
using System.ComponentModel;
using System.Resources;

namespace IXNEREN.Simuland4.Devices
{
    ////////////////////////////////////////////////////////////////////////////////
    // TRANSLATE DESCRIPTION ATTRIBUTE
    // Use This Attribute To Translate Description String Of The PropertyGrid. Use It Like [TranslateDescriptionAttribute("Name")]
    ////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// TranslateDescriptionAttribute. This Class Is Needed For PropertyGrid To Display Translated Description Strings.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal class TranslateDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Flag If Description Is Cached.
        /// </summary>
        private bool isCachedDescription;

        /// <summary>
        /// Initializes A New Instance.
        /// </summary>
        /// <param name="description">Description String.</param>
        public TranslateDescriptionAttribute(string description) : base(description)
        {            
        }
    }
}
