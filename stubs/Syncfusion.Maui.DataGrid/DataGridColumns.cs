// Stand-in for Syncfusion.Maui.DataGrid (namespace Syncfusion.Maui.DataGrid): the grid's columns,
// as InternationalPaymentBulkView.xaml declares them (HeaderText, MappingName, CellTemplate).
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.DataGrid
{
    /// <summary>One column: its header text and the item property it shows.</summary>
    public abstract class DataGridColumn : BindableObject
    {
        public string HeaderText { get; set; }

        public string MappingName { get; set; }

        /// <summary>The view for one cell; its BindingContext is the row's item.</summary>
        internal abstract View CreateCell();
    }

    /// <summary>A column whose cells are made from CellTemplate.</summary>
    public class DataGridTemplateColumn : DataGridColumn
    {
        public DataTemplate CellTemplate { get; set; }

        internal override View CreateCell()
        {
            var content = CellTemplate?.CreateContent();
            return content as View ?? (content as ViewCell)?.View ?? new ContentView();
        }
    }

    /// <summary>A column the grid adds for an item property no declared column maps (AutoGenerateColumns).</summary>
    public class DataGridTextColumn : DataGridColumn
    {
        internal override View CreateCell()
        {
            var label = new Label { Padding = 5, VerticalOptions = LayoutOptions.Center };
            label.SetBinding(Label.TextProperty, MappingName);
            return label;
        }
    }

    /// <summary>The tapped cell: RowIndex is the item's index in ItemsSource, ColumnIndex the column's index in Columns.</summary>
    public class DataGridCell
    {
        internal DataGridCell(int rowIndex, int columnIndex, object rowData, DataGridColumn column)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            RowData = rowData;
            Column = column;
        }

        public int RowIndex { get; }

        public int ColumnIndex { get; }

        public object RowData { get; }

        public DataGridColumn Column { get; }
    }

    public class DataGridCellTappedEventArgs : EventArgs
    {
        internal DataGridCellTappedEventArgs(DataGridCell cell) => Cell = cell;

        public DataGridCell Cell { get; }
    }
}
