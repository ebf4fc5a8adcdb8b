// Stand-in for the server's web service, which can't be had here: an in-process replacement that
// keeps each stored table as "<name>.xml" (with its schema) in the folder it is given.
// The object code "<name>_<operation>" names the stored table and the operation.
using System;
using System.Data;
using System.IO;

namespace ZENLEREX.Win.Common
{
    public class ZENLEREXWebService
    {
        private string _DataPath;

        public ZENLEREXWebService(string dataPath) { _DataPath = dataPath; }

        /// <summary>
        /// Runs the operation that DataIn's OperationObject names. DataOut is always a new DataSet;
        /// on failure it holds table "Exception" with the reason in column "Message".
        /// </summary>
        public bool Execute(DataSet DataIn, ref DataSet DataOut)
        {
            DataOut = new DataSet();
            try
            {
                string code = DataIn.Tables["OperationObject"].Rows[0]["OperationObjectCode"].ToString();
                int split = code.LastIndexOf('_');
                string file = Path.Combine(_DataPath, code.Substring(0, Math.Max(split, 0)) + ".xml");
                DataTable stored = new DataTable();
                switch (code.Substring(split + 1))
                {
                    case "QueryAll":
                        stored.ReadXml(file);
                        stored.TableName = "BaseSetDataTable";
                        DataOut.Tables.Add(stored);
                        return true;
                    case "Insert":
                        stored.ReadXml(file);
                        stored.Clear();
                        foreach (DataTable sent in DataIn.Tables)
                        {
                            if (sent.TableName == "OperationObject")
                            {
                                continue;
                            }
                            foreach (DataRow row in sent.Rows)
                            {
                                if (row.RowState != DataRowState.Deleted)
                                {
                                    stored.ImportRow(row);
                                }
                            }
                        }
                        stored.WriteXml(file, XmlWriteMode.WriteSchema);
                        return true;
                }
                throw new NotSupportedException("未知的操作对象: " + code);
            }
            catch (Exception ex)
            {
                DataOut = new DataSet();
                DataTable exception = DataOut.Tables.Add("Exception");
                exception.Columns.Add("Message");
                exception.Rows.Add(ex.Message);
                return false;
            }
        }
    }
}
