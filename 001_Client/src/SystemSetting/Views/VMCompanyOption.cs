/*
 * Loads the SMS account, SMS password and field-alias system variables from the server, and turns
 * the stored alias string into twelve fixed field slots whose display names can be edited. The
 * constructor parses that string into FieldAlias.strNewName. Save does the reverse: it joins the
 * non-empty names back into one string and updates all three variables. Save sends back the same
 * entity objects the constructor fetched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Model;

namespace Client.SystemSetting.Views
{
    /// <summary>
    /// 公司选项VM
    /// </summary>
    public class VMCompanyOption
    {
        /// <summary>
        /// 构造
        /// </summary>
        public VMCompanyOption()
        {
            // These three entities are fetched once and kept, and Save sends these same objects
            // back, so edits made to their fields are what gets stored.
            EntitySystemVariable_SMSUserName = Gloabal.ApartmentServer.SystemVariable_GetBySystemVariableID(2);
            EntitySystemVariable_SMSPwd = Gloabal.ApartmentServer.SystemVariable_GetBySystemVariableID(3);
            EntitySystemVariable_Alias = Gloabal.ApartmentServer.SystemVariable_GetBySystemVariableID(4);

            // intIndex is the key shared by the stored alias string and Save, so these numbers
            // must match the ids in the stored value.
            listFieldAlias = new List<FieldAlias>();
            listFieldAlias.Add(new FieldAlias() { intIndex = 1, strOldName = "数据A" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 2, strOldName = "数据B" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 3, strOldName = "套内面积" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 4, strOldName = "公摊面积" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 5, strOldName = "身份证号" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 6, strOldName = "人口数" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 7, strOldName = "代扣银行代码" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 8, strOldName = "代扣银行帐号" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 9, strOldName = "楼层" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 10, strOldName = "所在公司" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 11, strOldName = "文本A" });
            listFieldAlias.Add(new FieldAlias() { intIndex = 12, strOldName = "文本B" });

            if (EntitySystemVariable_Alias != null)
            {
                // e.g. 1-姓名 2-单元号 
                var alias = EntitySystemVariable_Alias.chvVarValue;
                // Each match is a number, a hyphen and a run of word characters; "1-A 3-B" yields
                // id 1 with name A and id 3 with name B.
                Regex regex = new Regex(@"(?<id>\d+)-(?<name>\w+)\b*");
                var matchs = regex.Matches(alias);
                foreach (Match m in matchs)
                {
                    // Single needs exactly one slot per id, so a stored id outside 1–12 throws
                    // InvalidOperationException; a repeated id overwrites the earlier name.
                    listFieldAlias.Single(c => c.intIndex == int.Parse(m.Groups["id"].Value)).strNewName =
                       m.Groups["name"].Value;
                }
            }
        }

        /// <summary>
        /// 短信帐户系统设置
        /// </summary>
        public Model.EntitySystemVariable EntitySystemVariable_SMSUserName { get; set; }

        /// <summary>
        /// 短信密码系统设置
        /// </summary>
        public Model.EntitySystemVariable EntitySystemVariable_SMSPwd { get; set; }

        /// <summary>
        /// 字段别名
        /// </summary>
        public Model.EntitySystemVariable EntitySystemVariable_Alias { get; set; }

        /// <summary>
        /// 字段名
        /// </summary>
        public List<FieldAlias> listFieldAlias { get; set; }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            Gloabal.ApartmentServer.SystemVariable_Update(EntitySystemVariable_SMSUserName);
            Gloabal.ApartmentServer.SystemVariable_Update(EntitySystemVariable_SMSPwd);
            // Slots with a null or empty name are skipped, so clearing a name drops its alias;
            // names A and B on slots 1 and 3 give "1-A 3-B ", which the constructor's regex reads
            // back.
            string alias = string.Empty;
            foreach (var f in listFieldAlias)
            {
                if (string.IsNullOrEmpty(f.strNewName))
                {
                    continue;
                }
                alias += string.Format("{0}-{1} ", f.intIndex, f.strNewName);
            }
            EntitySystemVariable_Alias.chvVarValue = alias;
            Gloabal.ApartmentServer.SystemVariable_Update(EntitySystemVariable_Alias);

            // Sets the shared Gloabal.objDisplayAlias to null once the new alias string has been
            // stored.
            Gloabal.objDisplayAlias = null;
        }
    }

    /// <summary>
    /// 字段别名
    /// </summary>
    public class FieldAlias
    {
        /// <summary>
        /// 序号，自动对应字段名
        /// </summary>
        public int intIndex { get; set; }
        /// <summary>
        /// 原始字段名
        /// </summary>
        public string strOldName { get; set; }
        /// <summary>
        /// 显示字段名
        /// </summary>
        public string strNewName { get; set; }
    }
}
