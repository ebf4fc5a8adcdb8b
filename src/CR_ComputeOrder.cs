/*
 * Loads rows from a server query object into an editable grid, then lets the user renumber, clear,
 * print and save them by posting the whole grid table to an insert object. The Load handler runs
 * first. It sets the query and insert object codes and the style code, initializes the input
 * controls, restores control state, and then queries. Toolbar clicks are dispatched by each
 * button's Tag string to the print, save, clear, help or exit operations. Query and save follow
 * the same pattern: build a request DataSet from an operation code, call the web service, and on
 * failure show the message from the response's Exception table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Frm;

namespace ZENLEREX.Client.CR
{
    /// <summary>
    /// 计算排列提示设定
    /// </summary>
	public class CR_ComputeOrder : FrmBaseInput
	{  
        /// <summary>
        /// Panel1
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// 工具栏
        /// </summary>
        public  System.Windows.Forms.ToolBar toolBarBase;
        /// <summary>
        /// 打印设置按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton PrintSetButton;
        /// <summary>
        /// 打印按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton PrintButton;
        /// <summary>
        /// 打印预览按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton PrintViewButton;
        /// <summary>
        /// 工具条按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton toolBarButton;
        /// <summary>
        /// ImageList
        /// </summary>
        public System.Windows.Forms.ImageList imageListBase;
        /// <summary>
        /// 系统帮助按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton SysHelpButton;
        /// <summary>
        /// 退出按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton ExitButton;
        /// <summary>
        /// 输入行网格
        /// </summary>
        private ZENLEREX.Win.UserControl.GridInput gridInputAddRow;
        /// <summary>
        /// Panel2
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// 快捷保存按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton SaveButton;
        /// <summary>
        /// 快捷清除按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton ClearButton;
        /// <summary>
        /// 工具条按钮
        /// </summary>
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        #region ==============================控件组外观编码
        /// <summary>
        /// 控件组外观编码
        /// </summary>
        private string _InputControlsStylesCode = string.Empty;
        /// <summary>
        /// 控件组外观编码
        /// </summary>
        [Description("控件组外观编码"), Category("新增")]
        public string InputControlsStylesCode
        {
            // Read by the initialization and all three print operations, so it ties the grid
            // layout and the print settings to one code.
            get { return _InputControlsStylesCode; }
            set { _InputControlsStylesCode = value; }
        }
        #endregion
        #region ==============================QueryDialog选择数据窗体参数数
        /// <summary>
        /// 查询条件代码
        /// </summary>
        private string _QueryConditionCode = string.Empty;
        /// <summary>
        /// 查询条件代码
        /// </summary>
        [Description("查询条件代码"), Category("新增")]
        public string QueryConditionCode
        {
            get { return _QueryConditionCode; }
            set { _QueryConditionCode = value; }
        }
        /// <summary>
        /// 查询条件名称
        /// </summary>
        private string _QueryConditionName = string.Empty;
        /// <summary>
        /// 查询条件名称
        /// </summary>
        [Description("查询条件名称"), Category("新增")]
        public string QueryConditionName
        {
            get { return _QueryConditionName; }
            set { _QueryConditionName = value; }
        }
        /// <summary>
        /// 查询条件代码内容
        /// </summary>
        private string _QueryConditionCodeText = string.Empty;
        /// <summary>
        /// 查询条件代码内容
        /// </summary>
        [Description("查询条件代码内容"), Category("新增")]
        public string QueryConditionCodeText
        {
            get { return _QueryConditionCodeText; }
            set { _QueryConditionCodeText = value; }
        }
        /// <summary>
        /// 查询条件名称内容
        /// </summary>
        private string _QueryConditionNameText = string.Empty;
        /// <summary>
        /// 查询条件名称内容
        /// </summary>
        [Description("查询条件名称内容"), Category("新增")]
        public string QueryConditionNameText
        {
            get { return _QueryConditionNameText; }
            set { _QueryConditionNameText = value; }
        }
        #endregion
        #region ==============================OperationObject
        /// <summary>
        /// Server端进行查询操作的对象代码
        /// </summary>
        private string _ServerQueryOperationObjectCode = string.Empty;
        /// <summary>
        /// Server端进行查询操作的对象代码
        /// </summary>
        [Description("Server端进行查询操作的对象代码"), Category("新增")]
        public string ServerQueryOperationObjectCode
        {
            // Assigned in the Load handler and read by QueryOperation, which passes it to
            // CreatInDataSet to build the request.
            get { return _ServerQueryOperationObjectCode; }
            set { _ServerQueryOperationObjectCode = value; }
        }

        /// <summary>
        /// Server端进行插入操作的对象代码
        /// </summary>
        private string _ServerInsertOperationObjectCode = string.Empty;
        /// <summary>
        /// Server端进行插入操作的对象代码
        /// </summary>
        [Description("Server端进行插入操作的对象代码"), Category("新增")]
        public string ServerInsertOperationObjectCode
        {
            // Assigned in the Load handler and read by SaveButtonOperation to build the request
            // that carries the grid rows.
            get { return _ServerInsertOperationObjectCode; }
            set { _ServerInsertOperationObjectCode = value; }
        }
        /// <summary>
        /// Server端进行修改操作的对象代码
        /// </summary>
        private string _ServerUpdateOperationObjectCode = string.Empty;
        /// <summary>
        /// Server端进行修改操作的对象代码
        /// </summary>
        [Description("Server端进行修改操作的对象代码"), Category("新增")]
        public string ServerUpdateOperationObjectCode
        {
            get { return _ServerUpdateOperationObjectCode; }
            set { _ServerUpdateOperationObjectCode = value; }
        }

        /// <summary>
        /// Server端进行删除操作的对象代码
        /// </summary>
        private string _ServerDelOperationObjectCode = string.Empty;
        /// <summary>
        /// Server端进行删除操作的对象代码
        /// </summary>
        [Description("Server端进行删除操作的对象代码"), Category("新增")]
        public string ServerDelOperationObjectCode
        {
            get { return _ServerDelOperationObjectCode; }
            set { _ServerDelOperationObjectCode = value; }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        private System.Data.DataSet _QueryCondition;
        /// <summary>
        /// 查询条件
        /// </summary>
        [Description("查询条件"), Category("新增")]
        public System.Data.DataSet ServerQueryCondition
        {
            get { return _QueryCondition; }
            set { _QueryCondition = value; }
        }

        #endregion
        /// <summary>
        /// 必输字段保存列索引
        /// </summary>
        private string _OperationColumnID = string.Empty;
        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 构造
        /// </summary>
		public CR_ComputeOrder()
		{
			// Only builds the controls here; codes and data are set later, in the Load handler.
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when called through Dispose() and false from the finalizer;
			// managed components are released only in the first case.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs on both paths so the base form always frees its own resources.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Places the toolbar in the top panel and the grid filling the second panel. It gives each
		/// toolbar button the Tag string that toolBarBase_ButtonClick switches on, and wires the
		/// grid's AfterAddRow to the OrderID numbering handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CR_ComputeOrder));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBarBase = new System.Windows.Forms.ToolBar();
            this.PrintSetButton = new System.Windows.Forms.ToolBarButton();
            this.PrintButton = new System.Windows.Forms.ToolBarButton();
            this.PrintViewButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton = new System.Windows.Forms.ToolBarButton();
            this.SaveButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.SysHelpButton = new System.Windows.Forms.ToolBarButton();
            this.ExitButton = new System.Windows.Forms.ToolBarButton();
            this.imageListBase = new System.Windows.Forms.ImageList(this.components);
            this.gridInputAddRow = new ZENLEREX.Win.UserControl.GridInput();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ClearButton = new System.Windows.Forms.ToolBarButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInputAddRow)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.toolBarBase);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 42);
            this.panel1.TabIndex = 13;
            // 
            // toolBarBase
            // 
            this.toolBarBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.toolBarBase.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarBase.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                            this.PrintSetButton,
                                                                                            this.PrintButton,
                                                                                            this.PrintViewButton,
                                                                                            this.toolBarButton,
                                                                                            this.ClearButton,
                                                                                            this.SaveButton,
                                                                                            this.toolBarButton3,
                                                                                            this.SysHelpButton,
                                                                                            this.ExitButton});
            this.toolBarBase.ButtonSize = new System.Drawing.Size(37, 39);
            this.toolBarBase.Divider = false;
            this.toolBarBase.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarBase.DropDownArrows = true;
            this.toolBarBase.ImageList = this.imageListBase;
            this.toolBarBase.Location = new System.Drawing.Point(10, 1);
            this.toolBarBase.Name = "toolBarBase";
            this.toolBarBase.ShowToolTips = true;
            this.toolBarBase.Size = new System.Drawing.Size(465, 43);
            this.toolBarBase.TabIndex = 13;
            this.toolBarBase.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBase_ButtonClick);
            // 
            // PrintSetButton
            // 
            this.PrintSetButton.ImageIndex = 1;
            this.PrintSetButton.Tag = "PrintSetButton";
            this.PrintSetButton.Text = "设置";
            this.PrintSetButton.ToolTipText = "打印设置";
            // 
            // PrintButton
            // 
            this.PrintButton.ImageIndex = 0;
            this.PrintButton.Tag = "PrintButton";
            this.PrintButton.Text = "打印";
            this.PrintButton.ToolTipText = "打印当前表格内容";
            // 
            // PrintViewButton
            // 
            this.PrintViewButton.ImageIndex = 2;
            this.PrintViewButton.Tag = "PrintViewButton";
            this.PrintViewButton.Text = "预览";
            this.PrintViewButton.ToolTipText = "打印预览";
            // 
            // toolBarButton
            // 
            this.toolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SaveButton
            // 
            this.SaveButton.ImageIndex = 12;
            this.SaveButton.Tag = "SaveButton";
            this.SaveButton.Text = "保存";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SysHelpButton
            // 
            this.SysHelpButton.ImageIndex = 9;
            this.SysHelpButton.Tag = "SysHelpButton";
            this.SysHelpButton.Text = "帮助";
            this.SysHelpButton.ToolTipText = "系统帮助信息(F1)";
            // 
            // ExitButton
            // 
            this.ExitButton.ImageIndex = 10;
            this.ExitButton.Tag = "ExitButton";
            this.ExitButton.Text = "退出";
            // 
            // imageListBase
            // 
            this.imageListBase.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListBase.ImageSize = new System.Drawing.Size(20, 20);
            this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
            this.imageListBase.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(221)), ((System.Byte)(231)));
            // 
            // gridInputAddRow
            // 
            this.gridInputAddRow.AllowAddNew = true;
            this.gridInputAddRow.AllowDelete = true;
            this.gridInputAddRow.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.gridInputAddRow.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gridInputAddRow.CellButtonImage = ((System.Drawing.Image)(resources.GetObject("gridInputAddRow.CellButtonImage")));
            this.gridInputAddRow.Colmns = null;
            this.gridInputAddRow.ColumnInfo = "5,1,0,0,0,75,Columns:";
            this.gridInputAddRow.CopyOperation = false;
            this.gridInputAddRow.DataRows = 8;
            this.gridInputAddRow.DataTableName = "";
            this.gridInputAddRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInputAddRow.FixedRowHeigth = 21;
            this.gridInputAddRow.GridDataSource = null;
            this.gridInputAddRow.GridStylesCode = "";
            this.gridInputAddRow.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.gridInputAddRow.Location = new System.Drawing.Point(0, 0);
            this.gridInputAddRow.Name = "gridInputAddRow";
            this.gridInputAddRow.OperationState = 0;
            this.gridInputAddRow.Print = false;
            this.gridInputAddRow.ReferenceDataOperation = false;
            this.gridInputAddRow.Resume = true;
            this.gridInputAddRow.ReturnData = true;
            this.gridInputAddRow.RowHeigth = 21;
            this.gridInputAddRow.Rows.Count = 9;
            this.gridInputAddRow.Rows.DefaultSize = 18;
            this.gridInputAddRow.SelectColumnName = "";
            this.gridInputAddRow.ShowDelete = false;
            this.gridInputAddRow.ShowErrMessage = false;
            this.gridInputAddRow.ShowFixedRowInput = false;
            this.gridInputAddRow.ShowInsert = false;
            this.gridInputAddRow.ShowSelectColumn = false;
            this.gridInputAddRow.ShowSumGrid = false;
            this.gridInputAddRow.Size = new System.Drawing.Size(464, 216);
            this.gridInputAddRow.StyleInfo = "Normal{Font:宋体, 9pt;}" +
                "\tAlternate{}\tFixed{BackColor:Control;ForeColor:ControlText;Border:Flat,1,Control" +
                "Dark,Both;}\tHighlight{BackColor:Highlight;ForeColor:HighlightText;}\tFocus{}\tEdito" +
                "r{}\tSearch{BackColor:Highlight;ForeColor:HighlightText;}\tFrozen{BackColor:Beige;" +
                "}\tNewRow{}\tEmptyArea{BackColor:AppWorkspace;Border:Flat,1,ControlDarkDark,Both;}\t" +
                "GrandTotal{BackColor:Black;ForeColor:White;}\tSubtotal0{BackColor:ControlDarkDar" +
                "k;ForeColor:White;}\tSubtotal1{BackColor:ControlDarkDark;ForeColor:White;}\tSubto" +
                "tal2{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal3{BackColor:ControlDark" +
                "Dark;ForeColor:White;}\tSubtotal4{BackColor:ControlDarkDark;ForeColor:White;}\tSub" +
                "total5{BackColor:ControlDarkDark;ForeColor:White;}\tSelectedColumnHeader{}\tSelecte" +
                "dRowHeader{}\t";
            this.gridInputAddRow.StylesData = null;
            this.gridInputAddRow.StylesDataColmns = null;
            this.gridInputAddRow.StylesDatas = null;
            this.gridInputAddRow.SumGridBackColor = System.Drawing.Color.Empty;
            this.gridInputAddRow.SumLabel = "";
            this.gridInputAddRow.TabIndex = 16;
            this.gridInputAddRow.AfterAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.gridInputAddRow_AfterAddRow);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.gridInputAddRow);
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(464, 216);
            this.panel2.TabIndex = 17;
            // 
            // ClearButton
            // 
            this.ClearButton.ImageIndex = 5;
            this.ClearButton.Tag = "ClearButton";
            this.ClearButton.Text = "全清";
            // 
            // CR_ComputeOrder
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(236)), ((System.Byte)(243)));
            this.ClientSize = new System.Drawing.Size(464, 293);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CR_ComputeOrder";
            this.StateExplain = false;
            this.Load += new System.EventHandler(this.CR_ComputeOrder_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInputAddRow)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


		#region 操作


        /// <summary>
        /// 主程序加载后运行的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CR_ComputeOrder_Load(object sender, System.EventArgs e)
        {
            // These codes must be set before QueryOperation runs, since it reads the query code to
            // build its request.
            this.ServerQueryOperationObjectCode = "CR_ComputeOrder_QueryAll";
            this.ServerInsertOperationObjectCode = "CR_ComputeOrder_Insert";
            this.InputControlsStylesCode = "CR_ComputeOrder";//界面代码（外观）
            // The style code is set on the line above so initialization loads the layout for this
            // form; 0 is passed as given.
            this.CommonlyInputInitialize(this.InputControlsStylesCode, 0);
            CommonProcess CP = new CommonProcess();
            CP.InputControlResume(this);
            // Runs last, after the controls are initialized and restored, so the fetched table
            // binds to a grid whose columns already exist.
            this.QueryOperation();

        }
        /// <summary>
        /// 工具栏按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBarBase_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // The two separator buttons have no Tag; returning here avoids calling ToString on
            // null.
            if (e.Button.Tag == null)
            {
                return;
            }
            // A Tag that matches no case falls through and does nothing.
            switch (e.Button.Tag.ToString())
            {
                case "SysHelpButton"://系统帮助按钮
                    // Help comes through the same handling as the F1 key. Sending the key with
                    // SendKeys reaches nothing under Mono, so that handling is called directly.
                    this.HelpOperation();
                    break;
                case "ExitButton"://退出按钮
                    // Moves the cursor to the header row before closing, as SaveButtonOperation
                    // does before copying.
                    this.gridInputAddRow.Row = 0;
                    this.Close();
                    break;
                case "PrintSetButton"://打印设置按钮
                    this.PrintSetButtonOperation();
                    break;
                case "PrintButton"://打印按钮
                    this.PrintButtonOperation();
                    break;
                case "PrintViewButton"://打印预览按钮
                    this.PrintViewButtonOperation();
                    break;
                case "SaveButton"://保存按钮
                    this.SaveButtonOperation();
                    break;
                case "ClearButton"://全清按钮
                    this.ClearButtonOperation();
                    break;
            }
        }

        /// <summary>
        /// 打印设置按钮
        /// </summary>
        private void PrintSetButtonOperation()
        {
            // Print settings are keyed by the same style code that laid out the grid.
            this.PrintSetupOperation(this.InputControlsStylesCode);
        }

        /// <summary>
        ///打印预览按钮
        /// </summary>
        private void PrintViewButtonOperation()
        {
            // Preview and print both receive the grid itself, so the output is the grid's current
            // content, edits included.
            this.PrintViewOperation(this.InputControlsStylesCode, this.gridInputAddRow);
        }

        /// <summary>
        /// 打印按钮
        /// </summary>
        private void PrintButtonOperation()
        {
            this.PrintOperation(this.InputControlsStylesCode, this.gridInputAddRow);
        }
        /// <summary>
        /// 功能权限控制函数，控制该操作员是否可以操在此窗口代码所设定的内容
        /// </summary>
        /// <returns>成功返回true失败返回false</returns>
        private Boolean SecurityOperation()
        {
            // The permission check is keyed by this fixed form name, not by
            // InputControlsStylesCode; changing one leaves the other unaffected.
            String MethodName = "CR_ComputeOrder";
            return CommonFunction.Security(MethodName);
        }
        /// <summary>
        /// 数据查询操作
        /// </summary>
        public void QueryOperation()
        {
            ZENLEREX.Win.Common.AccessDataSet ADS = new AccessDataSet();
            // The request carries only the operation object code; no filter from
            // ServerQueryCondition is added to it.
            System.Data.DataSet DataInRow = ADS.CreatInDataSet(this.ServerQueryOperationObjectCode);
            // Created up front here, while SaveButtonOperation starts from null; in both methods
            // the service fills it through ref.
            System.Data.DataSet DataOutRow = new System.Data.DataSet();
            //判断调用是否成功
            if (StaticVariable.sZENLEREXWebService.Execute(DataInRow, ref DataOutRow))
            {
                // Binds the grid to the response table named BaseSetDataTable. A response without
                // that table would give the grid a null source.
                this.gridInputAddRow.GridDataSource = DataOutRow.Tables["BaseSetDataTable"];
            }
            else
            {
                // Expects the service to put at least one row with a Message column into an
                // Exception table whenever it reports failure.
                MessageWindow.Show(DataOutRow.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// 保存按钮操作
        /// </summary>
        private void SaveButtonOperation()
        {
            // Moving the cursor to the header row before copying ends any cell edit still in
            // progress, so the typed value reaches GridDataSource before it is copied.
            this.gridInputAddRow.Row = 0;
            ZENLEREX.Win.Common.AccessDataSet ADS = new AccessDataSet();
            // The insert request uses the insert object code but is otherwise built the same way
            // as the query request.
            System.Data.DataSet DataInRow = ADS.CreatInDataSet(this.ServerInsertOperationObjectCode);
            // A copy is needed because the bound table already belongs to the query's response
            // DataSet. A DataTable can belong to only one DataSet, so adding the bound table
            // itself would throw.
            System.Data.DataTable dt = this.gridInputAddRow.GridDataSource.Copy();
            DataInRow.Tables.Add(dt);
            System.Data.DataSet DataOutRow = null;
            // The whole table is sent, including rows the user did not change; the server object
            // decides how to store them.
            if (StaticVariable.sZENLEREXWebService.Execute(DataInRow, ref DataOutRow))
            {
                // Success only shows a message; the grid is not requeried, so it keeps the rows
                // exactly as edited.
                MessageWindow.Show("保存完毕！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Same failure handling as QueryOperation; here DataOutRow exists only if the
                // service assigned it through ref.
                MessageWindow.Show(DataOutRow.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 全清按钮操作
        /// </summary>
        private void ClearButtonOperation()
        {
            // Keeps only the fixed header rows. For example, with 1 fixed row and 8 data rows,
            // Count goes from 9 to 1.
            this.gridInputAddRow.Rows.Count = this.gridInputAddRow.Rows.Fixed;
        }

        #endregion

        /// <summary>
        /// Keeps OrderID as a running sequence by numbering each newly added row from the row above
        /// it.
        /// </summary>
        private void gridInputAddRow_AfterAddRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Uses the cursor row, not e.Row. Row 1 is the first data row under the single fixed
            // row, so the sequence starts at 1 there.
            if (this.gridInputAddRow.Row == 1)
            {
                this.gridInputAddRow[this.gridInputAddRow.Row, "OrderID"] = 1;
            }
            else
            {
                // Example: if the row above holds OrderID 3, the new row gets 4. int.Parse throws
                // if that cell is empty or not numeric.
                this.gridInputAddRow[this.gridInputAddRow.Row, "OrderID"] = int.Parse(this.gridInputAddRow[this.gridInputAddRow.Row - 1, "OrderID"].ToString()) + 1;                
            }
        }

	}
}
