// Stand-in for the Syncfusion WPF control library: the data side of the grid (its view of the records, groups, sorting).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Syncfusion.Data
{
    /// <summary>A comparer told which way the column it sorts is sorted.</summary>
    public interface ISortDirection
    {
        ListSortDirection SortDirection { get; set; }
    }

    /// <summary>Sorts the records of the column named PropertyName with Comparer, which compares whole records.</summary>
    public class SortComparer
    {
        public string PropertyName { get; set; }
        public IComparer<object> Comparer { get; set; }
    }

    public interface IPropertyAccessProvider
    {
        object GetValue(object record, string propertyName);
    }

    /// <summary>Reads a property path such as "Dev.Name" or "Cells[2].IntVal" from a record.</summary>
    public class PropertyAccessProvider : IPropertyAccessProvider
    {
        public object GetValue(object record, string propertyName)
        {
            object value = record;
            foreach (string part in propertyName.Split('.'))
            {
                if (value == null) return null;
                string name = part;
                int index = -1;
                int bracket = part.IndexOf('[');
                if (bracket >= 0)
                {
                    index = int.Parse(part.Substring(bracket + 1, part.IndexOf(']') - bracket - 1), CultureInfo.InvariantCulture);
                    name = part.Substring(0, bracket);
                }
                if (name.Length > 0)
                {
                    PropertyDescriptor property = TypeDescriptor.GetProperties(value)[name];
                    if (property == null) return null;
                    value = property.GetValue(value);
                }
                if (index >= 0) value = value is IList list && index < list.Count ? list[index] : null;
            }
            return value;
        }
    }

    public class RecordEntry
    {
        internal RecordEntry(object data)
        {
            Data = data;
        }

        public object Data { get; }
    }

    /// <summary>A group of records and the groups below it.</summary>
    public class Group
    {
        internal Group(object key, IEnumerable subGroups)
        {
            Key = key;
            Groups = subGroups?.OfType<CollectionViewGroup>().Select(g => new Group(g)).ToList() ?? new List<Group>();
        }

        private Group(CollectionViewGroup source) : this(source.Name, source.IsBottomLevel ? null : source.Items)
        {
        }

        public object Key { get; }
        public List<Group> Groups { get; }
    }

    /// <summary>The root of the grouping: its Groups are the outermost groups.</summary>
    public class TopLevelGroup : Group
    {
        internal TopLevelGroup(ICollectionView view) : base(null, view.Groups)
        {
        }
    }

    /// <summary>The grid's view of its records: the same sorting, grouping and filtering as the grid shows.</summary>
    public class CollectionViewAdv : ICollectionView
    {
        private readonly ICollectionView _view;
        private readonly IPropertyAccessProvider _access = new PropertyAccessProvider();
        private IReadOnlyList<RecordEntry> _records;
        private TopLevelGroup _topLevelGroup;

        public CollectionViewAdv(ICollectionView view)
        {
            _view = view;
            // Records and groups are built on first read and again after the view, its sorting or
            // its grouping changes.
            _view.CollectionChanged += (s, e) => Reset();
            ((INotifyCollectionChanged)_view.SortDescriptions).CollectionChanged += (s, e) => Reset();
            _view.GroupDescriptions.CollectionChanged += (s, e) => Reset();
        }

        /// <summary>The records in display order, groups left out.</summary>
        public IReadOnlyList<RecordEntry> Records => _records ?? (_records = _view.Cast<object>().Select(o => new RecordEntry(o)).ToList());

        public TopLevelGroup TopLevelGroup => _topLevelGroup ?? (_topLevelGroup = new TopLevelGroup(_view));

        private void Reset()
        {
            _records = null;
            _topLevelGroup = null;
        }

        public IPropertyAccessProvider GetPropertyAccessProvider() => _access;

        public CultureInfo Culture { get => _view.Culture; set => _view.Culture = value; }
        public IEnumerable SourceCollection => _view.SourceCollection;
        public Predicate<object> Filter { get => _view.Filter; set { _view.Filter = value; Reset(); } }
        public bool CanFilter => _view.CanFilter;
        public SortDescriptionCollection SortDescriptions => _view.SortDescriptions;
        public bool CanSort => _view.CanSort;
        public bool CanGroup => _view.CanGroup;
        public ObservableCollection<GroupDescription> GroupDescriptions => _view.GroupDescriptions;
        public ReadOnlyObservableCollection<object> Groups => _view.Groups;
        public bool IsEmpty => _view.IsEmpty;
        public object CurrentItem => _view.CurrentItem;
        public int CurrentPosition => _view.CurrentPosition;
        public bool IsCurrentAfterLast => _view.IsCurrentAfterLast;
        public bool IsCurrentBeforeFirst => _view.IsCurrentBeforeFirst;

        public event CurrentChangingEventHandler CurrentChanging { add => _view.CurrentChanging += value; remove => _view.CurrentChanging -= value; }
        public event EventHandler CurrentChanged { add => _view.CurrentChanged += value; remove => _view.CurrentChanged -= value; }
        public event NotifyCollectionChangedEventHandler CollectionChanged { add => _view.CollectionChanged += value; remove => _view.CollectionChanged -= value; }

        public bool Contains(object item) => _view.Contains(item);
        public void Refresh() => _view.Refresh();
        public IDisposable DeferRefresh() => _view.DeferRefresh();
        public bool MoveCurrentToFirst() => _view.MoveCurrentToFirst();
        public bool MoveCurrentToLast() => _view.MoveCurrentToLast();
        public bool MoveCurrentToNext() => _view.MoveCurrentToNext();
        public bool MoveCurrentToPrevious() => _view.MoveCurrentToPrevious();
        public bool MoveCurrentTo(object item) => _view.MoveCurrentTo(item);
        public bool MoveCurrentToPosition(int position) => _view.MoveCurrentToPosition(position);
        public IEnumerator GetEnumerator() => _view.GetEnumerator();
    }
}
