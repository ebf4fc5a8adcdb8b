/*
 * A C1FlexGrid whose Colmns setter builds the data columns from a definition table and whose
 * GridDataSource binds a DataTable; the other properties only hold settings and have no logic
 * here. FrmBaseInput sets Colmns from a Styles XML file, and CommonProcess clears GridDataSource
 * and the data rows when Resume is set.
 */
using System;
using System.Data;
using System.Drawing;

namespace ZENLEREX.Win.UserControl
{
    /// <summary>
    /// 输入网格
    /// </summary>
    public class GridInput : C1.Win.C1FlexGrid.C1FlexGrid
    {
        /// <summary>
        /// 列定义
        /// </summary>
        private DataTable _Colmns;
        /// <summary>
        /// 列定义: one row a data column (ColumnName, Caption, Width)
        /// </summary>
        public DataTable Colmns
        {
            get { return _Colmns; }
            set
            {
                _Colmns = value;
                // A null definition is stored, but the grid's existing columns are left as they
                // are.
                if (value == null)
                {
                    return;
                }
                // Count includes the fixed column, so the data columns follow it: with Cols.Fixed
                // 1 and three definition rows, Count becomes 4 and definition rows 0–2 fill grid
                // columns 1–3.
                this.Cols.Count = this.Cols.Fixed + value.Rows.Count;
                for (int i = 0; i < value.Rows.Count; i++)
                {
                    C1.Win.C1FlexGrid.Column col = this.Cols[this.Cols.Fixed + i];
                    // Setting Name also sets the field the column is bound to, so ColumnName must
                    // match a column of the bound DataTable for its data to show.
                    col.Name = value.Rows[i]["ColumnName"].ToString();
                    col.Caption = value.Rows[i]["Caption"].ToString();
                    // Width must convert to an integer; a missing or non-numeric value throws, and
                    // the columns before it stay already set.
                    col.Width = Convert.ToInt32(value.Rows[i]["Width"]);
                }
            }
        }
        /// <summary>
        /// 数据源: the bound DataTable
        /// </summary>
        public DataTable GridDataSource
        {
            // Returns null when nothing is bound or when the bound source is not a DataTable, such
            // as a DataView.
            get { return this.DataSource as DataTable; }
            set { this.DataSource = value; }
        }
        /// <summary>复制操作</summary>
        public bool CopyOperation { get; set; }
        /// <summary>数据行数</summary>
        public int DataRows { get; set; }
        /// <summary>数据表名</summary>
        public string DataTableName { get; set; }
        /// <summary>固定行高</summary>
        public int FixedRowHeigth { get; set; }
        /// <summary>网格外观编码</summary>
        public string GridStylesCode { get; set; }
        /// <summary>操作状态</summary>
        public int OperationState { get; set; }
        /// <summary>打印</summary>
        public bool Print { get; set; }
        /// <summary>参照数据操作</summary>
        public bool ReferenceDataOperation { get; set; }
        /// <summary>复位: InputControlResume empties the grid</summary>
        public bool Resume { get; set; }
        /// <summary>返回数据</summary>
        public bool ReturnData { get; set; }
        /// <summary>行高</summary>
        public int RowHeigth { get; set; }
        /// <summary>选择列名</summary>
        public string SelectColumnName { get; set; }
        /// <summary>显示删除</summary>
        public bool ShowDelete { get; set; }
        /// <summary>显示错误信息</summary>
        public bool ShowErrMessage { get; set; }
        /// <summary>显示固定行输入</summary>
        public bool ShowFixedRowInput { get; set; }
        /// <summary>显示插入</summary>
        public bool ShowInsert { get; set; }
        /// <summary>显示选择列</summary>
        public bool ShowSelectColumn { get; set; }
        /// <summary>显示合计网格</summary>
        public bool ShowSumGrid { get; set; }
        /// <summary>外观数据</summary>
        public DataTable StylesData { get; set; }
        /// <summary>外观数据列</summary>
        public DataTable StylesDataColmns { get; set; }
        /// <summary>外观数据集</summary>
        public DataSet StylesDatas { get; set; }
        /// <summary>合计网格背景色</summary>
        public Color SumGridBackColor { get; set; }
        /// <summary>合计标签</summary>
        public string SumLabel { get; set; }
    }
}
