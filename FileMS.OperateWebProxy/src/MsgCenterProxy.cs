/*
 * Forwards a message-center query to the shared web service client and returns its table.
 */
using System.Data;

namespace FileMS.OperateWebProxy
{
    /// <summary>
    /// 信息中心代理类
    /// </summary>
    public class MsgCenterProxy
    {
        /// <summary>
        /// 获得消息中心查询
        /// </summary>
        public static DataTable GetMsgCenterViewList(string sViewFields, string strWhere)
        {
            // Both arguments are passed through unchanged.
            return WebServiceProxy .ws.GetMsgCenterViewList(sViewFields, strWhere);
        }
    }
}
