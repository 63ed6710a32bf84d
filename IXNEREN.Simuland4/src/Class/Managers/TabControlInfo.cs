/*
 * Bundles a framework element with an optional tab kind, identifier, title and dock state.
 * Identifier, type and control can only be set through the constructors, while title and dock
 * state stay writable afterwards.
 */
using System;
using System.Windows;
using Syncfusion.Windows.Tools.Controls;

namespace IXNEREN.Simuland4.Class.Managers
{
  public class TabControlInfo
  {
    public TabControlInfo( FrameworkElement control, TabControls? type )
    {
      this.Control = control;
      this.Type = type;
    }
    public TabControlInfo( FrameworkElement control, TabControls? type, string title )
      : this( control, type )
    {
      this.Title = title;
    }
    public TabControlInfo( FrameworkElement control, object ident, TabControls? type )
      : this( control, type )
    {
      this.Identifier = ident;
    }
    /// <summary>
    /// Chains through the titled constructor, so control, type and title are set before the
    /// identifier.
    /// </summary>
    public TabControlInfo( FrameworkElement control, object ident, TabControls? type, string title )
      : this( control, type, title )
    {
      this.Identifier = ident;
    }
    public object Identifier { get; private set; }
    public TabControls? Type { get; private set; }
    public FrameworkElement Control { get; private set; }
    public string Title { get; set; }
    public DockState DockState { get; set; }
  }
}
