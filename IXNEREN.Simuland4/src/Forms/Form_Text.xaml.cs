using IXNEREN.Translates;
using Syncfusion.Windows.Shared;
using System.Windows;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Generic text form
    /// </summary>
    public partial class Form_Text : ChromelessWindow
    {
        /// <summary>
        /// Construct base this
        /// </summary>
        public Form_Text()
        {
            // DataContext is set after InitializeComponent, so bindings to Text and OK resolve
            // against this window.
            InitializeComponent();

            // Set the window's DataContext to its self.
            this.DataContext = this;

            // Set the window title to Simuland
            Title = TM_Text.Simuland;
        }

        /// <summary>
        /// Construct with a text message to show in the window
        /// </summary>
        /// <param name="text"></param>
        public Form_Text(string text) :
            this()
        {
            // The constructor chain runs this() first, so the text is stored after DataContext is
            // set; Text has no change notification, so DataContext is reset to refresh the binding.
            _text = text;
            this.DataContext = null;
            this.DataContext = this;
        }

        /// <summary>
        /// Construct with a text message to show in the window
        /// with custom caption
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        public Form_Text(string text, string caption) :
            this(text)
        {
            // Title is set after the chained constructors, so a caption overrides the default set
            // in the base constructor.
            Title = caption;
        }

        /// <summary>
        /// This field is only written by its initializer; the window title is set through Title
        /// instead.
        /// </summary>
        private string _title = TM_Text.Simuland;

        /// <summary>
        /// Starts empty so a window built with the parameterless constructor shows no message
        /// rather than null.
        /// </summary>
        private string _text = "";
        /// <summary>
        /// Message of the window
        /// </summary>
        public string Text => _text;

        /// <summary>
        /// Text OK button translated
        /// </summary>
        public string OK => TM_Text.Ok;
    }
}
