using System.Collections.Generic;
using System.IO;
using System.Text;
using Model;

namespace BLL
{
    /// <summary>
    /// 打印模板：the template rows (paper size, margins, file names) and their XML/XSLT files in the server's
    /// template folder.
    /// </summary>
    public class BPrintTemplate : BBase
    {
        /// <summary>
        /// 模板文件夹
        /// </summary>
        internal static string TemplateDirectory
        {
            get { return Path.Combine(System.AppContext.BaseDirectory, "PrintTemplate"); }
        }

        /// <summary>
        /// 打印模板列表
        /// </summary>
        public List<EntityPrintTemplate> GetAll()
        {
            return m_DataMapper.QueryForList<EntityPrintTemplate>("SELECT * FROM TblPrintTemplate ORDER BY intPrintTemplateID");
        }

        /// <summary>
        /// 读取模板文件 (xml or xslt) as text; "" when the folder has no such file yet.
        /// </summary>
        public string DownLoadFile(string strFileName)
        {
            string strPath = BFileManage.PathInFolder(TemplateDirectory, strFileName);
            return File.Exists(strPath) ? File.ReadAllText(strPath, Encoding.UTF8) : "";
        }

        /// <summary>
        /// 保存模板文件
        /// </summary>
        public void SaveFile(string strFileName, string strContent)
        {
            string strPath = BFileManage.PathInFolder(TemplateDirectory, strFileName);
            Directory.CreateDirectory(TemplateDirectory);
            File.WriteAllText(strPath, strContent ?? "", new UTF8Encoding(false));
        }

        /// <summary>
        /// 保存模板 (paper size, margins, pages per sheet)
        /// </summary>
        public void SaveTemplate(EntityPrintTemplate objEntityPrintTemplate)
        {
            m_DataMapper.Update(objEntityPrintTemplate);
        }
    }
}
