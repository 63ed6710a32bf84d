/*
 * A chromeless text-entry dialog that uses itself as its data context, so its XAML binds to Text,
 * Label and the OK caption. The constructors chain so that text, then caption, then label can be
 * given. On load it focuses portLabel and, when AutoSelectText is set, selects all of its text.
 * The OK button sets IsOkClosed before closing, so a caller can tell an OK close from any other
 * close.
 */
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TopologyGraphic.Forms
{
  /// <summary>
  /// Interaction logic for Form_Text.xaml
  /// </summary>
  public partial class Form_Text : ChromelessWindow
  {
    private bool _autoSelectText = false;
    private bool _isOkClosed = false;

    public Form_Text()
    {
      InitializeComponent();
      // Bindings in the XAML resolve against this window's own properties.
      this.DataContext = this;

      this.Title = TM_Text.Simuland;
      Loaded += Form_Text_Loaded;
    }

    private void Form_Text_Loaded(object sender, RoutedEventArgs e)
    {
      portLabel.Focus();
      if (AutoSelectText)
      {
        // Selecting from 0 to the text length highlights everything, so typing replaces the
        // initial text.
        portLabel.Select(0, portLabel.Text.Length);
      }
    }

    public Form_Text(string text) : this()
    {
      _text = text;
    }

    public Form_Text(string text, string caption)
      : this(text)
    {
      // This replaces the default title set in the parameterless constructor.
      Title = caption;
    }

    public Form_Text(string text, string caption, string label)
      : this(text, caption)
    {
      this.Label = label;
    }

    private string _title = TM_Text.Simuland;

    private string _text = "";
    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        _text = value;
      }
    }

    private string _label = "";
    public string Label
    {
      get
      {
        return _label;
      }
      set
      {
        _label = value;
        // A null or empty label collapses x_label, so it takes no layout space.
        if (string.IsNullOrEmpty(value))
        {
          x_label.Visibility = System.Windows.Visibility.Collapsed;
        }
        else
        {
          x_label.Visibility = System.Windows.Visibility.Visible;
        }
      }
    }

    public bool AutoSelectText
    {
      get
      {
        return _autoSelectText;
      }
      set
      {
        _autoSelectText = value;
      }
    }

    public string OK
    {
      get
      {
        return TM_Text.Ok;
      }
    }

    public bool IsOkClosed
    {
      get
      {
        return _isOkClosed;
      }
      private set
      {
        _isOkClosed = value;
      }
    }

    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
      // IsOkClosed stays false when the window is closed any other way, such as from the title
      // bar.
      IsOkClosed = true;
      Close();
    }
  }
}
