/*
 * Declares the WCF contract for system maintenance: listing backup files, backing up the database
 * under a given file name, deleting a backup file, reading the backup directory, querying a
 * balance with a user name and password, and running SQL text that returns either a DataSet or an
 * int.
 */
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Entity = Model;
namespace Service
{
    [ServiceContract]
    public interface ISystemSetting
    {
        [OperationContract]
        List<Entity.ViewFileInfo> SystemSetting_GetBackedFile();

        [OperationContract]
        void SystemSetting_BackDataBase(string strFileName);

        [OperationContract]
        void SystemSetting_DeleteBakFile(string strDeleteFileName);

        [OperationContract]
        string SystemSetting_GetBakDirectory();

        [OperationContract]
        string SystemSetting_QueryBalance(string strUserName, string strPwd);

        [OperationContract]
        DataSet SystemSetting_GetTableBySql(string strSql);

        [OperationContract]
        int SystemSetting_ExeSql(string strSql);
    }
}
