/*
 * Defines a routed UI command that opens the topology, with translated text and the Ctrl+T
 * shortcut.
 */
using IXNEREN.Translates;
using System.Windows.Input;

namespace ShareIxneren.Cmds.WPF
{
    public static class TopologyCommands
    {
        public static readonly RoutedUICommand OpenTopology =
            new RoutedUICommand(TM_Text.Topology, "OpenTopology", typeof(TopologyCommands),
            new InputGestureCollection() { new KeyGesture(Key.T, ModifierKeys.Control) });
   }
}
