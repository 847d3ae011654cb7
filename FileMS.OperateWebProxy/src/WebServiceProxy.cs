namespace FileMS.OperateWebProxy
{
    /// <summary>
    /// Web服务代理类
    /// </summary>
    public class WebServiceProxy
    {
        /// <summary>
        /// Web服务对象，只创建一次
        /// </summary>
        public static readonly FileMSWebService ws = new FileMSWebService();
    }
}
