/*
 * Integration tests for charge settings, their standards (details) and the clients' charge
 * relations, run through one shared ApartmentFeeService against the database. Each test builds its
 * own compound, buildings, houses and clients with unique names, so it neither sees nor disturbs
 * rows left by other tests or earlier runs. The checks read results back through the service's
 * getters, and they also count rows directly through SqlDataMapper. Those direct counts cover the
 * cascades on delete, merge and clear and the TblOperateLog entries that the Op-taking operations
 * write. The "db" collection keeps xUnit from running these tests in parallel with other classes
 * in that collection.
 */
using DAL;
using Model;
using Service;
using Xunit;

/// <summary>
/// Charge settings, their standards and the clients' charge relations, through the ApartmentFeeService operations.
/// </summary>
[Collection("db")]
public class ChargeSettingTests
{
    /// <summary>
    /// Operator name passed to every Op-taking service call. Several tests count TblOperateLog rows
    /// whose strOperateMan equals it.
    /// </summary>
    private const string Op = "测试员";
    /// <summary>
    /// One service instance for all tests. It holds no per-test state that the tests rely on; each
    /// test scopes its data by a fresh compound id.
    /// </summary>
    private static readonly ApartmentFeeService m_Service = new ApartmentFeeService();

    private static string Unique(string strPrefix)
    {
        // Appends the first 8 hex digits of a new GUID, e.g. "小区" plus 8 hex characters. Names and
        // house codes then stay distinct across tests and across runs against the same database.
        return strPrefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    /// <summary>
    /// Inserts straight through the mapper, bypassing the service and its operate log. It returns
    /// the same object, and callers read the generated key from it, so the tests rely on Insert
    /// filling that key in.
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
            // Values bind by position to @p0, @p1 and so on. When the query yields no row,
            // ExecuteScalar gives null and Convert.ToInt32 turns that into 0. The HAVING check in
            // the merge test depends on this.
            return Convert.ToInt32(mapper.ExecuteScalar(strSql, values));
        }
    }

    private static int NewCompound()
    {
        // A fresh compound per test is what isolates every list, count and log query below, since
        // they all filter by intApartmentInfoID.
        return Add(new EntityApartmentInfo { strApartmentName = Unique("小区") }).intApartmentInfoID;
    }

    private static int NewBuilding(int intApartmentInfoID)
    {
        return Add(new EntityBuilding { intApartmentInfoID = intApartmentInfoID, strBuildingName = Unique("楼") }).intBuildingID;
    }

    /// <summary>a house with a living client; returns the client id</summary>
    private static int NewClient(int intBuildingID, string strHouseCode)
    {
        int intHouseID = Add(new EntityHouse { intBuildingID = intBuildingID, strHouseCode = strHouseCode }).intHouseID;
        // The client is created as living in the house. The import test finds it again through the
        // house code passed here.
        return Add(new EntityClient { intHouseID = intHouseID, strClientName = Unique("客户"), blnIsLiving = true }).intClientID;
    }

    private static int NewSetting(int intApartmentInfoID, string strName, int intChargeType = 1)
    {
        // Goes through the service, so each setting here also writes an operate-log entry. Type 1
        // is the default; the type-filter test shows it is what ChargeSetting_GetByChargeType
        // returns for 周期性费用.
        return m_Service.ChargeSetting_Insert(Op, new EntityChargeSetting { intApartmentInfoID = intApartmentInfoID, strChargeName = strName, intChargeType = intChargeType, blnChargeFromEndDate = true, blnAlwaysOnePeriod = true });
    }

    private static int NewDetail(int intChargeSettingID, decimal decMoney = -1, int? intCountType = 3)
    {
        // Defaults give decMoney -1 and count type 3. The relations test expects both values back
        // through the client's relation list when the relation itself sets no money.
        EntityChargeSettingDetail objDetail = new EntityChargeSettingDetail { intChargeSettingID = intChargeSettingID, decMoney = decMoney, decUnitPrice = 1.5m, intCountType = intCountType, intIntervalMonth = 1 };
        m_Service.ChargeSettingDetail_Insert(Op, objDetail);
        // The id is read from the entity after the insert, so ChargeSettingDetail_Insert has to
        // write the new key back into it.
        return objDetail.intChargeSettingDetailID;
    }

    private static int NewRelation(int intClientID, int intDetailID, DateTime dtmStart, DateTime? dtmEnd = null, decimal? decMoney = null)
    {
        // decMoney null means the relation carries no money of its own. The interval is fixed at 2
        // months; the import test checks a different interval (3) separately.
        EntityClientChargeSettingRelation objRelation = new EntityClientChargeSettingRelation { intClientID = intClientID, intChargeSettingDetailID = intDetailID, dtmChargeStartDay = dtmStart, dtmChargeEndDay = dtmEnd, decMoney = decMoney, intIntervalMonth = 2 };
        m_Service.ClientChargeSettingRelation_Insert(objRelation);
        return objRelation.intClientChargeSettingRelationID;
    }

    private static EntityClientChargeSettingRelation Relation(int intID)
    {
        return m_Service.ClientChargeSettingRelation_GetByID(intID);
    }

    /// <summary>a charged line, a prepayment, an arrears row and an account bucket of the setting for the client</summary>
    private static int AddChargeData(int intApartmentInfoID, int intClientID, int intChargeSettingID, decimal decAccount)
    {
        // One row in each of five tables tied to the setting: a batch, a charged batch line, a
        // prepayment, an arrears row and an account bucket. The delete and merge tests check that
        // all of them follow the setting. The batch id is returned so a test can check that the
        // batch row itself goes too.
        int intBatchID = Add(new EntityChargeBatch { intApartmentInfoID = intApartmentInfoID, intClientID = intClientID, strOperateMan = Op, dtmOperateDate = DateTime.Now, intPayWay = 1, intTicketType = 1, intAuditStatus = 1 }).intChargeBatchID;
        Add(new EntityChargeBatchDetail { intChargeBatchID = intBatchID, intChargeSettingID = intChargeSettingID, intChargeStatus = 1, dtmStartDate = new DateTime(2024, 1, 1), dtmEndDate = new DateTime(2024, 1, 31), decShouldMoney = 10, decChargeMoney = 10 });
        Add(new EntityChargePrepayDetail { intChargeBatchID = intBatchID, intChargeSettingID = intChargeSettingID, intChargeStatus = 1, decChargeMoney = 5 });
        Add(new EntityUnCharge { intClientID = intClientID, intChargeSettingID = intChargeSettingID, intChargeType = 1, intYearMonth = 202402, decShouldMoney = 10, dtmInputDate = DateTime.Now });
        Add(new EntityClientAccount { intClientID = intClientID, intChargeSettingID = intChargeSettingID, decAccount = decAccount });
        return intBatchID;
    }

    [Fact]
    public void Settings_are_added_listed_edited_and_sorted_with_an_operate_log()
    {
        int intApt = NewCompound();
        int intA = NewSetting(intApt, "物业费");
        int intB = NewSetting(intApt, "装修押金", 3);
        int intC = NewSetting(intApt, "停车费", 2);
        Assert.True(intA > 0);
        // Before any sort, the list comes back in insertion order A, B, C.
        Assert.Equal(new[] { intA, intB, intC }, m_Service.ChargeSetting_GetList(intApt).Select(c => c.intChargeSettingID));
        EntityChargeSetting objEdit = m_Service.ChargeSetting_GetByID(intA);
        objEdit.strChargeName = "物业管理费";
        objEdit.blnEnableLateFee = true;
        objEdit.decLateFeeRate = 0.003m;
        m_Service.ChargeSetting_Update(Op, objEdit);
        // The dictionary maps setting id to its new position. After the call the list must read C,
        // A, B, and the edited name and rate must survive on A, now at index 1.
        m_Service.ChargeSetting_Sort(new Dictionary<int, int> { { intC, 0 }, { intA, 1 }, { intB, 2 } });
        List<EntityChargeSetting> list = m_Service.ChargeSetting_GetList(intApt);
        Assert.Equal(new[] { intC, intA, intB }, list.Select(c => c.intChargeSettingID));
        Assert.Equal("物业管理费", list[1].strChargeName);
        Assert.Equal(0.003m, list[1].decLateFeeRate);
        // Exactly one log row, with the new name after "修改收费项目：". The three inserts must have
        // logged other texts, or the count would not be 1.
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblOperateLog WHERE intApartmentInfoID = @p0 AND strOperateMan = @p1 AND strContent = @p2", intApt, Op, "修改收费项目：物业管理费"));
        // the operate-log window filters by the types it lists (收费项目, 收费标准, 客户收费标准, 清空数据, ...)
        Assert.Contains(m_Service.OperateLog_GetOperateLogList(intApt, null, null, "收费项目", Op, null), c => c.strContent == "修改收费项目：物业管理费");
    }

    [Fact]
    public void Settings_are_found_by_type_names_temporary_and_deposit_and_meter_reading()
    {
        int intApt = NewCompound();
        int intPeriod = NewSetting(intApt, "物业费");
        int intWater = NewSetting(intApt, "水费");
        int intTemp = NewSetting(intApt, "临时费", 2);
        int intDeposit = NewSetting(intApt, "押金", 3);
        // The periodic setting's detail keeps count type 3, while the water detail gets 用水量. Only
        // the latter may come back from ChargeSetting_GetMeter.
        NewDetail(intPeriod);
        NewDetail(intWater, -1, (int)EntityUnCharge.EnumCountType.用水量);
        // A same-named 水费 in another compound must be left out of every lookup below, which are
        // all scoped by intApt.
        NewSetting(NewCompound(), "水费");
        Assert.Equal(new[] { intPeriod, intWater }, m_Service.ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype.周期性费用, intApt).Select(c => c.intChargeSettingID));
        // Names with no setting, like "没有", are skipped without error. The results come back in id
        // order, not in the order the names were given.
        Assert.Equal(new[] { intWater, intDeposit }, m_Service.ChargeSetting_GetBySettingNames(intApt, new List<string> { "水费", "押金", "没有" }).Select(c => c.intChargeSettingID));
        // The temporary (type 2) and deposit (type 3) settings are returned together, and the
        // periodic ones are left out.
        Assert.Equal(new[] { intTemp, intDeposit }, m_Service.ChargeSetting_GetTempAndForgift(intApt).Select(c => c.intChargeSettingID));
        Assert.Equal(new[] { intWater }, m_Service.ChargeSetting_GetMeter(intApt).Select(c => c.intChargeSettingID));
    }

    [Fact]
    public void A_setting_name_is_unique_in_its_compound_only()
    {
        int intApt = NewCompound();
        int intID = NewSetting(intApt, "电梯费");
        // The third argument excludes that setting id. The name counts as taken while adding, but
        // not when the setting is checked against itself while editing.
        Assert.True(m_Service.ChargeSetting_IsNameExist(intApt, "电梯费", null));
        Assert.False(m_Service.ChargeSetting_IsNameExist(intApt, "电梯费", intID));
        // The same name in another compound does not count, and neither does a different name.
        Assert.False(m_Service.ChargeSetting_IsNameExist(NewCompound(), "电梯费", null));
        Assert.False(m_Service.ChargeSetting_IsNameExist(intApt, "电梯维修费", null));
    }

    [Fact]
    public void Deleting_a_setting_takes_its_standards_relations_and_charge_data_with_it()
    {
        int intApt = NewCompound();
        int intClient = NewClient(NewBuilding(intApt), Unique("H"));
        int intGone = NewSetting(intApt, "垃圾费");
        int intKept = NewSetting(intApt, "物业费");
        // Two settings, each with a standard, a client relation and full charge data. Deleting one
        // must leave the other's rows intact, one row per table.
        int intGoneRelation = NewRelation(intClient, NewDetail(intGone), new DateTime(2024, 1, 1));
        int intKeptRelation = NewRelation(intClient, NewDetail(intKept), new DateTime(2024, 1, 1));
        int intGoneBatch = AddChargeData(intApt, intClient, intGone, 5);
        AddChargeData(intApt, intClient, intKept, 5);
        m_Service.ChargeSetting_DeleteByID(Op, intGone);
        Assert.Null(Relation(intGoneRelation));
        Assert.NotNull(Relation(intKeptRelation));
        foreach (string strTable in new[] { "TblChargeSettingDetail", "TblChargeBatchDetail", "TblChargePrepayDetail", "TblUnCharge", "TblClientAccount", "TblChargeSetting" })
        {
            // The loop checks the standard, the charged lines, prepayments, arrears, account
            // buckets and the setting row itself. The gone setting must have 0 rows and the kept
            // one exactly 1.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM " + strTable + " WHERE intChargeSettingID = @p0", intGone));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM " + strTable + " WHERE intChargeSettingID = @p0", intKept));
        }
        // The gone setting's batch held only that setting's line, and the test expects the batch
        // row removed as well.
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblChargeBatch WHERE intChargeBatchID = @p0", intGoneBatch));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblOperateLog WHERE intApartmentInfoID = @p0 AND strContent = @p1", intApt, "删除收费项目：垃圾费"));
    }

    [Fact]
    public void Clearing_removes_every_setting_of_the_compound_only()
    {
        int intApt = NewCompound();
        int intOther = NewCompound();
        NewDetail(NewSetting(intApt, "物业费"));
        NewSetting(intApt, "押金", 3);
        NewSetting(intOther, "物业费");
        // The compound has a setting with a standard and a deposit without one, and both must go.
        // The other compound's setting must stay.
        m_Service.ChargeSetting_ClearChargeSetting(Op, intApt);
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblChargeSetting WHERE intApartmentInfoID = @p0", intApt));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblChargeSetting WHERE intApartmentInfoID = @p0", intOther));
        // Exactly one log entry of type 清空数据 with text 清空收费设置. Clearing therefore logs once, not
        // once per setting.
        Assert.Single(m_Service.OperateLog_GetOperateLogList(intApt, null, null, "清空数据", Op, "清空收费设置"));
    }

    [Fact]
    public void Merging_moves_standards_relations_charge_data_and_accounts_to_the_target_and_removes_the_source()
    {
        int intApt = NewCompound();
        int intBuilding = NewBuilding(intApt);
        int intClient = NewClient(intBuilding, Unique("H"));
        // This client has an account bucket only in the source setting. It covers the case where
        // the target has no bucket to add into.
        int intOnlySrc = NewClient(intBuilding, Unique("H"));
        int intSrc = NewSetting(intApt, "水费1");
        int intDst = NewSetting(intApt, "水费");
        int intSrcDetail = NewDetail(intSrc);
        int intRelation = NewRelation(intClient, intSrcDetail, new DateTime(2024, 1, 1));
        AddChargeData(intApt, intClient, intSrc, 30);
        AddChargeData(intApt, intClient, intDst, 12);
        Add(new EntityClientAccount { intClientID = intOnlySrc, intChargeSettingID = intSrc, decAccount = 7 });
        // The source setting is merged into the target. Charge data from both AddChargeData calls
        // must end up under the target.
        m_Service.ChargeSetting_MergeChargeSetting(intSrc, intDst);
        // The standard moves to the target setting with its id unchanged. The relation still
        // points at that same id and so follows it without being rewritten.
        Assert.Equal(intDst, m_Service.ChargeSettingDetail_GetByID(intSrcDetail).intChargeSettingID);
        Assert.Equal(intSrcDetail, Relation(intRelation).intChargeSettingDetailID);
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblChargeSetting WHERE intChargeSettingID = @p0", intSrc));
        foreach (string strTable in new[] { "TblChargeBatchDetail", "TblChargePrepayDetail", "TblUnCharge" })
        {
            Assert.Equal(0, Count("SELECT COUNT(*) FROM " + strTable + " WHERE intChargeSettingID = @p0", intSrc));
            // 2 rows in each table: the one moved from the source plus the one the target already
            // had.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM " + strTable + " WHERE intChargeSettingID = @p0", intDst));
        }
        // The buckets 30 (source) and 12 (target) must be summed into a single row of 42. If two
        // rows remained, the HAVING clause would return no row and Count would give 0.
        Assert.Equal(42, Count("SELECT SUM(decAccount) FROM TblClientAccount WHERE intClientID = @p0 AND intChargeSettingID = @p1 HAVING COUNT(*) = 1", intClient, intDst));
        // With no target bucket to merge into, the source bucket of 7 is carried over to the
        // target as is.
        Assert.Equal(7, Count("SELECT SUM(decAccount) FROM TblClientAccount WHERE intClientID = @p0 AND intChargeSettingID = @p1", intOnlySrc, intDst));
    }

    [Fact]
    public void Standards_are_added_listed_edited_moved_and_deleted_with_their_relations()
    {
        int intApt = NewCompound();
        int intClient = NewClient(NewBuilding(intApt), Unique("H"));
        int intSetting = NewSetting(intApt, "物业费");
        int intOtherSetting = NewSetting(intApt, "公摊费");
        int intFixed = NewDetail(intSetting, 120, null);
        int intByClient = NewDetail(intSetting, -3, null);
        int intRelation = NewRelation(intClient, intByClient, new DateTime(2024, 1, 1));
        // A meter reading hangs on the client-set standard. Deleting that standard must remove the
        // reading too.
        int intMeter = Add(new EntityMeter { intClientID = intClient, intChargeSettingDetailID = intByClient, intYearMonth = 202401 }).intMeterID;
        Assert.Equal(new[] { intFixed, intByClient }, m_Service.ChargeSettingDetail_GetByChargeSettingID(intSetting).Select(c => c.intChargeSettingDetailID));
        EntityChargeSettingDetail objEdit = m_Service.ChargeSettingDetail_GetByID(intFixed);
        objEdit.decMoney = -2;
        objEdit.strFormulaSrc = "return 数量 * 单价;";
        m_Service.ChargeSettingDetail_Update(Op, objEdit);
        // The standard moves to another setting; the edit made just before must stay on it.
        m_Service.ChargeSettingDetail_SetChargeSettingID(intFixed, intOtherSetting);
        Assert.Equal("return 数量 * 单价;", m_Service.ChargeSettingDetail_GetByID(intFixed).strFormulaSrc);
        Assert.Equal(new[] { intByClient }, m_Service.ChargeSettingDetail_GetByChargeSettingID(intSetting).Select(c => c.intChargeSettingDetailID));
        // The multi-setting query returns both standards, fixed first.
        Assert.Equal(new[] { intFixed, intByClient }, m_Service.ChargeSettingDetail_GetByChargeSettingIDs(new List<int> { intSetting, intOtherSetting }).Select(c => c.intChargeSettingDetailID));
        // The compound-wide list returns the client-set standard first and the moved standard
        // after it.
        Assert.Equal(new[] { intByClient, intFixed }, m_Service.ChargeSettingDetail_GetList(intApt).Select(c => c.intChargeSettingDetailID));
        m_Service.ChargeSettingDetail_DeleteByID(Op, intByClient);
        Assert.Null(m_Service.ChargeSettingDetail_GetByID(intByClient));
        Assert.Null(Relation(intRelation));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblMeter WHERE intMeterID = @p0", intMeter));
        // 4 entries: the two ChargeSettingDetail_Insert calls, the update and the delete.
        // ChargeSettingDetail_SetChargeSettingID and the relation insert take no operator. The log
        // list filtered by type 收费标准 must agree.
        Assert.Equal(4, Count("SELECT COUNT(*) FROM TblOperateLog WHERE intApartmentInfoID = @p0 AND strContent LIKE @p1", intApt, "%收费标准%"));
        Assert.Equal(4, m_Service.OperateLog_GetOperateLogList(intApt, null, null, "收费标准", null, null).Count);
    }

    [Fact]
    public void Relations_are_added_edited_listed_with_names_and_deleted_one_or_many()
    {
        int intApt = NewCompound();
        int intClient = NewClient(NewBuilding(intApt), Unique("H"));
        int intSecond = NewSetting(intApt, "车位费");
        int intFirst = NewSetting(intApt, "物业费");
        // intFirst was created after intSecond but is sorted ahead of it. The client list below
        // must follow this sort order, not creation or relation order.
        m_Service.ChargeSetting_Sort(new Dictionary<int, int> { { intFirst, 0 }, { intSecond, 1 } });
        int intByClient = NewRelation(intClient, NewDetail(intSecond, -3, null), new DateTime(2024, 1, 1), null, 88);
        int intStandard = NewRelation(intClient, NewDetail(intFirst), new DateTime(2024, 1, 1));
        EntityClientChargeSettingRelation objEdit = Relation(intStandard);
        objEdit.dtmChargeEndDay = new DateTime(2024, 12, 31);
        m_Service.ClientChargeSettingRelation_Update(objEdit);
        List<EntityClientChargeSettingRelationExt> list = m_Service.ClientChargeSettingRelation_GetByClientID(intClient);
        // Names come from the settings, in sort order.
        Assert.Equal(new[] { "物业费", "车位费" }, list.Select(c => c.strChargeName));
        Assert.Equal(new DateTime(2024, 12, 31), list[0].EntityClientChargeSettingRelation.dtmChargeEndDay);
        // A relation without money shows the standard's -1. The relation with 88 shows its own
        // amount over its standard's -3.
        Assert.Equal(new decimal?[] { -1, 88 }, list.Select(c => c.decMoney));
        // The count type comes from the standard (NewDetail's default 3), not from the relation.
        Assert.Equal(3, list[0].intCountType);
        Assert.Contains(m_Service.ClientChargeSettingRelation_GetList(), c => c.intClientChargeSettingRelationID == intByClient);
        m_Service.ClientChargeSettingRelation_DeleteByID(Op, intByClient);
        Assert.Null(Relation(intByClient));
        int intThird = NewRelation(intClient, NewDetail(intFirst), new DateTime(2025, 1, 1));
        m_Service.ClientChargeSettingRelation_DeleteByRelationIDs(Op, new List<int> { intStandard, intThird });
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblClientChargeSettingRelation WHERE intClientID = @p0", intClient));
        // 2 entries: one for the single delete and one for the delete of two ids. The list delete
        // therefore logs once, not once per relation.
        Assert.Equal(2, Count("SELECT COUNT(*) FROM TblOperateLog WHERE intApartmentInfoID = @p0 AND strContent LIKE @p1", intApt, "%删除客户收费设置%"));
    }

    [Fact]
    public void Batch_edits_set_the_start_day_the_end_day_or_clear_it_and_the_standard()
    {
        int intApt = NewCompound();
        int intBuilding = NewBuilding(intApt);
        int intSetting = NewSetting(intApt, "物业费");
        int intOld = NewDetail(intSetting);
        int intNew = NewDetail(intSetting, 50, null);
        int intA = NewRelation(NewClient(intBuilding, Unique("H")), intOld, new DateTime(2024, 1, 1), new DateTime(2024, 6, 30));
        int intB = NewRelation(NewClient(intBuilding, Unique("H")), intOld, new DateTime(2024, 1, 1), new DateTime(2024, 6, 30));
        // This relation is in neither batch list. It must keep its standard and both dates through
        // all four batch calls.
        int intUntouched = NewRelation(NewClient(intBuilding, Unique("H")), intOld, new DateTime(2024, 1, 1), new DateTime(2024, 6, 30));
        List<int> listIDs = new List<int> { intA, intB };
        m_Service.ClientChargeSettingRelation_BatchEditChargeStartDay(Op, listIDs, new DateTime(2024, 3, 1));
        m_Service.ClientChargeSettingRelation_BatchEditChargeEndDay(Op, listIDs, new DateTime(2024, 9, 30));
        Assert.Equal(new DateTime(2024, 3, 1), Relation(intA).dtmChargeStartDay);
        Assert.Equal(new DateTime(2024, 9, 30), Relation(intB).dtmChargeEndDay);
        // Passing null clears the end day on every listed relation.
        m_Service.ClientChargeSettingRelation_BatchEditChargeEndDay(Op, listIDs, null);
        m_Service.ClientChargeSettingRelation_BatchEditChargeSettingDetailID(Op, listIDs, intNew);
        Assert.Null(Relation(intA).dtmChargeEndDay);
        Assert.Equal(intNew, Relation(intB).intChargeSettingDetailID);
        EntityClientChargeSettingRelation objUntouched = Relation(intUntouched);
        Assert.Equal(intOld, objUntouched.intChargeSettingDetailID);
        Assert.Equal(new DateTime(2024, 1, 1), objUntouched.dtmChargeStartDay);
        Assert.Equal(new DateTime(2024, 6, 30), objUntouched.dtmChargeEndDay);
        // One log entry per batch call: start day, end day, cleared end day and standard. That
        // makes 4.
        Assert.Equal(4, Count("SELECT COUNT(*) FROM TblOperateLog WHERE intApartmentInfoID = @p0 AND strOperateMan = @p1 AND strContent LIKE @p2", intApt, Op, "%批量%"));
        Assert.Equal(4, m_Service.OperateLog_GetOperateLogList(intApt, null, null, "客户收费标准", Op, "批量").Count);
    }

    [Fact]
    public void Adjusting_a_standard_splits_running_relations_in_the_given_buildings_at_the_date()
    {
        int intApt = NewCompound();
        int intBuilding = NewBuilding(intApt);
        int intOtherBuilding = NewBuilding(intApt);
        int intSetting = NewSetting(intApt, "物业费");
        int intOld = NewDetail(intSetting);
        int intNew = NewDetail(intSetting, 80, null);
        int intClient = NewClient(intBuilding, Unique("H"));
        // This relation runs past the adjust date (2024-07-01) and has its own money of 9.
        int intRunning = NewRelation(intClient, intOld, new DateTime(2024, 1, 1), new DateTime(2025, 12, 31), 9);
        // Starts after the adjust date, so it is expected to switch to the new standard in place.
        int intLater = NewRelation(NewClient(intBuilding, Unique("H")), intOld, new DateTime(2024, 8, 1));
        // Ends before the adjust date, so it must stay on the old standard.
        int intEnded = NewRelation(NewClient(intBuilding, Unique("H")), intOld, new DateTime(2023, 1, 1), new DateTime(2024, 6, 30));
        // In a building not listed, so it is untouched even though it is running.
        int intElsewhere = NewRelation(NewClient(intOtherBuilding, Unique("H")), intOld, new DateTime(2024, 1, 1));
        // At 2024-07-01 the running relation is split in the listed building.
        m_Service.ClientChargeSettingRelation_AdjustChargeSettingDetai(intOld, intNew, new DateTime(2024, 7, 1), new List<int> { intBuilding });
        EntityClientChargeSettingRelation objOld = Relation(intRunning);
        Assert.Equal(intOld, objOld.intChargeSettingDetailID);
        // The old relation keeps its standard and now ends the day before the adjust date:
        // 2024-07-01 minus one day gives 2024-06-30.
        Assert.Equal(new DateTime(2024, 6, 30), objOld.dtmChargeEndDay);
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            EntityClientChargeSettingRelation objNew = mapper.QueryForObject<EntityClientChargeSettingRelation>(
                "SELECT * FROM TblClientChargeSettingRelation WHERE intClientID = @p0 AND intChargeSettingDetailID = @p1", intClient, intNew);
            // The new relation covers 2024-07-01 up to the old end 2025-12-31 and carries over the
            // relation's own money of 9.
            Assert.Equal(new DateTime(2024, 7, 1), objNew.dtmChargeStartDay);
            Assert.Equal(new DateTime(2025, 12, 31), objNew.dtmChargeEndDay);
            Assert.Equal(9m, objNew.decMoney);
        }
        Assert.Equal(intNew, Relation(intLater).intChargeSettingDetailID);
        Assert.Equal(intOld, Relation(intEnded).intChargeSettingDetailID);
        Assert.Equal(intOld, Relation(intElsewhere).intChargeSettingDetailID);
        // The relation in the other building keeps its open end day.
        Assert.Null(Relation(intElsewhere).dtmChargeEndDay);
    }

    [Fact]
    public void Import_takes_valid_rows_and_rejects_an_unknown_house_code_or_standard_without_importing()
    {
        int intApt = NewCompound();
        string strCode = Unique("H");
        int intClient = NewClient(NewBuilding(intApt), strCode);
        int intDetail = NewDetail(NewSetting(intApt, "物业费"), -3, null);
        // A standard of another compound. Importing it into intApt must count as an error even
        // though the house code is valid.
        int intForeignDetail = NewDetail(NewSetting(NewCompound(), "物业费"));
        ViewImportUnChargeByDate objGood = new ViewImportUnChargeByDate { intRowIndex = 3, strHouseCode = strCode, intChargeSettingDetailID = intDetail, dtmChargeStartDay = new DateTime(2024, 1, 1), dtmChargeEndDay = new DateTime(2024, 12, 31), intIntervalMonth = 3, decMoney = 150 };
        List<ViewImportUnChargeByDate> listBad = new List<ViewImportUnChargeByDate>
        {
            objGood,
            new ViewImportUnChargeByDate { intRowIndex = 4, strHouseCode = "不存在的编号", intChargeSettingDetailID = intDetail, dtmChargeStartDay = new DateTime(2024, 1, 1) },
            new ViewImportUnChargeByDate { intRowIndex = 5, strHouseCode = strCode, intChargeSettingDetailID = intForeignDetail, dtmChargeStartDay = new DateTime(2024, 1, 1) }
        };
        // The batch holds a good row, an unknown house code (row 4) and a foreign standard (row
        // 5). Errors are keyed by intRowIndex.
        Dictionary<int, string> dicError = m_Service.ClientChargeSettingRelation_ImportRelationFromExcel(intApt, listBad);
        Assert.Equal(new[] { 4, 5 }, dicError.Keys.OrderBy(c => c));
        Assert.Contains("不存在的编号", dicError[4]);
        // One bad row stops the whole import, so the good row 3 was not saved either.
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblClientChargeSettingRelation WHERE intClientID = @p0", intClient));
        // The good row alone returns an empty error map and creates exactly one relation. Its
        // standard, end day, interval and money must match the row.
        Assert.Empty(m_Service.ClientChargeSettingRelation_ImportRelationFromExcel(intApt, new List<ViewImportUnChargeByDate> { objGood }));
        EntityClientChargeSettingRelation objRelation = m_Service.ClientChargeSettingRelation_GetByClientID(intClient).Single().EntityClientChargeSettingRelation;
        Assert.Equal(intDetail, objRelation.intChargeSettingDetailID);
        Assert.Equal(new DateTime(2024, 12, 31), objRelation.dtmChargeEndDay);
        Assert.Equal(3, objRelation.intIntervalMonth);
        Assert.Equal(150m, objRelation.decMoney);
    }
}
