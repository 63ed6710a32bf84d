using System;
using System.Windows;

namespace IXNEREN.Share
{
	/// <summary>
	/// Freezable holding a single object-valued dependency property, BindingTarget, which defaults
	/// to null. It can therefore be declared in resources and hold or bind a value like any
	/// dependency property.
	/// </summary>
	public class DataResource : Freezable
	{
	    #region Constructors

	    public DataResource()
	    {
	    }

	    #endregion

	    #region Public Properties

	    public object BindingTarget
	    {
	        get { return GetValue(BindingTargetProperty); }
	        set { SetValue(BindingTargetProperty, value); }
	    }

	    #endregion

	    #region Public Static Dependency Properties

	    public static readonly DependencyProperty BindingTargetProperty =
	                           DependencyProperty.Register("BindingTarget",
	                                                       typeof(object),
	                                                       typeof(DataResource),
	                                                       new UIPropertyMetadata(null));

	    #endregion

	    #region Freezable

	    protected override Freezable CreateInstanceCore()
	    {
	        // Activator with GetType makes clones keep the runtime subclass type, which requires
	        // every subclass to have a public parameterless constructor.
	        return (Freezable)Activator.CreateInstance(GetType());
	    }

	    //Copy the dependency properties from the source to the current instance
	    protected sealed override void CloneCore(Freezable sourceFreezable)
	    {
	        // Sealed, so subclasses cannot add copy logic; the base copy of dependency property
	        // values is the whole clone behaviour.
	        base.CloneCore(sourceFreezable);
	    }

	    #endregion
	}
}
