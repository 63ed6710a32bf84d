/*
 * A chromeless WPF message dialog with a caption, a message, an optional icon, OK and Cancel
 * handlers, and a custom button. The constructor sets the owner and fills change-notifying
 * properties. It then makes the window its own DataContext, so the XAML can bind to those
 * properties. OK and Cancel set DialogResult and close the window, and a shared flag makes sure
 * that happens only once. The custom button runs a caller-supplied action and leaves the dialog
 * open.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
  public partial class Form_CustomMessageBox : ChromelessWindow, INotifyPropertyChanged
  {

    #region Properties

    #region WindowCaption

    private string _wndCaption = string.Empty;
    public string WindowCaption
    {
      get
      {
        return this._wndCaption;
      }
      set
      {
        // PropertyChanged is raised only when the text actually differs, so assigning the same
        // text again sends no notification.
        if (!this._wndCaption.Equals(value))
        {
          this._wndCaption = value;
          this.DoPropertyChanged("WindowCaption");
        }
      }
    }

    #endregion

    #region WindowMessage

    private string _wndMessage = string.Empty;
    public string WindowMessage
    {
      get
      {
        return this._wndMessage;
      }
      set
      {
        if (!this._wndMessage.Equals(value))
        {
          this._wndMessage = value;
          this.DoPropertyChanged("WindowMessage");
        }
      }
    }

    #endregion

    #region WindowIcon

    private ImageSource _wndImage;
    public ImageSource WindowIcon
    {
      get
      {
        return _wndImage;
      }
      set
      {
        // ImageSource is compared by reference, so a new image loaded from the same path still
        // counts as a change.
        if (_wndImage != value)
        {
          _wndImage = value;
          DoPropertyChanged("WindowIcon");
        }
      }
    }

    #endregion

    #region CustomButtonText

    private string _custBtnText = string.Empty;
    public string CustomButtonText
    {
      get
      {
        return this._custBtnText;
      }
      set
      {
        if (!this._custBtnText.Equals(value))
        {
          this._custBtnText = value;
          this.DoPropertyChanged("CustomButtonText");
        }
      }
    }

    #endregion

    #endregion


    #region Constructors

    public Form_CustomMessageBox(
              Window owner,
              string caption,
              string message,
              string iconPath,
              string customButtonText,
              Action customButtonAction)
    {
      InitializeComponent();
      Owner = owner;
      SetFormProperties(caption, message, iconPath, customButtonText, customButtonAction);
      // DataContext is assigned after SetFormProperties, so bindings attach to properties that
      // already hold their values.
      SetDataContext(this);
    }

    #endregion

    #region Methods

    private void SetDataContext(object dataContext)
    {
      DataContext = dataContext;
    }

    private void SetFormProperties(string caption, string message, string iconPath, string customButtonText, Action customButtonAction)
    {
      WindowCaption = caption;
      WindowMessage = message;
      // A null, empty or unloadable path gives a null WindowIcon instead of an exception.
      WindowIcon = CreateImageFromPath(iconPath);
      CustomButtonText = customButtonText;
      _custBtnAction = customButtonAction;
    }

    #endregion

    #region Events

    #region Button Click events

    private void Ok_ButtonClick(object sender, RoutedEventArgs e)
    {
      // _isClosing stops a second OK or Cancel click from setting DialogResult again once closing
      // has begun.
      if (_isClosing) return;
      DialogResult = true;
      _isClosing = true;
      Dispatcher.Invoke(() => this.Close());
    }

    private void Custom_ButtonClick(object sender, RoutedEventArgs e)
    {
      // The dialog stays open after the action runs, and a null action makes the button do
      // nothing.
      Dispatcher.Invoke(() => _custBtnAction?.Invoke());
    }

    private void Cancel_ButtonClick(object sender, RoutedEventArgs e)
    {
      if (_isClosing) return;
      DialogResult = false;
      _isClosing = true;
      Dispatcher.Invoke(() => this.Close());
    }

    #endregion

    #region Other events

    private void CustomMessageBox_Loaded(object sender, RoutedEventArgs e)
    {
      // GetTemplateChild looks for a template part named CloseButton. If there is none, the cast
      // yields null and nothing is hidden. Hidden keeps the button's layout space.
      TitleButton closeButton = this.GetTemplateChild("CloseButton") as TitleButton;
      if (closeButton != null) closeButton.Visibility = Visibility.Hidden;
    }

    #endregion

    private bool _isClosing;
    private Action _custBtnAction;

    #endregion

    #region relay events

    public void DoPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    private BitmapImage CreateImageFromPath(string imagePath)
    {
      // A null or empty path returns before any Uri is built.
      if (string.IsNullOrEmpty(imagePath)) return null;

      try
      {
        var image = new BitmapImage();
        image.BeginInit();
        // new Uri accepts only an absolute URI or path, so a relative or malformed one throws
        // here. That exception, and load errors raised by EndInit, end in the catch and return
        // null.
        image.UriSource = new Uri(imagePath);
        image.CacheOption = BitmapCacheOption.Default;
        image.EndInit();
        return image;
      }
      catch (Exception)
      {
        return null;
      }
    }
  }
}
