// Stand-in for the Syncfusion WPF control library: lays out its children as docked panes around a tabbed document area.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Syncfusion.Windows.Tools.Controls
{
    public enum DockState
    {
        Dock,
        Float,
        Hidden,
        AutoHidden,
        Document,
    }

    public enum DockSide
    {
        Left,
        Right,
        Top,
        Bottom,
        Tabbed,
    }

    public enum CloseButtonType
    {
        Individual,
        Delete,
    }

    public enum CloseButtonVisibility
    {
        DocumentsOnly,
    }

    public enum PopUpAnimationType
    {
        Animate,
    }

    public enum TabContentClipMode
    {
        BoundsHidden,
    }

    public class DockStateEventArgs : EventArgs
    {
        public DockStateEventArgs(DockState oldState, DockState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public DockState OldState { get; }
        public DockState NewState { get; }
    }

    public delegate void DockStateChangedEventHandler(FrameworkElement sender, DockStateEventArgs e);

    public class CloseButtonEventArgs : CancelEventArgs
    {
        public CloseButtonEventArgs(object targetItem)
        {
            TargetItem = targetItem;
        }

        public object TargetItem { get; }
    }

    public delegate void CloseButtonEventHandler(object sender, CloseButtonEventArgs e);

    public class DockSideState : DependencyObject
    {
        public DockSide DockSide { get; set; }
        /// <summary>Whether the side is shown (Visible, Hidden, Collapsed); nothing reads it here.</summary>
        public Visibility DockState { get; set; }
    }

    public class DockingCollection : ObservableCollection<DockSideState>
    {
    }

    /// <summary>Holds the documents of a DockingManager as tabs.</summary>
    public class DocumentContainer : TabControlExt
    {
        public static readonly DependencyProperty ActiveDocumentProperty = DependencyProperty.Register("ActiveDocument", typeof(FrameworkElement), typeof(DocumentContainer),
            new PropertyMetadata(null, (d, e) => ((DocumentContainer)d).ActiveDocumentChanged?.Invoke(d, e)));

        public bool AddTabDocumentAtLast { get; set; }
        public CloseButtonType TDICloseButtonType { get; set; }
        public FrameworkElement ActiveDocument { get => (FrameworkElement)GetValue(ActiveDocumentProperty); set => SetValue(ActiveDocumentProperty, value); }

        public event PropertyChangedCallback ActiveDocumentChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            ActiveDocument = (SelectedItem as TabItem)?.Content as FrameworkElement;
        }
    }

    [ContentProperty("Children")]
    public class DockingManager : ContentControl
    {
        private static readonly PropertyChangedCallback Relayout = (d, e) => (LogicalOwner(d))?.Arrange();

        public static readonly DependencyProperty StateProperty = DependencyProperty.RegisterAttached("State", typeof(DockState), typeof(DockingManager),
            new PropertyMetadata(DockState.Document, OnStateChanged));
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.RegisterAttached("Header", typeof(object), typeof(DockingManager), new PropertyMetadata(null, Relayout));
        public static readonly DependencyProperty CanCloseProperty = DependencyProperty.RegisterAttached("CanClose", typeof(bool), typeof(DockingManager), new PropertyMetadata(true, Relayout));
        /// <summary>
        /// Floating is only recorded here and no child ever floats, whereas Syncfusion lets a child
        /// with this set be torn off into a window of its own.
        /// </summary>
        public static readonly DependencyProperty CanFloatProperty = DependencyProperty.RegisterAttached("CanFloat", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));
        public static readonly DependencyProperty SideInDockedModeProperty = DependencyProperty.RegisterAttached("SideInDockedMode", typeof(DockSide), typeof(DockingManager), new PropertyMetadata(DockSide.Left, Relayout));
        public static readonly DependencyProperty DesiredWidthInDockedModeProperty = DependencyProperty.RegisterAttached("DesiredWidthInDockedMode", typeof(double), typeof(DockingManager), new PropertyMetadata(200d, Relayout));
        public static readonly DependencyProperty DesiredHeightInDockedModeProperty = DependencyProperty.RegisterAttached("DesiredHeightInDockedMode", typeof(double), typeof(DockingManager), new PropertyMetadata(200d, Relayout));
        public static readonly DependencyProperty PreviousDesiredHeightInDockedModeProperty = DependencyProperty.RegisterAttached("PreviousDesiredHeightInDockedMode", typeof(double), typeof(DockingManager), new PropertyMetadata(200d));
        public static readonly DependencyProperty DocumentTabOrderIndexProperty = DependencyProperty.RegisterAttached("DocumentTabOrderIndex", typeof(int), typeof(DockingManager), new PropertyMetadata(-1, Relayout));
        /// <summary>
        /// These menu switches are only stored: panes and document tabs here have no docking
        /// context menu, whereas Syncfusion's header and tab menus offer docking, floating,
        /// auto-hide and tab-group items that these properties show or hide.
        /// </summary>
        public static readonly DependencyProperty ShowDockableMenuItemProperty = DependencyProperty.RegisterAttached("ShowDockableMenuItem", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));
        public static readonly DependencyProperty ShowHorizontalTabGroupMenuItemProperty = DependencyProperty.RegisterAttached("ShowHorizontalTabGroupMenuItem", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));
        public static readonly DependencyProperty ShowVerticalTabGroupMenuItemProperty = DependencyProperty.RegisterAttached("ShowVerticalTabGroupMenuItem", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));
        public static readonly DependencyProperty ShowMovetoNextTabGroupMenuItemProperty = DependencyProperty.RegisterAttached("ShowMovetoNextTabGroupMenuItem", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));
        public static readonly DependencyProperty ShowMovetoPreviousTabGroupMenuItemProperty = DependencyProperty.RegisterAttached("ShowMovetoPreviousTabGroupMenuItem", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));
        public static readonly DependencyProperty CollapseDefaultContextMenuItemsInDockProperty = DependencyProperty.RegisterAttached("CollapseDefaultContextMenuItemsInDock", typeof(bool), typeof(DockingManager), new PropertyMetadata(false));
        public static readonly DependencyProperty CollapseDefaultContextMenuItemsInDocumentTabProperty = DependencyProperty.RegisterAttached("CollapseDefaultContextMenuItemsInDocumentTab", typeof(bool), typeof(DockingManager), new PropertyMetadata(false));
        public static readonly DependencyProperty CollapseDefaultContextMenuItemsInFloatProperty = DependencyProperty.RegisterAttached("CollapseDefaultContextMenuItemsInFloat", typeof(bool), typeof(DockingManager), new PropertyMetadata(false));

        public static void SetState(DependencyObject d, DockState value) => d.SetValue(StateProperty, value);
        public static DockState GetState(DependencyObject d) => (DockState)d.GetValue(StateProperty);
        public static void SetHeader(DependencyObject d, object value) => d.SetValue(HeaderProperty, value);
        public static object GetHeader(DependencyObject d) => d.GetValue(HeaderProperty);
        public static void SetCanClose(DependencyObject d, bool value) => d.SetValue(CanCloseProperty, value);
        public static bool GetCanClose(DependencyObject d) => (bool)d.GetValue(CanCloseProperty);
        public static void SetCanFloat(DependencyObject d, bool value) => d.SetValue(CanFloatProperty, value);
        public static void SetSideInDockedMode(DependencyObject d, DockSide value) => d.SetValue(SideInDockedModeProperty, value);
        public static DockSide GetSideInDockedMode(DependencyObject d) => (DockSide)d.GetValue(SideInDockedModeProperty);
        public static void SetDesiredWidthInDockedMode(DependencyObject d, double value) => d.SetValue(DesiredWidthInDockedModeProperty, value);
        public static double GetDesiredWidthInDockedMode(DependencyObject d) => (double)d.GetValue(DesiredWidthInDockedModeProperty);
        public static void SetDesiredHeightInDockedMode(DependencyObject d, double value) => d.SetValue(DesiredHeightInDockedModeProperty, value);
        public static double GetDesiredHeightInDockedMode(DependencyObject d) => (double)d.GetValue(DesiredHeightInDockedModeProperty);
        public static void SetPreviousDesiredHeightInDockedMode(DependencyObject d, double value) => d.SetValue(PreviousDesiredHeightInDockedModeProperty, value);
        public static void SetDocumentTabOrderIndex(DependencyObject d, int value) => d.SetValue(DocumentTabOrderIndexProperty, value);
        public static int GetDocumentTabOrderIndex(DependencyObject d) => (int)d.GetValue(DocumentTabOrderIndexProperty);
        public static void SetShowDockableMenuItem(DependencyObject d, bool value) => d.SetValue(ShowDockableMenuItemProperty, value);
        public static void SetShowHorizontalTabGroupMenuItem(DependencyObject d, bool value) => d.SetValue(ShowHorizontalTabGroupMenuItemProperty, value);
        public static void SetShowVerticalTabGroupMenuItem(DependencyObject d, bool value) => d.SetValue(ShowVerticalTabGroupMenuItemProperty, value);
        public static void SetShowMovetoNextTabGroupMenuItem(DependencyObject d, bool value) => d.SetValue(ShowMovetoNextTabGroupMenuItemProperty, value);
        public static void SetShowMovetoPreviousTabGroupMenuItem(DependencyObject d, bool value) => d.SetValue(ShowMovetoPreviousTabGroupMenuItemProperty, value);
        public static void SetCollapseDefaultContextMenuItemsInDock(DependencyObject d, bool value) => d.SetValue(CollapseDefaultContextMenuItemsInDockProperty, value);
        public static void SetCollapseDefaultContextMenuItemsInDocumentTab(DependencyObject d, bool value) => d.SetValue(CollapseDefaultContextMenuItemsInDocumentTabProperty, value);
        public static void SetCollapseDefaultContextMenuItemsInFloat(DependencyObject d, bool value) => d.SetValue(CollapseDefaultContextMenuItemsInFloatProperty, value);

        public static readonly DependencyProperty ActiveWindowProperty = DependencyProperty.Register("ActiveWindow", typeof(FrameworkElement), typeof(DockingManager),
            new PropertyMetadata(null, (d, e) => ((DockingManager)d).ActiveWindowChanged?.Invoke(d, e)));
        public static readonly DependencyProperty TabControlStyleProperty = DependencyProperty.Register("TabControlStyle", typeof(Style), typeof(DockingManager),
            new PropertyMetadata(null, (d, e) => ((DockingManager)d).DocContainer.Style = (Style)e.NewValue));

        // The manager a child belongs to, so that a change of an attached property re-lays it out.
        private static readonly DependencyProperty OwnerProperty = DependencyProperty.RegisterAttached("Owner", typeof(DockingManager), typeof(DockingManager));

        private readonly DockPanel _panel = new DockPanel();
        private readonly ObservableCollection<UIElement> _children = new ObservableCollection<UIElement>();

        public DockingManager()
        {
            DocContainer = new DocumentContainer();
            DocContainer.ActiveDocumentChanged += (d, e) => ActiveWindow = (FrameworkElement)e.NewValue ?? ActiveWindow;
            _children.CollectionChanged += OnChildrenChanged;
            Content = _panel;
        }

        public ObservableCollection<UIElement> Children => _children;
        public DocumentContainer DocContainer { get; }
        public FrameworkElement ActiveWindow { get => (FrameworkElement)GetValue(ActiveWindowProperty); set => SetValue(ActiveWindowProperty, value); }
        public Style TabControlStyle { get => (Style)GetValue(TabControlStyleProperty); set => SetValue(TabControlStyleProperty, value); }
        public DockingCollection DockSidesDockStates { get; set; } = new DockingCollection();
        public Orientation Orientation { get; set; }
        public Visibility LeftHeaderItemsVisibility { get; set; }
        public Visibility RightHeaderItemsVisibility { get; set; }
        public Visibility TopHeaderItemsVisibility { get; set; }
        public Visibility BottomHeaderItemsVisibility { get; set; }
        public CloseButtonVisibility CloseButtonVisibility { get; set; }
        public CloseButtonType CloseButtonType { get; set; }
        public double BlurEffectRadius { get; set; }
        public PopUpAnimationType PopUpAnimationType { get; set; }
        public TabContentClipMode TabContentClipMode { get; set; }
        public bool UseDocumentContextMenu { get; set; }

        public event DockStateChangedEventHandler DockStateChanged;
        public event PropertyChangedCallback ActiveWindowChanged;
        public event CloseButtonEventHandler CloseButtonClick;

        /// <summary>Shows the child and makes it the active window.</summary>
        public void SelectItem(UIElement element)
        {
            if (element == null) return;
            var tab = DocContainer.Items.OfType<TabItem>().FirstOrDefault(t => t.Content == element);
            if (tab != null) DocContainer.SelectedItem = tab;
            ActiveWindow = element as FrameworkElement;
            element.Focus();
        }

        /// <summary>Closes a child that may be closed: it is hidden, and stays in Children.</summary>
        public void ExecuteClose(FrameworkElement element)
        {
            if (element != null && GetCanClose(element)) SetState(element, DockState.Hidden);
        }

        private static DockingManager LogicalOwner(DependencyObject d) => (DockingManager)d.GetValue(OwnerProperty);

        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = LogicalOwner(d);
            if (owner == null) return;
            owner.Arrange();
            if (owner.ActiveWindow == d && (DockState)e.NewValue == DockState.Hidden) owner.ActiveWindow = null;
            owner.DockStateChanged?.Invoke((FrameworkElement)d, new DockStateEventArgs((DockState)e.OldValue, (DockState)e.NewValue));
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (UIElement old in e.OldItems) old.ClearValue(OwnerProperty);
            foreach (UIElement child in _children) child.SetValue(OwnerProperty, this);
            Arrange();
        }

        /// <summary>
        /// Docked (and auto-hidden or floating) children go to their side at their desired size, in
        /// a pane captioned with their header; documents become tabs ordered by their tab order
        /// index; hidden children are not shown.
        /// </summary>
        private void Arrange()
        {
            foreach (var host in _panel.Children.OfType<HeaderedContentControl>()) host.Content = null;
            foreach (var tab in DocContainer.Items.OfType<TabItem>()) tab.Content = null;
            _panel.Children.Clear();
            var selected = (DocContainer.SelectedItem as TabItem)?.Content ?? ActiveWindow;
            DocContainer.Items.Clear();
            // A child on the Tabbed side joins the document tabs here, while Syncfusion tabs it
            // together with the docked window named as its target.
            var documents = _children.Where(c => GetState(c) == DockState.Document || (GetState(c) != DockState.Hidden && GetSideInDockedMode(c) == DockSide.Tabbed))
                .Select((c, i) => new { Child = c, Order = GetDocumentTabOrderIndex(c) < 0 ? i : GetDocumentTabOrderIndex(c) })
                .OrderBy(x => x.Order).Select(x => x.Child).ToList();
            // Floating and auto-hidden children get a fixed docked pane at their side, like docked
            // ones, whereas Syncfusion shows floating ones in their own window and collapses
            // auto-hidden ones to a tab strip on that side.
            foreach (var child in _children.Where(c => GetState(c) != DockState.Hidden && !documents.Contains(c)))
            {
                DockSide side = GetSideInDockedMode(child);
                // The pane has no splitter or drag handle, so the user can neither resize nor move
                // it, unlike Syncfusion's docked windows.
                var pane = new GroupBox { Header = GetHeader(child), Content = child };
                DockPanel.SetDock(pane, side == DockSide.Right ? Dock.Right : side == DockSide.Top ? Dock.Top : side == DockSide.Bottom ? Dock.Bottom : Dock.Left);
                if (side == DockSide.Left || side == DockSide.Right) pane.Width = GetDesiredWidthInDockedMode(child);
                else pane.Height = GetDesiredHeightInDockedMode(child);
                _panel.Children.Add(pane);
            }
            foreach (var child in documents)
                DocContainer.Items.Add(new TabItemExt { Header = TabHeader(child), Content = child });
            _panel.Children.Add(DocContainer);
            DocContainer.SelectedItem = DocContainer.Items.OfType<TabItem>().FirstOrDefault(t => t.Content == selected) ?? DocContainer.Items.OfType<TabItem>().FirstOrDefault();
        }

        private object TabHeader(UIElement child)
        {
            if (!GetCanClose(child)) return GetHeader(child);
            var close = new Button { Content = "\u00D7", Margin = new Thickness(4, 0, 0, 0), Padding = new Thickness(2, 0, 2, 0) };
            close.Click += (s, e) =>
            {
                var args = new CloseButtonEventArgs(child);
                CloseButtonClick?.Invoke(this, args);
                if (!args.Cancel) ExecuteClose((FrameworkElement)child);
            };
            var header = new StackPanel { Orientation = Orientation.Horizontal };
            header.Children.Add(new ContentPresenter { Content = GetHeader(child) });
            header.Children.Add(close);
            return header;
        }
    }
}
