/*
 * Property attribute recording whether a value is editable; a property may carry several, and
 * overriding members do not inherit it.
 */
using System;

namespace IXNEREN.Projects
{
	[AttributeUsage(AttributeTargets.Property,
		Inherited = false, AllowMultiple = true)]
	public sealed class ValueIsEditableAttribute : Attribute
	{
		public ValueIsEditableAttribute(bool isEditable)
		{
			this.IsEditable = isEditable;
		}

		public bool IsEditable { get; private set; }
	}
}
