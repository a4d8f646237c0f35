using System.Data;
using DAL;
using Model;
using Xunit;

/// <summary>
/// BLL 1: compounds, users and rights, licence, settings, text values, SMS balance, operate log, print templates,
/// backup and raw SQL, called the way ApartmentFeeService calls them.
/// </summary>
[Collection("db")]
public class CompoundUserSettingTests
{
    private static string Unique(string strPrefix)
    {
        return strPrefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    private static int NewCompound()
    {
        EntityApartmentInfo objCompound = new EntityApartmentInfo { strApartmentName = Unique("小区") };
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            Assert.Equal("", b.InsertApartmentInfo(objCompound));
        }
        return objCompound.intApartmentInfoID;
    }

    private static T Add<T>(T t) where T : ModelBase
    {
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            mapper.Insert(t);
        }
        return t;
    }

    private static int Count(string strSql, params object[] values)
    {
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            return Convert.ToInt32(mapper.ExecuteScalar(strSql, values));
        }
    }

    [Fact]
    public void Compounds_are_added_listed_edited_and_sorted_and_a_duplicate_name_is_refused()
    {
        int intFirst = NewCompound();
        int intSecond = NewCompound();
        string strName;
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            strName = b.GetByApartmentInfoID(intFirst).strApartmentName;
        }
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            string strMsg = b.InsertApartmentInfo(new EntityApartmentInfo { strApartmentName = strName });
            Assert.False(string.IsNullOrEmpty(strMsg));
        }
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblApartmentInfo WHERE strApartmentName = @p0", strName));

        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            EntityApartmentInfo objEdit = b.GetByApartmentInfoID(intSecond);
            objEdit.strPhone = "0571-1234";
            b.UpdateApartmentInfo(objEdit);
        }
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            List<int> listID = b.GetAll().Select(c => c.intApartmentInfoID).ToList();
            Assert.True(listID.IndexOf(intFirst) < listID.IndexOf(intSecond));
        }
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            b.SortApartmentInfo(new Dictionary<int, int> { { intSecond, -2 }, { intFirst, -1 } });
        }
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            List<EntityApartmentInfo> list = b.GetAll();
            Assert.Equal(intSecond, list[0].intApartmentInfoID);
            Assert.Equal(intFirst, list[1].intApartmentInfoID);
            Assert.Equal("0571-1234", list[0].strPhone);
        }
    }

    [Fact]
    public void Deleting_a_compound_deletes_everything_it_owns_and_nothing_else()
    {
        int intGone = NewCompound();
        int intKept = NewCompound();
        int[] arrClientID = new int[2];
        for (int i = 0; i < 2; i++)
        {
            int intCompound = i == 0 ? intGone : intKept;
            EntityBuilding objBuilding = Add(new EntityBuilding { intApartmentInfoID = intCompound, strBuildingName = "1幢" });
            EntityHouse objHouse = Add(new EntityHouse { intBuildingID = objBuilding.intBuildingID, strHouseCode = "101" });
            EntityClient objClient = Add(new EntityClient { intHouseID = objHouse.intHouseID, strClientName = "张三", blnIsLiving = true });
            Add(new EntityFamilyMember { intClientID = objClient.intClientID, strName = "李四" });
            Add(new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CompanyOrgnization, intApartmentInfoID = intCompound, strText = "公司" });
            arrClientID[i] = objClient.intClientID;
        }
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            b.DeleteByApartmentInfoID(intGone);
        }
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblApartmentInfo WHERE intApartmentInfoID = @p0", intGone));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblBuilding WHERE intApartmentInfoID = @p0", intGone));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblClient WHERE intClientID = @p0", arrClientID[0]));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblFamilyMember WHERE intClientID = @p0", arrClientID[0]));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblTextValueConfig WHERE intApartmentInfoID = @p0", intGone));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblFamilyMember WHERE intClientID = @p0", arrClientID[1]));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblHouse h JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE b.intApartmentInfoID = @p0", intKept));
    }

    [Fact]
    public void Users_log_in_with_their_password_and_editing_replaces_their_compounds_and_rights()
    {
        int intCompoundA = NewCompound();
        int intCompoundB = NewCompound();
        int intAuth1 = Add(new EntityAuth { strAuthName = "收费" }).intAuthID;
        int intAuth2 = Add(new EntityAuth { strAuthName = "报表", intParentAuthID = intAuth1 }).intAuthID;
        EntityUserInfo objUser = new EntityUserInfo { strLoginName = Unique("u"), strRealName = "王五", strPwd = "Secret" };
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.Equal(0, b.AddUser(objUser, new List<int> { intCompoundA }, new List<int> { intAuth1 }));
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.NotEqual(0, b.AddUser(new EntityUserInfo { strLoginName = objUser.strLoginName, strPwd = "x" }, new List<int>(), new List<int>()));
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.Null(b.ValidateUser(objUser.strLoginName, "secret"));
            Assert.Null(b.ValidateUser(Unique("nobody"), "Secret"));
            Assert.Equal("王五", b.ValidateUser(objUser.strLoginName, "Secret").strRealName);
        }

        objUser.strRealName = "王五五";
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.Equal(0, b.EditUser(objUser, new List<int> { intCompoundB }, new List<int> { intAuth2 }));
        }
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            Assert.Equal(new[] { intCompoundB }, b.GetAuthedApartmentInfo(objUser.intUserInfoID).Select(c => c.intApartmentInfoID));
            Assert.Contains(b.GetAuthedApartmentInfo(-1), c => c.intApartmentInfoID == intCompoundA);
        }
        using (BLL.BAuth b = new BLL.BAuth())
        {
            Assert.Equal(new[] { intAuth2 }, b.GetByUserInfoID(objUser.intUserInfoID).Select(c => c.intAuthID));
            Assert.Contains(b.GetAll(), c => c.intAuthID == intAuth2 && c.intParentAuthID == intAuth1);
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.Equal("王五五", b.GetByUserInfoID(objUser.intUserInfoID).strRealName);
            Assert.Equal(-1, b.ChangePassword(objUser.intUserInfoID, "wrong", "New1"));
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.NotEqual(-1, b.ChangePassword(objUser.intUserInfoID, "Secret", "New1"));
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.Null(b.ValidateUser(objUser.strLoginName, "Secret"));
            Assert.NotNull(b.ValidateUser(objUser.strLoginName, "New1"));
        }
    }

    [Fact]
    public void Rights_are_batch_edited_copied_and_deleted_with_the_user()
    {
        int intCompound = NewCompound();
        int intAuth = Add(new EntityAuth { strAuthName = "客服" }).intAuthID;
        List<int> listUserID = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            EntityUserInfo objUser = new EntityUserInfo { strLoginName = Unique("b"), strRealName = "u" + i, strPwd = "" };
            using (BLL.BUserInfo b = new BLL.BUserInfo())
            {
                Assert.Equal(0, b.AddUser(objUser, new List<int>(), new List<int>()));
            }
            listUserID.Add(objUser.intUserInfoID);
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            b.BatchEditUserAuth(listUserID.Take(1).ToList(), new List<int> { intCompound }, new List<int> { intAuth });
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            b.CopyRightsFromUser(listUserID[0], listUserID.Skip(1).ToList());
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.Equal(listUserID.OrderBy(c => c), b.GetViewUserInfo(intCompound).Select(c => c.intUserInfoID).Where(c => c != -1).OrderBy(c => c));
        }
        using (BLL.BAuth b = new BLL.BAuth())
        {
            Assert.Equal(new[] { intAuth }, b.GetByUserInfoID(listUserID[2]).Select(c => c.intAuthID));
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            b.DeleteUserInfoById(listUserID[2]);
        }
        using (BLL.BUserInfo b = new BLL.BUserInfo())
        {
            Assert.Null(b.GetByUserInfoID(listUserID[2]));
            Assert.DoesNotContain(b.GetViewUserInfo(intCompound), c => c.intUserInfoID == listUserID[2]);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM TblUserAuth WHERE intUserInfoID = @p0", listUserID[2]));
        }
    }

    [Fact]
    public void Without_a_dongle_the_copy_is_unregistered_and_the_dongle_refuses_writes()
    {
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            RegistStatus objStatus = b.IsRegisted();
            Assert.Equal(RegistStatus.EnumRegistStatus.Unregistered, objStatus.m_EnumRegistStatus);
            Assert.Equal(1, b.GetDogInfo().dtmBuyDate.Year);
        }
        using (BLL.BApartmentInfo b = new BLL.BApartmentInfo())
        {
            Assert.Throws<InvalidOperationException>(() => b.SaveDogInfo(new EntityDogInfo { strComanyName = "公司", strMemo = "", dtmBuyDate = DateTime.Today }));
        }
    }

    [Fact]
    public void Compound_settings_have_defaults_and_keep_what_is_set()
    {
        int intCompound = NewCompound();
        int intOther = NewCompound();
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            Assert.Equal(2, b.GetMoneyDecimal(intCompound));
            Assert.False(b.GetSaveChange(intCompound));
            b.SetMoneyDecimal(intCompound, 1);
            b.SetSaveChange(intCompound, true);
            b.SetContractPromptDays(intCompound, 15);
            b.SetUnchargePromptDays(intCompound, 7);
        }
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            b.SetMoneyDecimal(intCompound, 0);
            Assert.Equal(0, b.GetMoneyDecimal(intCompound));
            Assert.Equal(2, b.GetMoneyDecimal(intOther));
            Assert.True(b.GetSaveChange(intCompound));
            Assert.Equal(15, b.GetContractPromptDays(intCompound));
            Assert.Equal(7, b.GetUnchargePromptDays(intCompound));
        }
    }

    [Fact]
    public void Serial_numbers_follow_the_last_one_used_and_restart_by_date_when_set()
    {
        int intCompound = NewCompound();
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            Assert.Equal("a000001", b.GetNextPrintSnWithoutUpdate(intCompound));
            Assert.Equal("a000001", b.GetNextPrintSnWithoutUpdate(intCompound));
            b.UpdatePrintSn(intCompound, "a000041");
            Assert.Equal("a000042", b.GetNextPrintSnWithoutUpdate(intCompound));
        }
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            Assert.Equal("a000001", b.GetNextSerivceSnWithoutUpdate(intCompound));
            Assert.Equal("a000001", b.GetNextServiceSnWithUpdate(intCompound));
            Assert.Equal("a000002", b.GetNextServiceSnWithUpdate(intCompound));
            b.UpdateServicePrintSn(intCompound, "s0099");
            Assert.Equal("s0100", b.GetNextSerivceSnWithoutUpdate(intCompound));
        }
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            b.SetSnByDate(intCompound, true);
            Assert.True(b.GetSnByDate(intCompound));
            string strToday = "a" + DateTime.Now.ToString("yyyyMMdd");
            Assert.Equal(strToday + "0001", b.GetNextPrintSnWithoutUpdate(intCompound));
            b.UpdatePrintSn(intCompound, strToday + "0007");
            Assert.Equal(strToday + "0008", b.GetNextPrintSnWithoutUpdate(intCompound));
            b.UpdatePrintSn(intCompound, "a" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + "0007");
            Assert.Equal(strToday + "0001", b.GetNextPrintSnWithoutUpdate(intCompound));
        }
    }

    [Fact]
    public void Text_values_are_added_edited_replaced_and_deleted_unless_in_use()
    {
        int intCompound = NewCompound();
        EntityTextValueConfig objPayWay = new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CashWay, strText = Unique("卡") };
        EntityTextValueConfig objUnused = new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CashWay, strText = Unique("券") };
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            b.InsertTextValueConfig(objPayWay);
            b.InsertTextValueConfig(objUnused);
            Assert.True(objPayWay.intValue > 0 && objUnused.intValue > objPayWay.intValue);
            objUnused.strText = "券2";
            b.UpdateTextValueConfig(objUnused);
        }
        Add(new EntityChargeBatch { intApartmentInfoID = intCompound, intPayWay = objPayWay.intValue, dtmOperateDate = DateTime.Now });
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            Assert.Equal("券2", b.GetByTextValueID(objUnused.intTextValueID).strText);
            Assert.Equal("1", b.DeleteByTextValueConfigID(objPayWay.intTextValueID));
            Assert.Equal("", b.DeleteByTextValueConfigID(objUnused.intTextValueID));
        }
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            List<EntityTextValueConfig> listPayWay = b.GetByConfigTypeList(EntityTextValueConfig.EnumConfigType.CashWay, null);
            Assert.Contains(listPayWay, c => c.intTextValueID == objPayWay.intTextValueID);
            Assert.DoesNotContain(listPayWay, c => c.intTextValueID == objUnused.intTextValueID);
        }

        EntityTextValueConfig.EnumConfigType enumType = EntityTextValueConfig.EnumConfigType.提醒用语_客服登记;
        List<EntityTextValueConfig> listSentence = new[] { "您好", "请稍等", "再见" }
            .Select(c => new EntityTextValueConfig { intConfigType = (int)enumType, intApartmentInfoID = intCompound, strText = c }).ToList();
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            b.UpdateTextValueConfig(listSentence, intCompound);
        }
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            listSentence = b.GetByConfigTypeList(enumType, intCompound);
            listSentence.RemoveAt(2);
            listSentence[0].strText = "你好";
            listSentence.Add(new EntityTextValueConfig { intConfigType = (int)enumType, strText = "谢谢" });
            b.UpdateTextValueConfig(listSentence, intCompound);
        }
        using (BLL.BTextValueConfig b = new BLL.BTextValueConfig())
        {
            Assert.Equal(new[] { "你好", "请稍等", "谢谢" }, b.GetByConfigTypeList(enumType, intCompound).Select(c => c.strText));
        }
    }

    [Fact]
    public void System_variables_are_read_and_updated_and_the_SMS_balance_drops_by_each_message_sent()
    {
        EntitySystemVariable objVariable = Add(new EntitySystemVariable { chvVarValue = "1-数据A " });
        using (BLL.BSystemVariable b = new BLL.BSystemVariable())
        {
            EntitySystemVariable objRead = b.GetBySystemVariableID(objVariable.intSystemVariableID);
            objRead.chvVarValue = "3-套内 ";
            b.UpdateSystemVariable(objRead);
        }
        using (BLL.BSystemVariable b = new BLL.BSystemVariable())
        {
            Assert.Equal("3-套内 ", b.GetBySystemVariableID(objVariable.intSystemVariableID).chvVarValue);
        }

        Sms.SmsGateway.SentFile = Path.Combine(Path.GetTempPath(), Unique("sms") + ".txt");
        using (BLL.BSystemSetting b = new BLL.BSystemSetting())
        {
            Assert.Equal(Sms.SmsGateway.Credit.ToString(), b.QueryBalance("user", "pwd"));
        }
        Assert.Equal("", Sms.SmsGateway.Send("13800000000", "催费通知"));
        using (BLL.BSystemSetting b = new BLL.BSystemSetting())
        {
            Assert.Equal((Sms.SmsGateway.Credit - 1).ToString(), b.QueryBalance("user", "pwd"));
        }
        File.Delete(Sms.SmsGateway.SentFile);
    }

    [Fact]
    public void The_operate_log_is_written_listed_with_filters_and_deleted()
    {
        int intCompound = NewCompound();
        using (BLL.BOperateLog b = new BLL.BOperateLog())
        {
            b.InsertOperateLog("预打印", "张收费", "打印收据 101", intCompound);
            b.InsertOperateLog("补打收据", "李收费", "补打 102", intCompound);
        }
        using (BLL.BOperateLog b = new BLL.BOperateLog())
        {
            List<ViewOperateLog> listAll = b.GetOperateLogList(intCompound, DateTime.Today, DateTime.Today, null, null, null);
            Assert.Equal(2, listAll.Count);
            ViewOperateLog objLog = Assert.Single(b.GetOperateLogList(intCompound, null, null, "预打印", "张", "101"));
            Assert.Equal("打印收据 101", objLog.strContent);
            Assert.Empty(b.GetOperateLogList(intCompound, DateTime.Today.AddDays(1), null, null, null, null));
            Assert.Empty(b.GetOperateLogList(intCompound, null, null, null, "王", null));
            b.DeleteByIDs(new List<int> { objLog.intOperateLogID });
        }
        using (BLL.BOperateLog b = new BLL.BOperateLog())
        {
            Assert.Equal("补打 102", Assert.Single(b.GetOperateLogList(intCompound, null, null, null, null, null)).strContent);
            b.ClearOperateLog(intCompound);
            Assert.Empty(b.GetOperateLogList(intCompound, null, null, null, null, null));
        }
    }

    [Fact]
    public void Print_templates_keep_their_row_and_their_files_in_the_template_folder()
    {
        string strXml = Unique("t") + ".xml";
        EntityPrintTemplate objTemplate = Add(new EntityPrintTemplate { strTemplateName = "收据", strXmlFileName = strXml, strXsltFileName = "t.xslt", decWidth = 21 });
        using (BLL.BPrintTemplate b = new BLL.BPrintTemplate())
        {
            EntityPrintTemplate objRead = b.GetAll().Single(c => c.intPrintTemplateID == objTemplate.intPrintTemplateID);
            objRead.decHeight = 9.3m;
            objRead.intMergepageCount = 2;
            b.SaveTemplate(objRead);
            Assert.Equal("", b.DownLoadFile(strXml));
            b.SaveFile(strXml, "<Root><Page>收据</Page></Root>");
        }
        using (BLL.BPrintTemplate b = new BLL.BPrintTemplate())
        {
            EntityPrintTemplate objRead = b.GetAll().Single(c => c.intPrintTemplateID == objTemplate.intPrintTemplateID);
            Assert.Equal(9.3m, objRead.decHeight);
            Assert.Equal(2, objRead.intMergepageCount);
            Assert.Equal("<Root><Page>收据</Page></Root>", b.DownLoadFile(strXml));
            Assert.Throws<ArgumentException>(() => b.SaveFile("../" + strXml, "x"));
            Assert.Throws<ArgumentException>(() => b.DownLoadFile(".."));
        }
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PrintTemplate", strXml));
    }

    [Fact]
    public void Raw_SQL_runs_and_a_backup_holding_the_data_is_written_listed_downloaded_and_deleted()
    {
        int intCompound = NewCompound();
        string strMarker = Unique("sql");
        using (BLL.BSystemSetting b = new BLL.BSystemSetting())
        {
            Assert.Equal(1, b.ExeSql("UPDATE TblApartmentInfo SET strMemo = '" + strMarker + "' WHERE intApartmentInfoID = " + intCompound));
            DataTable table = b.GetTableBySql("SELECT strMemo FROM TblApartmentInfo WHERE intApartmentInfoID = " + intCompound).Tables[0];
            Assert.Equal(strMarker, table.Rows[0]["strMemo"]);
        }

        string strFile = Unique("bak") + ".bak";
        using (BLL.BSystemSetting b = new BLL.BSystemSetting())
        {
            b.BackDataBase(strFile);
        }
        using (BLL.BSystemSetting b = new BLL.BSystemSetting())
        {
            Assert.True(File.Exists(Path.Combine(b.GetBakDirectory(), strFile)));
            ViewFileInfo objFile = Assert.Single(b.GetBackedFile(), c => c.strFileName == strFile);
            Assert.True(objFile.intFileSize > 0);
        }
        using (StreamReader reader = new StreamReader(BLL.BFileManage.GetStream(strFile)))
        {
            Assert.Contains(strMarker, reader.ReadToEnd());
        }
        Assert.Throws<ArgumentException>(() => BLL.BFileManage.GetStream("../" + strFile));
        using (BLL.BSystemSetting b = new BLL.BSystemSetting())
        {
            b.DeleteBakFile(strFile);
            Assert.DoesNotContain(b.GetBackedFile(), c => c.strFileName == strFile);
        }
    }
}
