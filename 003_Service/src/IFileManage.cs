/*
 * Declares a single-operation WCF contract that returns a file as a stream, chosen by file name.
 */
using System.Web;
using System.ServiceModel;

namespace Service
{
    [ServiceContract]
    public interface IFileManage
    {
        /// <summary>
        /// 返回文件流
        /// </summary>
        [OperationContract]
        System.IO.Stream FileManage_GetStream(string strFileName);
    }
}
