/*
 * Drives compound, user and right, licence, setting, serial-number, text-value, system-variable,
 * SMS, operate-log, print-template, backup and raw-SQL operations through one shared
 * ApartmentFeeService. It checks their effects partly through the service's own reads and partly
 * by counting rows straight in the tables. NewCompound creates compounds through the service, so
 * its checks run. Add and Count use SqlDataMapper directly, so seeded rows skip service rules and
 * counts see exactly what was stored. Every class in the "db" collection writes into the same
 * database, so each test makes its own compounds and unique names. List assertions therefore look
 * for the test's own IDs rather than assuming empty tables.
 */
using System.Data;
using DAL;
using Model;
using Service;
using Xunit;

/// <summary>
/// Compounds, users and rights, licence, settings, text values, SMS balance, operate log, print templates,
/// backup and raw SQL, through the ApartmentFeeService operations, as LocalServer calls them.
/// </summary>
[Collection("db")]
public class CompoundUserSettingTests
{
    /// <summary>
    /// A single instance serves every test here; each test passes in all the IDs it needs, so no
    /// test depends on another's calls.
    /// </summary>
    private static readonly ApartmentFeeService m_Service = new ApartmentFeeService();

    /// <summary>
    /// Appends the first 8 of the 32 hex digits of a fresh GUID ("N" format has no dashes), so "u"
    /// becomes "u" plus 8 hex digits; this keeps compound names, login names and file names apart
    /// across tests and runs sharing one database.
    /// </summary>
    private static string Unique(string strPrefix)
    {
        return strPrefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    /// <summary>
    /// An empty message means the insert succeeded, and the new key is read from the same object,
    /// which the insert is expected to fill in.
    /// </summary>
    private static int NewCompound()
    {
        EntityApartmentInfo objCompound = new EntityApartmentInfo { strApartmentName = Unique("小区") };
        Assert.Equal("", m_Service.ApartmentInfo_Insert(objCompound));
        return objCompound.intApartmentInfoID;
    }

    /// <summary>
    /// Inserts straight through the mapper, bypassing any service rule, and hands back the same
    /// object so the caller can read the key the insert wrote into it; the mapper is disposed
    /// before returning.
    /// </summary>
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
        string strName = m_Service.ApartmentInfo_GetByID(intFirst).strApartmentName;
        // Reusing the first compound's stored name must be refused with a non-empty message, and
        // the count of 1 shows no second row was stored.
        string strMsg = m_Service.ApartmentInfo_Insert(new EntityApartmentInfo { strApartmentName = strName });
        Assert.False(string.IsNullOrEmpty(strMsg));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblApartmentInfo WHERE strApartmentName = @p0", strName));

        // The phone change is checked only after sorting, at list[0], so one fresh list verifies
        // both the update and the sort.
        EntityApartmentInfo objEdit = m_Service.ApartmentInfo_GetByID(intSecond);
        objEdit.strPhone = "0571-1234";
        m_Service.ApartmentInfo_Update(objEdit);
        List<int> listID = m_Service.ApartmentInfo_GetList().Select(c => c.intApartmentInfoID).ToList();
        // Before sorting, the compound inserted first is expected ahead of the second one.
        Assert.True(listID.IndexOf(intFirst) < listID.IndexOf(intSecond));
        // Keys are compound IDs and values their new sort numbers; negative numbers put these two
        // ahead of compounds other tests created, which is why positions 0 and 1 can be asserted
        // in a shared database, with the second compound now first.
        m_Service.ApartmentInfo_Sort(new Dictionary<int, int> { { intSecond, -2 }, { intFirst, -1 } });
        List<EntityApartmentInfo> list = m_Service.ApartmentInfo_GetList();
        Assert.Equal(intSecond, list[0].intApartmentInfoID);
        Assert.Equal(intFirst, list[1].intApartmentInfoID);
        Assert.Equal("0571-1234", list[0].strPhone);
    }

