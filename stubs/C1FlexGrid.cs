// Stand-in for ComponentOne's grid control (C1.Win.C1FlexGrid), which no package registry serves.
// A DataGridView with only the members this client calls, in C1's meaning: the fixed header row is
// row 0 and data rows count from 1; the fixed column is column 0 and data columns count from 1.
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowMergingEnum { Spill }

    public enum AllowSortingEnum { None }

    public enum KeyActionEnum { None }

    [Flags]
    public enum PrintGridFlags { None = 0, ShowPreviewDialog = 1 }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; private set; }
        public int Col { get; private set; }
    }

    public class C1FlexGrid : DataGridView
    {
        public C1FlexGrid()
        {
            AutoGenerateColumns = false;
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            PrintParameters = new GridPrinter(this);
        }

        public AllowMergingEnum AllowMerging { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        public KeyActionEnum KeyActionEnter { get; set; }
        public Image CellButtonImage { get; set; }
        public string StyleInfo { get; set; }
        private string _ColumnInfo;

        /// <summary>The column layout; its first field is the column count, the fixed column included.</summary>
        public string ColumnInfo
        {
            get { return _ColumnInfo; }
            set
            {
                _ColumnInfo = value;
                Cols.Count = int.Parse(value.Split(',')[0]);
            }
        }

        public new RowCollection Rows { get; private set; }
        public ColumnCollection Cols { get; private set; }
        public GridPrinter PrintParameters { get; private set; }

        /// <summary>Raised when the user starts a new row at the bottom of the grid.</summary>
        public event RowColEventHandler AfterAddRow;

        public bool AllowAddNew
        {
            get { return AllowUserToAddRows; }
            set { AllowUserToAddRows = value; }
        }

        public bool AllowDelete
        {
            get { return AllowUserToDeleteRows; }
            set { AllowUserToDeleteRows = value; }
        }

        /// <summary>The DataGridView's rows, without the new-row template.</summary>
        internal int DataRowCount
        {
            get { return base.Rows.Count - (NewRowIndex >= 0 ? 1 : 0); }
        }

        /// <summary>The cursor row; set to a fixed row, it ends the edit in progress.</summary>
        public int Row
        {
            get { return CurrentCell == null ? -1 : CurrentCell.RowIndex + Rows.Fixed; }
            set
            {
                if (value >= Rows.Fixed)
                {
                    CurrentCell = base.Rows[value - Rows.Fixed].Cells[CurrentCell == null ? 0 : CurrentCell.ColumnIndex];
                    return;
                }
                CommitEdit(DataGridViewDataErrorContexts.Commit);
                if (DataSource != null)
                {
                    BindingContext[DataSource].EndCurrentEdit();
                }
                CurrentCell = null;
            }
        }

        public object this[int row, string colName]
        {
            get { return base.Rows[row - Rows.Fixed].Cells[colName].Value; }
            set { base.Rows[row - Rows.Fixed].Cells[colName].Value = value; }
        }

        private bool _AddingRow;

        /// <summary>
        /// The user has moved onto the new-row template. A bound grid adds the row to its DataTable
        /// itself (Mono's AddNew loses the row or the column here), then puts the cursor on it.
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            // Mono raises UserAddedRow again while the row is being added.
            if (_AddingRow)
            {
                return;
            }
            _AddingRow = true;
            try
            {
                int col = CurrentCell.ColumnIndex;
                DataTable table = DataSource as DataTable;
                if (table == null)
                {
                    base.OnUserAddedRow(e);
                }
                else
                {
                    table.Rows.Add(table.NewRow());
                    CurrentCell = base.Rows[NewRowIndex - 1].Cells[col];
                }
            }
            finally
            {
                _AddingRow = false;
            }
            if (AfterAddRow != null)
            {
                AfterAddRow(this, new RowColEventArgs(Row, CurrentCell.ColumnIndex + Cols.Fixed));
            }
        }

        public bool PrintGrid(string docName, PrintGridFlags flags)
        {
            PrintDocument document = PrintParameters.PrintDocument;
            document.DocumentName = docName;
            if ((flags & PrintGridFlags.ShowPreviewDialog) == 0)
            {
                document.Print();
                return true;
            }
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = document;
                preview.ShowDialog();
            }
            return true;
        }
    }

    public class RowCollection
    {
        private C1FlexGrid _Grid;

        internal RowCollection(C1FlexGrid grid) { _Grid = grid; }

        public int Fixed
        {
            get { return 1; }
        }

        public int DefaultSize
        {
            get { return _Grid.RowTemplate.Height; }
            set { _Grid.RowTemplate.Height = value; }
        }

        /// <summary>Fixed plus data rows; set, it adds or removes data rows (bound, through the data source).</summary>
        public int Count
        {
            get { return Fixed + _Grid.DataRowCount; }
            set
            {
                DataGridViewRowCollection rows = ((DataGridView)_Grid).Rows;
                // Else Mono moves the cursor onto the new-row template as rows go, as if the user did.
                _Grid.CurrentCell = null;
                while (_Grid.DataRowCount > value - Fixed)
                {
                    DataGridViewRow row = rows[_Grid.DataRowCount - 1];
                    if (row.DataBoundItem is DataRowView)
                    {
                        ((DataRowView)row.DataBoundItem).Delete();
                    }
                    else
                    {
                        rows.Remove(row);
                    }
                }
                if (_Grid.DataRowCount < value - Fixed)
                {
                    rows.Add(value - Fixed - _Grid.DataRowCount);
                }
            }
        }
    }

    public class ColumnCollection
    {
        private C1FlexGrid _Grid;

        internal ColumnCollection(C1FlexGrid grid) { _Grid = grid; }

        public int Fixed
        {
            get { return 1; }
        }

        public int Count
        {
            get { return Fixed + _Grid.ColumnCount; }
            set { _Grid.ColumnCount = value - Fixed; }
        }

        public Column this[int index]
        {
            get { return new Column(_Grid.Columns[index - Fixed]); }
        }
    }

    public class Column
    {
        private DataGridViewColumn _Column;

        internal Column(DataGridViewColumn column) { _Column = column; }

        /// <summary>The column's name, which is also the field it is bound to.</summary>
        public string Name
        {
            get { return _Column.Name; }
            set { _Column.Name = value; _Column.DataPropertyName = value; }
        }

        public string Caption
        {
            get { return _Column.HeaderText; }
            set { _Column.HeaderText = value; }
        }

        public int Width
        {
            get { return _Column.Width; }
            set { _Column.Width = value; }
        }
    }

    /// <summary>Prints the captions and the data rows on the document's MarginBounds, more pages as needed.</summary>
    public class GridPrinter
    {
        private C1FlexGrid _Grid;
        private int _NextRow;

        internal GridPrinter(C1FlexGrid grid)
        {
            _Grid = grid;
            PrintDocument = new PrintDocument();
            PrintDocument.BeginPrint += delegate { _NextRow = 0; };
            PrintDocument.PrintPage += PrintPage;
        }

        public PrintDocument PrintDocument { get; private set; }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // Drawn in points (MarginBounds is in hundredths of an inch): Mono places printed text
            // in points whatever the page unit says.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            float left = e.MarginBounds.Left * 0.72f;
            float y = e.MarginBounds.Top * 0.72f;
            float height = _Grid.Font.GetHeight(e.Graphics) + 3;
            DrawLine(e.Graphics, left, ref y, height, -1);
            while (_NextRow < _Grid.DataRowCount && y + height <= e.MarginBounds.Bottom * 0.72f)
            {
                DrawLine(e.Graphics, left, ref y, height, _NextRow++);
            }
            e.HasMorePages = _NextRow < _Grid.DataRowCount;
        }

        /// <summary>Draws one line: the captions (row -1) or a data row's values.</summary>
        private void DrawLine(Graphics g, float x, ref float y, float height, int row)
        {
            foreach (DataGridViewColumn col in _Grid.Columns)
            {
                object text = row < 0 ? col.HeaderText : ((DataGridView)_Grid).Rows[row].Cells[col.Index].Value;
                g.DrawString(Convert.ToString(text), _Grid.Font, Brushes.Black, x, y);
                x += col.Width;
            }
            y += height;
        }
    }
}
