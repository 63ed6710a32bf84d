using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für Wertecontrols um den Wert editierbar zu machen.
    /// Default ist diese Eigenschaft False, demnach dieses Attribut auf True setzen um den Wert editierbar zu machen.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public sealed class ValueIsEditableAttribute : Attribute
    {
        /// <summary>
        ///     Initializes a new instance of the ValueIsEditableAttribute class.
        /// </summary>
        /// <param name="isEditable">Wert der den Wert einer Eigenschaft editierbar macht</param>
        public ValueIsEditableAttribute(bool isEditable)
        {
            // Several instances are allowed per property, so readers must decide which one wins.
            IsEditable = isEditable;
        }

        /// <summary>
        /// Gets a value indicating the attribte is editable value.
        /// </summary>
        public bool IsEditable { get; private set; }
    }
}