    [Fact]
    public void Deleting_a_compound_deletes_everything_it_owns_and_nothing_else()
    {
        // Both compounds get the same tree below them, so the test can show the delete reaches
        // every owned table of one compound and leaves its twin untouched.
        int intGone = NewCompound();
        int intKept = NewCompound();
        int[] arrClientID = new int[2];
        for (int i = 0; i < 2; i++)
        {
            // Pass 0 builds under the compound to delete and pass 1 under the one to keep;
            // arrClientID keeps each pass's client for the checks below.
            int intCompound = i == 0 ? intGone : intKept;
            EntityBuilding objBuilding = Add(new EntityBuilding { intApartmentInfoID = intCompound, strBuildingName = "1幢" });
            EntityHouse objHouse = Add(new EntityHouse { intBuildingID = objBuilding.intBuildingID, strHouseCode = "101" });
            EntityClient objClient = Add(new EntityClient { intHouseID = objHouse.intHouseID, strClientName = "张三", blnIsLiving = true });
            Add(new EntityFamilyMember { intClientID = objClient.intClientID, strName = "李四" });
            // A text value tied to the compound, to check that per-compound settings go with it.
            Add(new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CompanyOrgnization, intApartmentInfoID = intCompound, strText = "公司" });
            arrClientID[i] = objClient.intClientID;
        }
        m_Service.ApartmentInfo_DeleteByID(intGone);
        // Each count covers one level of the deleted tree: the compound, its buildings, its
        // client, the client's family members and its text values.
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblApartmentInfo WHERE intApartmentInfoID = @p0", intGone));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblBuilding WHERE intApartmentInfoID = @p0", intGone));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblClient WHERE intClientID = @p0", arrClientID[0]));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblFamilyMember WHERE intClientID = @p0", arrClientID[0]));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblTextValueConfig WHERE intApartmentInfoID = @p0", intGone));
        // The kept compound still has its family member and, through the building join, its house.
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblFamilyMember WHERE intClientID = @p0", arrClientID[1]));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblHouse h JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE b.intApartmentInfoID = @p0", intKept));
    }

    [Fact]
    public void Users_log_in_with_their_password_and_editing_replaces_their_compounds_and_rights()
    {
        int intCompoundA = NewCompound();
        int intCompoundB = NewCompound();
        // The second right is a child of the first, so the parent link can be checked in the full
        // rights list later.
        int intAuth1 = Add(new EntityAuth { strAuthName = "收费" }).intAuthID;
        int intAuth2 = Add(new EntityAuth { strAuthName = "报表", intParentAuthID = intAuth1 }).intAuthID;
        EntityUserInfo objUser = new EntityUserInfo { strLoginName = Unique("u"), strRealName = "王五", strPwd = "Secret" };
        // AddUser returns 0 on success and is expected to fill intUserInfoID on the object, which
        // later calls use; a second user with the same login name gets a non-zero result.
        Assert.Equal(0, m_Service.UserInfo_AddUser(objUser, new List<int> { intCompoundA }, new List<int> { intAuth1 }));
        Assert.NotEqual(0, m_Service.UserInfo_AddUser(new EntityUserInfo { strLoginName = objUser.strLoginName, strPwd = "x" }, new List<int>(), new List<int>()));
        // Password matching is case-sensitive: "secret" fails against the stored "Secret". An
        // unknown login also yields null rather than an exception.
        Assert.Null(m_Service.UserInfo_Validate(objUser.strLoginName, "secret"));
        Assert.Null(m_Service.UserInfo_Validate(Unique("nobody"), "Secret"));
        Assert.Equal("王五", m_Service.UserInfo_Validate(objUser.strLoginName, "Secret").strRealName);

        objUser.strRealName = "王五五";
        // Editing replaces rather than adds: afterwards the user holds compound B and right 2
        // only, not A or right 1.
        Assert.Equal(0, m_Service.UserInfo_EditUser(objUser, new List<int> { intCompoundB }, new List<int> { intAuth2 }));
        Assert.Equal(new[] { intCompoundB }, m_Service.ApartmentInfo_GetAuthedApartmentInfo(objUser.intUserInfoID).Select(c => c.intApartmentInfoID));
        // Passing -1 instead of a user ID returns compounds regardless of assignment, so A is
        // still listed although the user lost it.
        Assert.Contains(m_Service.ApartmentInfo_GetAuthedApartmentInfo(-1), c => c.intApartmentInfoID == intCompoundA);
        Assert.Equal(new[] { intAuth2 }, m_Service.Auth_GetByUserInfoID(objUser.intUserInfoID).Select(c => c.intAuthID));
        Assert.Contains(m_Service.Auth_GetList(), c => c.intAuthID == intAuth2 && c.intParentAuthID == intAuth1);
        Assert.Equal("王五五", m_Service.UserInfo_GetByUserInfoID(objUser.intUserInfoID).strRealName);
        // A wrong old password gives -1; after a successful change the old password no longer
        // validates and the new one does.
        Assert.Equal(-1, m_Service.UserInfo_ChangePassword(objUser.intUserInfoID, "wrong", "New1"));
        Assert.NotEqual(-1, m_Service.UserInfo_ChangePassword(objUser.intUserInfoID, "Secret", "New1"));
        Assert.Null(m_Service.UserInfo_Validate(objUser.strLoginName, "Secret"));
        Assert.NotNull(m_Service.UserInfo_Validate(objUser.strLoginName, "New1"));
    }

    [Fact]
    public void Rights_are_batch_edited_copied_and_deleted_with_the_user()
    {
        int intCompound = NewCompound();
        int intAuth = Add(new EntityAuth { strAuthName = "客服" }).intAuthID;
        List<int> listUserID = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            // Three users with empty passwords and no compounds or rights, so everything they end
            // up holding comes from the batch edit and the copy.
            EntityUserInfo objUser = new EntityUserInfo { strLoginName = Unique("b"), strRealName = "u" + i, strPwd = "" };
            Assert.Equal(0, m_Service.UserInfo_AddUser(objUser, new List<int>(), new List<int>()));
            listUserID.Add(objUser.intUserInfoID);
        }
        // Only the first user gets the compound and right directly; the copy then gives the other
        // two the same set.
        m_Service.UserInfo_BatchEditUserAuth(listUserID.Take(1).ToList(), new List<int> { intCompound }, new List<int> { intAuth });
        m_Service.UserInfo_CopyRightsFromUser(listUserID[0], listUserID.Skip(1).ToList());
        // The compound's user view may contain a row with ID -1, which is filtered out; the
        // remaining IDs, sorted, must be exactly the three users.
        Assert.Equal(listUserID.OrderBy(c => c), m_Service.UserInfo_GetViewUserInfo(intCompound).Select(c => c.intUserInfoID).Where(c => c != -1).OrderBy(c => c));
        Assert.Equal(new[] { intAuth }, m_Service.Auth_GetByUserInfoID(listUserID[2]).Select(c => c.intAuthID));
        // Deleting the third user must remove the user row, its place in the compound's user view
        // and its rows in TblUserAuth.
        m_Service.UserInfo_DeleteByUserInfoId(listUserID[2]);
        Assert.Null(m_Service.UserInfo_GetByUserInfoID(listUserID[2]));
        Assert.DoesNotContain(m_Service.UserInfo_GetViewUserInfo(intCompound), c => c.intUserInfoID == listUserID[2]);
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblUserAuth WHERE intUserInfoID = @p0", listUserID[2]));
    }

    [Fact]
    public void Without_a_dongle_the_copy_is_unregistered_and_the_dongle_refuses_writes()
    {
        // With no dongle attached the status is Unregistered. The dog info comes back with a
        // default DateTime, whose year is 1, and saving to the dongle throws
        // InvalidOperationException.
        RegistStatus objStatus = m_Service.ApartmentInfo_IsRegisted();
        Assert.Equal(RegistStatus.EnumRegistStatus.Unregistered, objStatus.m_EnumRegistStatus);
        Assert.Equal(1, m_Service.ApartmentInfo_GetDogInfo().dtmBuyDate.Year);
        Assert.Throws<InvalidOperationException>(() => m_Service.ApartmentInfo_SaveDogInfo(new EntityDogInfo { strComanyName = "公司", strMemo = "", dtmBuyDate = DateTime.Today }));
    }

    [Fact]
    public void Compound_settings_have_defaults_and_keep_what_is_set()
    {
        int intCompound = NewCompound();
        int intOther = NewCompound();
        // Defaults before anything is stored: 2 money decimals and save-change off.
        Assert.Equal(2, m_Service.TextValueConfig_GetMoneyDecimal(intCompound));
        Assert.False(m_Service.TextValueConfig_GetSaveChange(intCompound));
        // Money decimals are set to 1 and later to 0, so the last value must win; the other
        // compound still reads the default 2, which shows settings are kept per compound.
        m_Service.TextValueConfig_SetMoneyDecimal(intCompound, 1);
        m_Service.TextValueConfig_SetSaveChange(intCompound, true);
        m_Service.TextValueConfig_SetContractPromptDays(intCompound, 15);
        m_Service.TextValueConfig_SetUnchargePromptDays(intCompound, 7);
        m_Service.TextValueConfig_SetMoneyDecimal(intCompound, 0);
        Assert.Equal(0, m_Service.TextValueConfig_GetMoneyDecimal(intCompound));
        Assert.Equal(2, m_Service.TextValueConfig_GetMoneyDecimal(intOther));
        Assert.True(m_Service.TextValueConfig_GetSaveChange(intCompound));
        Assert.Equal(15, m_Service.TextValueConfig_GetContractPromptDays(intCompound));
        Assert.Equal(7, m_Service.TextValueConfig_GetUnchargePromptDays(intCompound));
    }

    [Fact]
    public void Serial_numbers_follow_the_last_one_used_and_restart_by_date_when_set()
    {
        int intCompound = NewCompound();
        // Without-update reads only peek: asking twice gives the same first number.
        Assert.Equal("a000001", m_Service.TextValueConfig_GetNextPrintSnWithoutUpdate(intCompound));
        Assert.Equal("a000001", m_Service.TextValueConfig_GetNextPrintSnWithoutUpdate(intCompound));
        // Storing the last used number makes the next one follow it with the same prefix and
        // width: a000041 gives a000042.
        m_Service.TextValueConfig_UpdatePrintSn(intCompound, "a000041");
        Assert.Equal("a000042", m_Service.TextValueConfig_GetNextPrintSnWithoutUpdate(intCompound));

        // The service-ticket counter is separate from the print counter; the with-update form
        // takes the number, so consecutive calls give a000001 then a000002.
        Assert.Equal("a000001", m_Service.TextValueConfig_GetNextSerivceSnWithoutUpdate(intCompound));
        Assert.Equal("a000001", m_Service.TextValueConfig_GetNextServiceSnWithUpdate(intCompound));
        Assert.Equal("a000002", m_Service.TextValueConfig_GetNextServiceSnWithUpdate(intCompound));
        // The prefix and digit count come from the stored value: s0099 carries to s0100 and keeps
        // four digits.
        m_Service.TextValueConfig_UpdateServicePrintSn(intCompound, "s0099");
        Assert.Equal("s0100", m_Service.TextValueConfig_GetNextSerivceSnWithoutUpdate(intCompound));

        // With numbering by date the number is "a", today's yyyyMMdd and a four-digit counter, so
        // the first of the day ends in 0001.
        m_Service.TextValueConfig_SetSnByDate(intCompound, true);
        Assert.True(m_Service.TextValueConfig_GetSnByDate(intCompound));
        string strToday = "a" + DateTime.Now.ToString("yyyyMMdd");
        Assert.Equal(strToday + "0001", m_Service.TextValueConfig_GetNextPrintSnWithoutUpdate(intCompound));
        // A stored number from today continues, 0007 to 0008, while one stamped with yesterday's
        // date restarts the counter at 0001.
        m_Service.TextValueConfig_UpdatePrintSn(intCompound, strToday + "0007");
        Assert.Equal(strToday + "0008", m_Service.TextValueConfig_GetNextPrintSnWithoutUpdate(intCompound));
        m_Service.TextValueConfig_UpdatePrintSn(intCompound, "a" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + "0007");
        Assert.Equal(strToday + "0001", m_Service.TextValueConfig_GetNextPrintSnWithoutUpdate(intCompound));
    }

    [Fact]
    public void Text_values_are_added_edited_replaced_and_deleted_unless_in_use()
    {
        int intCompound = NewCompound();
        // Two payment-way values with unique texts; insert assigns each a positive intValue, the
        // later one larger.
        EntityTextValueConfig objPayWay = new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CashWay, strText = Unique("卡") };
        EntityTextValueConfig objUnused = new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CashWay, strText = Unique("券") };
        m_Service.TextValueConfig_Insert(objPayWay);
        m_Service.TextValueConfig_Insert(objUnused);
        Assert.True(objPayWay.intValue > 0 && objUnused.intValue > objPayWay.intValue);
        objUnused.strText = "券2";
        m_Service.TextValueConfig_Update(objUnused);
        // A charge batch referencing the first value's intValue puts that value in use.
        Add(new EntityChargeBatch { intApartmentInfoID = intCompound, intPayWay = objPayWay.intValue, dtmOperateDate = DateTime.Now });
        Assert.Equal("券2", m_Service.TextValueConfig_GetByTextValueID(objUnused.intTextValueID).strText);
        // Deleting a value in use returns "1" and keeps it; an unused one returns "" and is
        // removed, as the list read with a null compound shows.
        Assert.Equal("1", m_Service.TextValueConfig_DeleteByTextValueConfigID(objPayWay.intTextValueID));
        Assert.Equal("", m_Service.TextValueConfig_DeleteByTextValueConfigID(objUnused.intTextValueID));
        List<EntityTextValueConfig> listPayWay = m_Service.TextValueConfig_GetListByConfigType(EntityTextValueConfig.EnumConfigType.CashWay, null);
        Assert.Contains(listPayWay, c => c.intTextValueID == objPayWay.intTextValueID);
        Assert.DoesNotContain(listPayWay, c => c.intTextValueID == objUnused.intTextValueID);

        EntityTextValueConfig.EnumConfigType enumType = EntityTextValueConfig.EnumConfigType.提醒用语_客服登记;
        // Three reminder sentences are saved as one list for the compound, then reloaded so they
        // carry their IDs.
        List<EntityTextValueConfig> listSentence = new[] { "您好", "请稍等", "再见" }
            .Select(c => new EntityTextValueConfig { intConfigType = (int)enumType, intApartmentInfoID = intCompound, strText = c }).ToList();
        m_Service.TextValueConfig_UpdateTextValueConfigList(listSentence, intCompound);
        listSentence = m_Service.TextValueConfig_GetListByConfigType(enumType, intCompound);
        // The reloaded list is changed three ways: the third entry is dropped, the first renamed
        // and a new one without ID appended. Saving the list again must leave exactly those texts
        // in that order.
        listSentence.RemoveAt(2);
        listSentence[0].strText = "你好";
        listSentence.Add(new EntityTextValueConfig { intConfigType = (int)enumType, strText = "谢谢" });
        m_Service.TextValueConfig_UpdateTextValueConfigList(listSentence, intCompound);
        Assert.Equal(new[] { "你好", "请稍等", "谢谢" }, m_Service.TextValueConfig_GetListByConfigType(enumType, intCompound).Select(c => c.strText));
    }

    [Fact]
    public void System_variables_are_read_and_updated_and_the_SMS_balance_drops_by_each_message_sent()
    {
        // The trailing space is part of the value and must survive the update and read-back
        // unchanged.
        EntitySystemVariable objVariable = Add(new EntitySystemVariable { chvVarValue = "1-数据A " });
        EntitySystemVariable objRead = m_Service.SystemVariable_GetBySystemVariableID(objVariable.intSystemVariableID);
        objRead.chvVarValue = "3-套内 ";
        m_Service.SystemVariable_Update(objRead);
        Assert.Equal("3-套内 ", m_Service.SystemVariable_GetBySystemVariableID(objVariable.intSystemVariableID).chvVarValue);

        // Points the gateway at a unique temp file before any send. The test expects the balance
        // to start at Credit and drop by one after one successful send, which returns an empty
        // string.
        Sms.SmsGateway.SentFile = Path.Combine(Path.GetTempPath(), Unique("sms") + ".txt");
        Assert.Equal(Sms.SmsGateway.Credit.ToString(), m_Service.SystemSetting_QueryBalance("user", "pwd"));
        Assert.Equal("", Sms.SmsGateway.Send("13800000000", "催费通知"));
        Assert.Equal((Sms.SmsGateway.Credit - 1).ToString(), m_Service.SystemSetting_QueryBalance("user", "pwd"));
        File.Delete(Sms.SmsGateway.SentFile);
    }

    [Fact]
    public void The_operate_log_is_written_listed_with_filters_and_deleted()
    {
        int intCompound = NewCompound();
        // Two entries of different types and operators in one compound, both dated now.
        m_Service.OperateLog_InsertOperateLog("预打印", "张收费", "打印收据 101", intCompound);
        m_Service.OperateLog_InsertOperateLog("补打收据", "李收费", "补打 102", intCompound);
        // A range from today to today includes entries made now.
        List<ViewOperateLog> listAll = m_Service.OperateLog_GetOperateLogList(intCompound, DateTime.Today, DateTime.Today, null, null, null);
        Assert.Equal(2, listAll.Count);
        // Type, operator and content filters combine; operator and content are given only in part,
        // so they act as partial matches, and only the first entry matches all three.
        ViewOperateLog objLog = Assert.Single(m_Service.OperateLog_GetOperateLogList(intCompound, null, null, "预打印", "张", "101"));
        Assert.Equal("打印收据 101", objLog.strContent);
        // A start date of tomorrow excludes both entries, and an operator text matching neither
        // returns nothing.
        Assert.Empty(m_Service.OperateLog_GetOperateLogList(intCompound, DateTime.Today.AddDays(1), null, null, null, null));
        Assert.Empty(m_Service.OperateLog_GetOperateLogList(intCompound, null, null, null, "王", null));
        // Deleting by ID removes only that entry; clearing then empties the compound's log.
        m_Service.OperateLog_DeleteByIDs(new List<int> { objLog.intOperateLogID });
        Assert.Equal("补打 102", Assert.Single(m_Service.OperateLog_GetOperateLogList(intCompound, null, null, null, null, null)).strContent);
        m_Service.OperateLog_ClearOperateLog(intCompound);
        Assert.Empty(m_Service.OperateLog_GetOperateLogList(intCompound, null, null, null, null, null));
    }

    [Fact]
    public void Print_templates_keep_their_row_and_their_files_in_the_template_folder()
    {
        string strXml = Unique("t") + ".xml";
        // The row is inserted directly; its XML file does not exist yet.
        EntityPrintTemplate objTemplate = Add(new EntityPrintTemplate { strTemplateName = "收据", strXmlFileName = strXml, strXsltFileName = "t.xslt", decWidth = 21 });
        EntityPrintTemplate objRead = m_Service.PrintTemplate_GetList().Single(c => c.intPrintTemplateID == objTemplate.intPrintTemplateID);
        objRead.decHeight = 9.3m;
        objRead.intMergepageCount = 2;
        // Height and merge page count are changed on the read copy and saved, then re-read below
        // to show both were stored.
        m_Service.PrintTemplate_SaveTemplate(objRead);
        // Downloading a template file that has not been written yet returns an empty string rather
        // than throwing.
        Assert.Equal("", m_Service.PrintTemplate_DownLoadFile(strXml));
        // Writes the content into the PrintTemplate folder under the application base directory,
        // from which the last line deletes it.
        m_Service.PrintTemplate_SaveFile(strXml, "<Root><Page>收据</Page></Root>");
        objRead = m_Service.PrintTemplate_GetList().Single(c => c.intPrintTemplateID == objTemplate.intPrintTemplateID);
        Assert.Equal(9.3m, objRead.decHeight);
        Assert.Equal(2, objRead.intMergepageCount);
        Assert.Equal("<Root><Page>收据</Page></Root>", m_Service.PrintTemplate_DownLoadFile(strXml));
        // Names containing ".." are refused with ArgumentException, for saving and for
        // downloading.
        Assert.Throws<ArgumentException>(() => m_Service.PrintTemplate_SaveFile("../" + strXml, "x"));
        Assert.Throws<ArgumentException>(() => m_Service.PrintTemplate_DownLoadFile(".."));
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PrintTemplate", strXml));
    }

    [Fact]
    public void Raw_SQL_runs_and_a_backup_holding_the_data_is_written_listed_downloaded_and_deleted()
    {
        int intCompound = NewCompound();
        string strMarker = Unique("sql");
        // The marker is written through the raw-SQL call, which returns the affected row count of
        // 1. It is read back through the table query, whose DataSet holds the result as its first
        // table.
        Assert.Equal(1, m_Service.SystemSetting_ExeSql("UPDATE TblApartmentInfo SET strMemo = '" + strMarker + "' WHERE intApartmentInfoID = " + intCompound));
        DataTable table = m_Service.SystemSetting_GetTableBySql("SELECT strMemo FROM TblApartmentInfo WHERE intApartmentInfoID = " + intCompound).Tables[0];
        Assert.Equal(strMarker, table.Rows[0]["strMemo"]);

        // The backup is taken after the update and must contain the marker, showing it holds
        // current data.
        string strFile = Unique("bak") + ".bak";
        m_Service.SystemSetting_BackDataBase(strFile);
        // The file lands in the service's backup directory, appears once in the backup list with a
        // non-zero size and can be streamed back by name.
        Assert.True(File.Exists(Path.Combine(m_Service.SystemSetting_GetBakDirectory(), strFile)));
        ViewFileInfo objFile = Assert.Single(m_Service.SystemSetting_GetBackedFile(), c => c.strFileName == strFile);
        Assert.True(objFile.intFileSize > 0);
        using (StreamReader reader = new StreamReader(m_Service.FileManage_GetStream(strFile)))
        {
            Assert.Contains(strMarker, reader.ReadToEnd());
        }
        // A name with "../" is refused with ArgumentException.
        Assert.Throws<ArgumentException>(() => m_Service.FileManage_GetStream("../" + strFile));
        // Deleting removes it from the backup list.
        m_Service.SystemSetting_DeleteBakFile(strFile);
        Assert.DoesNotContain(m_Service.SystemSetting_GetBackedFile(), c => c.strFileName == strFile);
    }
}
