// 替身（stand-in）：代替系统的Web服务，该服务是服务器端，不在本库中。
// 只实现代理类调用的成员：从XML数据文件读出消息中心视图，按条件筛选，按字段列表返回。
using System;
using System.Data;
using System.IO;

namespace FileMS.OperateWebProxy
{
    /// <summary>
    /// Web服务替身
    /// </summary>
    public class FileMSWebService
    {
        /// <summary>
        /// 获得消息中心查询：sViewFields为逗号分隔的字段列表（* 表示全部），strWhere为DataView的RowFilter条件
        /// </summary>
        public DataTable GetMsgCenterViewList(string sViewFields, string strWhere)
        {
            // 数据文件：环境变量FILEMS_MSGCENTER_XML，未设置时为随库的stubs/MsgCenterView.xml
            string sPath = Environment.GetEnvironmentVariable("FILEMS_MSGCENTER_XML");
            if (string.IsNullOrEmpty(sPath))
                sPath = Path.Combine(AppContext.BaseDirectory, "stubs", "MsgCenterView.xml");

            DataSet objSet = new DataSet("MsgCenterView");
            DataTable objTable = objSet.Tables.Add("Msg");
            objTable.Columns.Add("MsgID");
            objTable.Columns.Add("MsgTitle");
            objTable.Columns.Add("CreateDate", typeof(DateTime));
            objTable.Columns.Add("MsgType");
            objTable.Columns.Add("MsgState");
            objTable.Columns.Add("ReadDate", typeof(DateTime));
            objTable.Columns.Add("MsgContent");
            objSet.ReadXml(sPath, XmlReadMode.IgnoreSchema);

            DataView objView = new DataView(objTable, strWhere, "", DataViewRowState.CurrentRows);
            if (sViewFields.Trim() == "*")
                return objView.ToTable();

            string[] strFields = sViewFields.Split(',');
            for (int i = 0; i < strFields.Length; i++)
                strFields[i] = strFields[i].Trim();
            return objView.ToTable(false, strFields);
        }
    }
}
