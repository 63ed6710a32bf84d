/*
 * Chooses a cell template for a device row: a combo box when a Cfg_DeviceIxnerenFound item holds
 * more than one address, and a text box otherwise. Each call also subscribes a one-shot handler to
 * the item's Ips collection. On the first change, the handler unsubscribes itself. It then uses
 * the dispatcher to clear and restore the container's template selector, which makes WPF run
 * SelectTemplate again so the template follows the new address count.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Projects;

namespace IXNEREN.Controls
{    
    public class IpDataGridCellTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                return null;
            }

            Cfg_DeviceIxnerenFound dev = item as Cfg_DeviceIxnerenFound;

            // eh is declared as null before it is assigned so that the lambda can refer to itself
            // and remove its own subscription.
            NotifyCollectionChangedEventHandler eh = null;
            eh = new NotifyCollectionChangedEventHandler((o, args) =>
            {
                ((Cfg_DeviceIxneren)dev).Ips.CollectionChanged -= eh;
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    ContentPresenter cp = (ContentPresenter)container;
                    DataTemplateSelector t = cp.ContentTemplateSelector;
                    cp.ContentTemplateSelector = null;
                    cp.ContentTemplateSelector = t;
                }));
            });

            if (dev != null)
            {
                ((Cfg_DeviceIxneren)dev).Ips.CollectionChanged += eh;
            }

            // Items that are not Cfg_DeviceIxnerenFound, or that have zero or one address, get the
            // text box.
            if (item is Cfg_DeviceIxnerenFound && (item as Cfg_DeviceIxnerenFound).Ips.Count > 1)
            {
                return (container as FrameworkElement).FindResource("ComboBoxTemplate") as DataTemplate;
            }
            else
            {
                return (container as FrameworkElement).FindResource("TextBoxTemplate") as DataTemplate;
            }
        }
    }
}
