/*
 * Keeps an observable map from each device to its image settings, and lets callers register
 * callbacks for each device. Adding, replacing or removing an entry runs the callbacks registered
 * for that entry's key. A reset runs every registered callback. A callback fires only for changes
 * made after it was registered through TrackChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;

namespace TopologyGraphic.Images
{
    class ImageCollections : ObservableDictionary<IDevice, ImageItem>
    {
        /// <summary>
        /// Callbacks are keyed by device, and a device may hold several, which run in the order
        /// they were added.
        /// </summary>
        private Dictionary<IDevice, List<Action>> _trackList = new Dictionary<IDevice, List<Action>>();

        public ImageCollections() : base()
        {
            CollectionChanged += ImageCollections_CollectionChanged;
        }
        private void ImageCollections_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    // Only the first changed item is read, and its Key is taken through dynamic,
                    // so each item must expose a Key property holding an IDevice, as a key-value
                    // pair does.
                    IDevice device = (IDevice)((dynamic)e.NewItems[0]).Key;
                    if (_trackList.ContainsKey(device))
                    {
                        DoAllActions(_trackList[device]);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    IDevice device2 = (IDevice)((dynamic)e.OldItems[0]).Key;
                    if (_trackList.ContainsKey(device2))
                    {
                        DoAllActions(_trackList[device2]);
                    }
                    break;
                // A reset carries no items, so every device's callbacks run, whether or not that
                // device still has an entry.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    foreach (var action in _trackList.Select(n => n.Value))
                    {
                        DoAllActions(action);
                    }
                    break;
            }
        }

        private void DoAllActions(IEnumerable<Action> actions)
        {
            // All with a predicate that always returns true runs each action in order; an
            // exception from one action skips the rest and reaches whoever changed the collection.
            actions.All(n =>
            {
                n();
                return true;
            });
        }
        /// <summary>
        /// Ulozi akci do seznamu, ktere se spusti pri zmene pro dane zarizeni
        /// </summary>
        /// <param name="device">Zarizeni, pro ktere bude akce volana</param>
        /// <param name="action">Akce, ktera bude vykonana</param>
        internal void TrackChanges(IDevice device, Action action)
        {
            // A null device or action is ignored without error, and registering the same action
            // twice makes it run twice per change.
            if (device != null && action != null)
            {
                if (!this._trackList.ContainsKey(device))
                {
                    this._trackList[device] = new List<Action>();
                }
                this._trackList[device].Add(action);
            }
        }
    }
}
