using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Win.Frm
{
    /// <summary>
    /// 输入窗体基类
    /// </summary>
    public class FrmBaseInput : Form
    {
        /// <summary>
        /// 状态说明
        /// </summary>
        public bool StateExplain { get; set; }
        /// <summary>
        /// 窗体的页面设置: what print setup chooses, preview and print use
        /// </summary>
        private PageSettings _PageSettings = new PageSettings();

        /// <summary>
        /// 输入控件初始化: hands the columns of Styles/&lt;code&gt;.xml and the state to every GridInput on the form
        /// </summary>
        public void CommonlyInputInitialize(string StylesCode, int OperationState)
        {
            DataSet styles = new DataSet();
            styles.ReadXml(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Styles"), StylesCode + ".xml"));
            foreach (GridInput grid in CommonProcess.GridInputs(this))
            {
                grid.OperationState = OperationState;
                grid.Colmns = styles.Tables["Colmns"];
            }
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public void PrintSetupOperation(string StylesCode)
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.PageSettings = _PageSettings;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public void PrintViewOperation(string StylesCode, GridInput Grid)
        {
            Grid.PrintParameters.PrintDocument.DefaultPageSettings = _PageSettings;
            Grid.PrintGrid(StylesCode, PrintGridFlags.ShowPreviewDialog);
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void PrintOperation(string StylesCode, GridInput Grid)
        {
            Grid.PrintParameters.PrintDocument.DefaultPageSettings = _PageSettings;
            Grid.PrintGrid(StylesCode, PrintGridFlags.None);
        }

        /// <summary>
        /// 系统帮助: shows Help/&lt;form name&gt;.txt
        /// </summary>
        protected void HelpOperation()
        {
            string help = File.ReadAllText(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help"), this.Name + ".txt"));
            MessageWindow.Show(help, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// F1 shows the form's help
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                this.HelpOperation();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
