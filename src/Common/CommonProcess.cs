using System.Collections.Generic;
using System.Windows.Forms;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 公共处理
    /// </summary>
    public class CommonProcess
    {
        /// <summary>
        /// 输入控件复位: every GridInput whose Resume is set goes back to no data source and no data rows
        /// </summary>
        public void InputControlResume(Control Parent)
        {
            foreach (GridInput grid in GridInputs(Parent))
            {
                if (grid.Resume)
                {
                    grid.GridDataSource = null;
                    grid.Rows.Count = grid.Rows.Fixed;
                }
            }
        }

        /// <summary>
        /// 控件中的所有GridInput, nested ones too
        /// </summary>
        internal static IEnumerable<GridInput> GridInputs(Control Parent)
        {
            foreach (Control c in Parent.Controls)
            {
                if (c is GridInput)
                {
                    yield return (GridInput)c;
                }
                foreach (GridInput grid in GridInputs(c))
                {
                    yield return grid;
                }
            }
        }
    }
}
