using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Gives a window its help file, a path below the program folder (e.g. HelpSrc/HELP_en.chm);
    /// Commands.ShowHelp (F1) in that window opens the file set last.
    /// </summary>
    public static class Help
    {
        public static readonly DependencyProperty FilenameProperty = DependencyProperty.RegisterAttached(
            "Filename", typeof(string), typeof(Help), new PropertyMetadata(null, Filename_Changed));

        public static void SetFilename(DependencyObject element, string value)
        {
            element.SetValue(FilenameProperty, value);
        }

        private static void Filename_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The command is bound once, with the first file; a later file only replaces the value.
            if (e.OldValue == null && d is UIElement element)
            {
                element.CommandBindings.Add(new CommandBinding(Commands.ShowHelp, (sender, args) =>
                {
                    var dir = Path.GetDirectoryName(Application.ResourceAssembly.Location);
                    Process.Start(Path.Combine(dir, (string)d.GetValue(FilenameProperty)));
                }));
            }
        }
    }
}
