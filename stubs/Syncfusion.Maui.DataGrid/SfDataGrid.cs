// Stand-in for Syncfusion.Maui.DataGrid (namespace Syncfusion.Maui.DataGrid): a grid with a header
// row and one row per item of ItemsSource, one cell per column. It rebuilds when the items, their
// collection or the columns change, and raises CellTapped when a cell is tapped. With
// AutoGenerateColumns, each public item property that no declared column maps gets a text column
// after the declared ones. Column dragging (AllowDragColumn) is kept as a setting only.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.DataGrid
{
    public class SfDataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfDataGrid), propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty AutoGenerateColumnsProperty =
            BindableProperty.Create(nameof(AutoGenerateColumns), typeof(bool), typeof(SfDataGrid), true, propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty AllowDragColumnProperty =
            BindableProperty.Create(nameof(AllowDragColumn), typeof(bool), typeof(SfDataGrid), false);

        public static readonly BindableProperty HeaderHeightProperty =
            BindableProperty.Create(nameof(HeaderHeight), typeof(double), typeof(SfDataGrid), 48d, propertyChanged: OnLayoutChanged);

        readonly Grid grid = new();

        public SfDataGrid()
        {
            Columns.CollectionChanged += (_, _) => Rebuild();
            Content = new ScrollView { Orientation = ScrollOrientation.Both, Content = grid };
        }

        public event EventHandler<DataGridCellTappedEventArgs> CellTapped;

        public ObservableCollection<DataGridColumn> Columns { get; } = [];

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public bool AutoGenerateColumns
        {
            get => (bool)GetValue(AutoGenerateColumnsProperty);
            set => SetValue(AutoGenerateColumnsProperty, value);
        }

        public bool AllowDragColumn
        {
            get => (bool)GetValue(AllowDragColumnProperty);
            set => SetValue(AllowDragColumnProperty, value);
        }

        public double HeaderHeight
        {
            get => (double)GetValue(HeaderHeightProperty);
            set => SetValue(HeaderHeightProperty, value);
        }

        /// <summary>
        /// Each change clears the grid and creates a view for every item and every column at once.
        /// Syncfusion's SfDataGrid virtualizes and reuses rows, so a large ItemsSource costs far
        /// more here than in the library.
        /// </summary>
        void Rebuild()
        {
            var items = ItemsSource?.Cast<object>().ToList() ?? [];
            var columns = Columns.Concat(GeneratedColumns(items)).ToList();
            grid.Children.Clear();
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.RowDefinitions.Add(new RowDefinition(HeaderHeight));
            foreach (var column in columns)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
                grid.Add(new Label { Text = column.HeaderText ?? column.MappingName, Padding = 5, VerticalOptions = LayoutOptions.Center }, grid.ColumnDefinitions.Count - 1, 0);
            }
            for (var row = 0; row < items.Count; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
                for (var col = 0; col < columns.Count; col++)
                {
                    var cell = columns[col].CreateCell();
                    cell.BindingContext = items[row];
                    var tapped = new DataGridCell(row, col, items[row], columns[col]);
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (_, _) => CellTapped?.Invoke(this, new DataGridCellTappedEventArgs(tapped));
                    cell.GestureRecognizers.Add(tap);
                    grid.Add(cell, col, row + 1);
                }
            }
        }

        List<DataGridColumn> GeneratedColumns(List<object> items)
        {
            var generatedColumns = new List<DataGridColumn>();
            if (!AutoGenerateColumns || items.Count == 0)
                return generatedColumns;
            var mapped = Columns.Select(c => c.MappingName).ToHashSet();
            foreach (var property in items[0].GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (property.GetIndexParameters().Length == 0 && !mapped.Contains(property.Name))
                    generatedColumns.Add(new DataGridTextColumn { HeaderText = property.Name, MappingName = property.Name });
            return generatedColumns;
        }

        void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var dataGrid = (SfDataGrid)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= dataGrid.OnItemsCollectionChanged;
            if (newValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += dataGrid.OnItemsCollectionChanged;
            dataGrid.Rebuild();
        }

        static void OnLayoutChanged(BindableObject bindable, object oldValue, object newValue) => ((SfDataGrid)bindable).Rebuild();
    }
}
