using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Resources;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    ////////////////////////////////////////////////////////////////////////////////
    // TRANSLATE CATEGORY ATTRIBUTE
    // Example Attribute Class To Pass The Category Name To The DLL Is SIMULAnd.DataExchange
    ////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// TranslateCategoryAttribute. This Class Is Needed For PropertyGrid To Display Translated Category String.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal class TranslateCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// Initializes A New Instance.
        /// </summary>
        /// <param name="category">Category String.</param>
        public TranslateCategoryAttribute(string category)
            : base(category)
        {            
        }

        /// <summary>
        /// Gets The Translated Category String.
        /// </summary>
        /// <param name="value">Category String For Translate.</param>
        /// <returns>Localized String.</returns>
        protected override string GetLocalizedString(string value)
        {
            // A new ResourceManager is built on every lookup; the resource name must exist in the
            // executing assembly, and a missing key yields null from GetString rather than an
            // exception.
            System.Resources.ResourceManager NewResourceManager = new System.Resources.ResourceManager(@"SIMULand.Resources.CategoryStrings", Assembly.GetExecutingAssembly());
            // Returns null when the key is not found in the resources for the current UI culture.
            return NewResourceManager.GetString(value);            
        }
    }
}
