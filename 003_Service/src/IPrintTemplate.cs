/*
 * Declares the WCF contract for print templates: listing and saving template entities, and moving
 * template file content as a string by file name, with one operation for download and one for
 * save.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Entity = Model;
namespace Service
{
    [ServiceContract]
    public interface IPrintTemplate
    {
        [OperationContract]
        List<Entity.EntityPrintTemplate> PrintTemplate_GetList();

        [OperationContract]
        string PrintTemplate_DownLoadFile(string strFileName);

        [OperationContract]
        void PrintTemplate_SaveFile(string strFileName, string strContent);
        [OperationContract]
        void PrintTemplate_SaveTemplate(Entity.EntityPrintTemplate objEntityPrintTemplate);
    }
}
