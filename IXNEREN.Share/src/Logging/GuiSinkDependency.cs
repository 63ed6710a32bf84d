/*
 * Bundles the TextBlock, ScrollViewer and Application that GuiSink writes to, scrolls and
 * dispatches through; the references are fixed at construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Share.Logging {
    public class GuiSinkDependency : ISinkDependency {
        public TextBlock OutputBlock { get; private set; }
        public ScrollViewer Scroller { get; private set; }
        public Application Application { get; private set; }

        public GuiSinkDependency(TextBlock outputBlock, ScrollViewer scroller, Application application) {
            OutputBlock = outputBlock;
            Scroller = scroller;
            Application = application;
        }
    }
}
