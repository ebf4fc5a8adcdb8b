using System.Data;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 服务端请求数据集
    /// </summary>
    public class AccessDataSet
    {
        /// <summary>
        /// 创建请求数据集: one table "OperationObject" holding the operation object code
        /// </summary>
        public DataSet CreatInDataSet(string OperationObjectCode)
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("OperationObject");
            dt.Columns.Add("OperationObjectCode");
            dt.Rows.Add(OperationObjectCode);
            return ds;
        }
    }
}
