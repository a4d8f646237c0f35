/*
 * Integration tests that drive ApartmentFeeService against a real database through SqlDataMapper.
 * Each test makes its own compound with NewCompound and scopes its data and queries by that
 * compound's id, so tests don't see each other's rows. The private helpers do the setup: they
 * insert rows directly, create buildings, clients and charge details through the service, and read
 * stored rows back with raw SQL. Assertions then check both the service's return values and the
 * rows left in the tables. SMS sending is captured by pointing the static Sms.SmsGateway.SentFile
 * at a temporary file.
 */
using DAL;
using Model;
using Service;
using Xunit;

/// <summary>Buildings, houses, clients, family, related clients, messages, terminal links, through the ApartmentFeeService operations.</summary>
[Collection("db")]
public class ClientHouseTests
{
    private const string Man = "测试员";
    /// <summary>
    /// One service instance is shared by every test. Each call passes the compound id or the row
    /// ids explicitly.
    /// </summary>
    private static readonly ApartmentFeeService m_Service = new ApartmentFeeService();

    /// <summary>
    /// Appends the first 8 hex characters of a new GUID, so compound names and SMS file names don't
    /// collide across runs.
    /// </summary>
    private static string Unique(string strPrefix)
    {
        return strPrefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    /// <summary>
    /// Returns the same instance it inserted. Callers read generated ids such as intApartmentInfoID
    /// from it afterwards, so they rely on Insert writing the key back onto the object.
    /// </summary>
    private static T Add<T>(T t) where T : ModelBase
    {
        using (SqlDataMapper mapper = new SqlDataMapper()) { mapper.Insert(t); }
        return t;
    }

    private static List<T> Rows<T>(string strSql, params object[] values) where T : ModelBase, new()
    {
        using (SqlDataMapper mapper = new SqlDataMapper()) { return mapper.QueryForList<T>(strSql, values); }
    }

    /// <summary>
    /// For COUNT(*) queries. Convert.ToInt32 accepts whatever numeric type the scalar comes back
    /// as.
    /// </summary>
    private static int Count(string strSql, params object[] values)
    {
        using (SqlDataMapper mapper = new SqlDataMapper()) { return Convert.ToInt32(mapper.ExecuteScalar(strSql, values)); }
    }

    private static int NewCompound()
    {
        return Add(new EntityApartmentInfo { strApartmentName = Unique("小区") }).intApartmentInfoID;
    }

    /// <summary>
    /// Building_Insert does not return the new id, so the id is found again by name with Single.
    /// This only works because the first test shows that a name is unique within one compound.
    /// </summary>
    private static int NewBuilding(int intApt, string strName, int? intParent = null)
    {
        m_Service.Building_Insert(Man, new EntityBuilding { intApartmentInfoID = intApt, strBuildingName = strName, intParentBuildingID = intParent });
        return m_Service.Building_GetByApartmentInfoID(intApt).Single(c => c.strBuildingName == strName).intBuildingID;
    }

    /// <summary>
    /// Creates one charge setting with a single detail of money 10 and a one-month interval. Tests
    /// read intChargeSettingDetailID from the result, and intChargeSettingID where they filter by
    /// setting.
    /// </summary>
    private static EntityChargeSettingDetail NewDetail(int intApt, string strName)
    {
        EntityChargeSetting objSetting = Add(new EntityChargeSetting { intApartmentInfoID = intApt, strChargeName = strName, intChargeType = 1 });
        return Add(new EntityChargeSettingDetail { intChargeSettingID = objSetting.intChargeSettingID, decMoney = 10, intIntervalMonth = 1 });
    }

    /// <summary>
    /// The optional setUp callback fills house or client fields before the insert. Null family or
    /// relation lists become empty lists, so the service always receives lists. The returned
    /// client's intClientID and intHouseID are read later, so the service must write them back.
    /// </summary>
    private static EntityClient AddClient(int intBuildingID, string strCode, string strName, Action<EntityHouse, EntityClient> setUp = null,
        List<EntityFamilyMember> listFamily = null, List<EntityClientChargeSettingRelation> listRelation = null)
    {
        EntityHouse objHouse = new EntityHouse { intBuildingID = intBuildingID, strHouseCode = strCode };
        EntityClient objClient = new EntityClient { strClientName = strName, blnIsLiving = true };
        setUp?.Invoke(objHouse, objClient);
        m_Service.Client_AddHouseAndClient(Man, objHouse, objClient, listFamily ?? new List<EntityFamilyMember>(), listRelation ?? new List<EntityClientChargeSettingRelation>());
        return objClient;
    }

    private static readonly DateTime Jan = new DateTime(2025, 1, 1);

    /// <summary>ids 0..n-1, as the add screen sends them</summary>
    private static List<EntityClientChargeSettingRelation> Relations(DateTime dtmStart, params EntityChargeSettingDetail[] arrDetail)
    {
        // These ids are list positions, not stored ids. In the edit test a new relation therefore
        // arrives with id 0 next to relations that carry real stored ids.
        return arrDetail.Select((d, i) => new EntityClientChargeSettingRelation { intClientChargeSettingRelationID = i, intChargeSettingDetailID = d.intChargeSettingDetailID, dtmChargeStartDay = dtmStart }).ToList();
    }

    private static List<EntityFamilyMember> Family(params string[] arrName)
    {
        return arrName.Select(c => new EntityFamilyMember { strName = c }).ToList();
    }

    private static List<int> DetailsOf(int intClientID)
    {
        return RelationsOf(intClientID).Select(c => c.intChargeSettingDetailID).ToList();
    }

    private static List<EntityClientChargeSettingRelation> RelationsOf(int intClientID)
    {
        // Ordering by detail id makes DetailsOf return details in the order NewDetail created
        // them, so assertions can list the expected ids in creation order.
        return Rows<EntityClientChargeSettingRelation>("SELECT * FROM TblClientChargeSettingRelation WHERE intClientID = @p0 ORDER BY intChargeSettingDetailID", intClientID);
    }

    [Fact]
    public void Buildings_are_added_unique_in_the_compound_listed_in_sort_order_edited_and_sorted()
    {
        int intApt = NewCompound();
        int intA = NewBuilding(intApt, "A栋"), intB = NewBuilding(intApt, "B栋");
        // A second "A栋" in the same compound must fail. The call on the next line shows that the
        // same name in another compound is accepted.
        Assert.ThrowsAny<Exception>(() => m_Service.Building_Insert(Man, new EntityBuilding { intApartmentInfoID = intApt, strBuildingName = "A栋" }));
        NewBuilding(NewCompound(), "A栋");
        // Before any sort, buildings come back in insertion order.
        Assert.Equal(new[] { intA, intB }, m_Service.Building_GetByApartmentInfoID(intApt).Select(c => c.intBuildingID));
        EntityBuilding objB = m_Service.Building_GetByID(intB);
        objB.intParentBuildingID = intA;
        m_Service.Building_Update(Man, objB);
        // Gives B sort value 0 and A sort value 1. The listing then puts B first, and the parent
        // link set by the update on the line above must survive the sort.
        m_Service.Building_Sort(new Dictionary<int, int> { { intA, 1 }, { intB, 0 } });
        Assert.Equal(intA, m_Service.Building_GetByID(intB).intParentBuildingID);
        Assert.Equal(new[] { intB, intA }, m_Service.Building_GetByApartmentInfoID(intApt).Select(c => c.intBuildingID));
        // After two inserts, one refused insert, one update and one sort, the test expects exactly
        // three building log rows for this compound.
        Assert.Equal(3, Count("SELECT COUNT(*) FROM TblOperateLog WHERE intApartmentInfoID = @p0 AND strOperateType = '楼宇'", intApt));
    }

    [Fact]
    public void Deleting_a_building_takes_its_sub_buildings_houses_and_clients_with_their_data()
    {
        int intApt = NewCompound();
        // A1 is a child of A, and B is unrelated. Deleting A must also take A1 and everything
        // under it, and leave B untouched.
        int intA = NewBuilding(intApt, "A"), intSub = NewBuilding(intApt, "A1", intA), intOther = NewBuilding(intApt, "B");
        EntityClient objClient = AddClient(intSub, "A1-101", "王五", null, Family("王小五"));
        AddClient(intOther, "B-101", "赵六");
        m_Service.Building_DeleteByID(Man, intA);
        Assert.Equal(new[] { intOther }, m_Service.Building_GetByApartmentInfoID(intApt).Select(c => c.intBuildingID));
        // The house and the family members of the client in the sub-building are gone. Only B's
        // house code remains in the compound.
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblHouse WHERE intHouseID = @p0", objClient.intHouseID));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblFamilyMember WHERE intClientID = @p0", objClient.intClientID));
        Assert.Equal(new[] { "B-101" }, m_Service.House_GetCodes(intApt));
    }

    [Fact]
    public void A_house_is_added_with_its_client_family_and_relations_and_a_duplicate_code_is_refused()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityChargeSettingDetail objDetail1 = NewDetail(intApt, "物业费"), objDetail2 = NewDetail(intApt, "水费");
        EntityClient objClient = AddClient(intB, "101", "张三", null, Family("张妻", "张子"), Relations(Jan, objDetail1, objDetail2));
        Assert.Equal(objClient.intHouseID, m_Service.House_GetHouseByClientID(objClient.intClientID).intHouseID);
        // The third argument excludes a house id. The code counts as existing in general, not when
        // the client's own house is excluded (as when it is being edited), and not in a different
        // compound.
        Assert.True(m_Service.House_IsExistHousecode("101", intApt, null));
        Assert.False(m_Service.House_IsExistHousecode("101", intApt, objClient.intHouseID));
        Assert.False(m_Service.House_IsExistHousecode("101", NewCompound(), null));
        Assert.Equal(new[] { "张妻", "张子" }, m_Service.FamilyMember_GetByClientID(objClient.intClientID).Select(c => c.strName));
        Assert.Equal(new[] { objDetail1.intChargeSettingDetailID, objDetail2.intChargeSettingDetailID }, DetailsOf(objClient.intClientID));
        // A second house code "101" in the same building is refused. The two counts after it check
        // that the failed add left no client and no family row named "x" behind.
        Assert.ThrowsAny<Exception>(() => AddClient(intB, "101", "李四", null, Family("x")));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID WHERE h.intBuildingID = @p0", intB));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblFamilyMember WHERE strName = 'x'"));
    }

    [Fact]
    public void Editing_a_house_and_client_updates_inserts_and_deletes_family_members_and_replaces_relations()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityChargeSettingDetail objDetail1 = NewDetail(intApt, "物业费"), objDetail2 = NewDetail(intApt, "水费"), objDetail3 = NewDetail(intApt, "电费");
        EntityClient objClient = AddClient(intB, "201", "张三", null, Family("甲", "乙"), Relations(Jan, objDetail1, objDetail2));
        List<EntityFamilyMember> listFamily = m_Service.FamilyMember_GetByClientID(objClient.intClientID);
        EntityHouse objHouse = m_Service.House_GetByID(objClient.intHouseID);
        List<EntityClientChargeSettingRelation> listRelation = RelationsOf(objClient.intClientID);
        // The first stored relation is kept with a new start day, the second is removed, and one
        // relation with list id 0 is added. The edit must update by stored id, delete what is
        // missing and insert the rest.
        int intKeptID = listRelation[0].intClientChargeSettingRelationID;
        listRelation[0].dtmChargeStartDay = new DateTime(2025, 6, 1);
        listRelation.RemoveAt(1);
        listRelation.AddRange(Relations(Jan, objDetail3));
        // The family list gets the same three cases: member 0 is renamed, member 1 is dropped, and
        // a member without an id is added.
        listFamily[0].strName = "甲改";
        listFamily.RemoveAt(1);
        listFamily.Add(new EntityFamilyMember { strName = "丙" });
        objHouse.strHouseCode = "201A";
        objClient.strClientName = "张三改";
        m_Service.Client_EditHouseAndClient(Man, objHouse, objClient, listFamily, listRelation);
        List<EntityClientChargeSettingRelation> listStored = RelationsOf(objClient.intClientID);
        Assert.Equal(new[] { objDetail1.intChargeSettingDetailID, objDetail3.intChargeSettingDetailID }, listStored.Select(c => c.intChargeSettingDetailID));
        // The kept relation keeps its stored id, so it was updated in place rather than deleted
        // and inserted again.
        Assert.Equal((intKeptID, new DateTime(2025, 6, 1)), (listStored[0].intClientChargeSettingRelationID, listStored[0].dtmChargeStartDay));
        Assert.Equal(new[] { "甲改", "丙" }, m_Service.FamilyMember_GetByClientID(objClient.intClientID).Select(c => c.strName));
        Assert.Equal("张三改", m_Service.Client_GetByHouseCode("201A", intApt, true).Single().strClientName);
    }

    /// <summary>
    /// Wraps Client_GetViewList's fifteen positional parameters so that each case below can set one
    /// filter by name and leave the rest null.
    /// </summary>
    private static List<ViewClient> ClientList(int intApt, List<int> buildings = null, string name = null, string code = null, int? floor = null, decimal? area = null,
        List<int> statuses = null, int? company = null, bool? living = null, int? id = null, DateTime? end = null, string memo = null, string text1 = null, string text2 = null, List<int> settings = null)
    {
        return m_Service.Client_GetViewList(intApt, buildings, name, code, floor, area, statuses, company, living, id, end, memo, text1, text2, settings);
    }

    [Fact]
    public void Every_filter_of_the_client_list_narrows_it()
    {
        int intApt = NewCompound();
        int intB1 = NewBuilding(intApt, "1号楼"), intB2 = NewBuilding(intApt, "2号楼");
        // Status 901 gets a display text in this compound. B's status 902 has no config row.
        Add(new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.BuildingStatus, intValue = 901, strText = "已入住", intApartmentInfoID = intApt });
        EntityChargeSettingDetail objDetail = NewDetail(intApt, "物业费");
        EntityClient objA = AddClient(intB1, "A-101", "张三丰", (h, c) =>
        {
            h.intFloor = 1; h.decFloorArea = 90; h.intBuildingStatus = 901;
            c.intCompanyID = 5; c.dtmContractEndDate = new DateTime(2025, 1, 31); c.strClientMemo = "老客户"; c.strCustomText1 = "红"; c.strCustomText2 = "甲"; c.strPhone = "0571-1";
        }, null, Relations(Jan, objDetail));
        AddClient(intB2, "B-202", "李四", (h, c) =>
        {
            h.intFloor = 2; h.decFloorArea = 120; h.intBuildingStatus = 902;
            c.intCompanyID = 6; c.blnIsLiving = false; c.dtmContractEndDate = new DateTime(2026, 1, 31); c.strClientMemo = "新"; c.strCustomText1 = "蓝"; c.strCustomText2 = "乙";
        });
        Add(new EntityClientAccount { intClientID = objA.intClientID, decAccount = 30 });
        Add(new EntityClientAccount { intClientID = objA.intClientID, decAccount = 12.5m });
        Assert.Equal(2, ClientList(intApt).Count);
        // Empty lists, empty strings and company 0 must act like no filter: both clients still
        // appear.
        Assert.Equal(2, ClientList(intApt, new List<int>(), "", "", null, null, new List<int>(), 0, null, null, null, "", "", "", new List<int>()).Count);
        // Each list sets exactly one filter that client A matches and client B does not. For
        // example, B is not living, is on floor 2, has area 120 and a later contract end. Every
        // list must contain only A.
        List<List<ViewClient>> listNarrowed = new List<List<ViewClient>>
        {
            ClientList(intApt, buildings: new List<int> { intB1 }), ClientList(intApt, name: "三丰"), ClientList(intApt, code: "A-1"), ClientList(intApt, floor: 1),
            ClientList(intApt, area: 90m), ClientList(intApt, statuses: new List<int> { 901 }), ClientList(intApt, company: 5), ClientList(intApt, living: true),
            ClientList(intApt, id: objA.intClientID), ClientList(intApt, end: new DateTime(2025, 1, 31)), ClientList(intApt, memo: "老"), ClientList(intApt, text1: "红"),
            ClientList(intApt, text2: "甲"), ClientList(intApt, settings: new List<int> { objDetail.intChargeSettingID })
        };
        Assert.All(listNarrowed, l => Assert.Equal(objA.intClientID, Assert.Single(l).intClientID));
        ViewClient objRow = listNarrowed[0][0];
        // decClientAccount is the sum of A's two account rows, 30 + 12.5 = 42.5. The status shows
        // its config text, and strContactPhone comes from strPhone.
        Assert.Equal(("1号楼", "A-101", "已入住", "物业费", 42.5m, "0571-1"), (objRow.strBuildingName, objRow.strHouseCode, objRow.strBuildingStatus, objRow.strCurrentSettingName, objRow.decClientAccount, objRow.strContactPhone));
    }

    [Fact]
    public void Client_detail_living_client_and_batch_edits()
    {
        int intApt = NewCompound();
        int intB1 = NewBuilding(intApt, "1号楼"), intB2 = NewBuilding(intApt, "2号楼");
        EntityClient objOld = AddClient(intB1, "301", "前住户");
        // Passing a client that has no id but the existing house's id, with null family and
        // relation lists, adds a second client to that house instead of replacing the first.
        EntityClient objNew = new EntityClient { strClientName = "新住户", intHouseID = objOld.intHouseID };
        m_Service.Client_EditHouseAndClient(Man, m_Service.House_GetByID(objOld.intHouseID), objNew, null, null);
        m_Service.Client_SetCurrentLiving(objNew.intClientID);
        Add(new EntityClientAccount { intClientID = objNew.intClientID, decAccount = 20 });
        Assert.Equal(objNew.intClientID, m_Service.Client_GetCurrentClientByHouseID(objOld.intHouseID).intClientID);
        // The living client is listed first. Client_GetByHouseCode with false returns the former
        // occupant.
        Assert.Equal(new[] { objNew.intClientID, objOld.intClientID }, m_Service.Client_GetListByHouseID(objOld.intHouseID).Select(c => c.intClientID));
        Assert.Equal(objOld.intClientID, m_Service.Client_GetByHouseCode("301", intApt, false).Single().intClientID);
        ViewClientDetail objDetail = m_Service.Client_GetViewClientDetail(objNew.intClientID);
        Assert.Equal(("新住户", "301", 20m), (objDetail.ClientDetail.strClientName, objDetail.HouseDetail.strHouseCode, objDetail.listClientAccount.Single().decAccount));
        EntityClient objOther = AddClient(intB1, "302", "邻居");
        List<int> listHouse = new List<int> { objOld.intHouseID };
        // The batch setters change only the listed house. objOther in the same building keeps a
        // null floor area.
        m_Service.House_SetBatchBuildingID(listHouse, intB2);
        m_Service.House_SetBatchBuildingStatus(listHouse, 7);
        m_Service.House_SetBatchFloorArea(Man, listHouse, 100.5m);
        m_Service.House_SetBatchInsideArea(Man, listHouse, 80m);
        m_Service.House_SetBatchSharedArea(Man, listHouse, 20.5m);
        m_Service.Client_SetBatchClientMemo(new List<int> { objNew.intClientID }, "批量备注");
        EntityHouse objEdited = m_Service.House_GetByID(objOld.intHouseID);
        Assert.Equal((intB2, 7, 100.5m, 80m, 20.5m), (objEdited.intBuildingID, objEdited.intBuildingStatus, objEdited.decFloorArea, objEdited.decInsideArea, objEdited.decSharedArea));
        Assert.Null(m_Service.House_GetByID(objOther.intHouseID).decFloorArea);
        // The moved house now sits in 2号楼 with status 7, which has no config text. objOther in 1号楼
        // has no status. Both are counted under the same fallback label, one house per building.
        Assert.Equal(new[] { ("1号楼", "无状态", 1), ("2号楼", "无状态", 1) }, m_Service.House_GetBuildingStatusList(intApt).Select(c => (c.strBuildingName, c.strBuildingStatus, c.intCount)));
        Assert.Equal("批量备注", Rows<EntityClient>("SELECT * FROM TblClient WHERE intClientID = @p0", objNew.intClientID).Single().strClientMemo);
    }

    [Fact]
    public void A_charge_setting_is_added_to_many_clients_keeping_or_replacing_their_old_ones()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityChargeSettingDetail objOld = NewDetail(intApt, "物业费"), objWater = NewDetail(intApt, "水费");
        // A second detail of the same charge setting as objOld, so the two tests below differ only
        // in how a same-setting detail is treated.
        EntityChargeSettingDetail objNew = Add(new EntityChargeSettingDetail { intChargeSettingID = objOld.intChargeSettingID, decMoney = 20 });
        List<int> listClient = new[] { "1", "2" }.Select(c => AddClient(intB, c, c, null, null, Relations(Jan, objOld, objWater)).intClientID).ToList();
        // With true, client 1 keeps objOld and objWater and gains objNew. With false, client 2
        // loses objOld, which shares objNew's setting, but keeps objWater, which belongs to
        // another setting.
        m_Service.Client_AddSettingDetail(Man, listClient.Take(1).ToList(), Relations(Jan, objNew), true);
        m_Service.Client_AddSettingDetail(Man, listClient.Skip(1).ToList(), Relations(Jan, objNew), false);
        Assert.Equal(new[] { objOld, objWater, objNew }.Select(c => c.intChargeSettingDetailID), DetailsOf(listClient[0]));
        Assert.Equal(new[] { objWater, objNew }.Select(c => c.intChargeSettingDetailID), DetailsOf(listClient[1]));
    }

    [Fact]
    public void Houses_are_sorted_and_clients_deleted_with_the_house_when_none_is_left()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objA = AddClient(intB, "A1", "甲"), objB = AddClient(intB, "B1", "乙"), objC = AddClient(intB, "C1", "丙");
        // Sort values A=3, B=1, C=2 give the order B, C, A. ClientInfo is the house code and
        // client name joined by a space.
        m_Service.Client_SortHouse(new Dictionary<int, int> { { objA.intHouseID, 3 }, { objB.intHouseID, 1 }, { objC.intHouseID, 2 } });
        Assert.Equal(new[] { "B1 乙", "C1 丙", "A1 甲" }, m_Service.Client_GetSortClient(intApt, null, null).Select(c => c.ClientInfo));
        // The name and code arguments narrow the sorted list to the single matching house.
        Assert.Equal(objC.intHouseID, m_Service.Client_GetSortClient(intApt, "丙", "C").Single().intHouseID);
        EntityClient objNewB = new EntityClient { strClientName = "乙2", blnIsLiving = true };
        // Adds a second client to B's house, so deleting the first client must leave the house
        // standing.
        m_Service.Client_EditHouseAndClient(Man, m_Service.House_GetByID(objB.intHouseID), objNewB, null, null);
        Add(new EntityUnCharge { intClientID = objB.intClientID, decShouldMoney = 5 });
        m_Service.Client_DeleteByID(Man, objB.intClientID);
        // Deleting a client removes its uncharge rows. The house is removed only when its last
        // client is deleted, as the next two asserts show.
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblUnCharge WHERE intClientID = @p0", objB.intClientID));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblHouse WHERE intHouseID = @p0", objB.intHouseID));
        m_Service.Client_DeleteByID(Man, objNewB.intClientID);
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblHouse WHERE intHouseID = @p0", objB.intHouseID));
        m_Service.House_DeleteByHouseIDs(Man, new List<int> { objA.intHouseID });
        Assert.Equal(new[] { "C1" }, m_Service.House_GetCodes(intApt));
        // Clears every house and client of the compound, including C, which was left over from the
        // steps above.
        m_Service.Client_ClearClientInfo(Man, intApt);
        Assert.Empty(m_Service.House_GetCodes(intApt));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblClient WHERE intClientID = @p0", objC.intClientID));
    }

    [Fact]
    public void Home_page_counts_contracts_ending_and_clients_in_arrears_or_falling_due()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        DateTime dtmToday = DateTime.Today;
        // The contract ending in 10 days is counted for the prompt and the one ending in 60 days
        // is not, since the expected prompt count is 1. Client 3 has no end date.
        EntityClient objLate = AddClient(intB, "1", "欠费", (h, c) => c.dtmContractEndDate = dtmToday.AddDays(10));
        EntityClient objSoon = AddClient(intB, "2", "将欠", (h, c) => c.dtmContractEndDate = dtmToday.AddDays(60));
        AddClient(intB, "3", "无欠费");
        int intSetting = NewDetail(intApt, "挂账").intChargeSettingID;
        // An uncharge row that started 5 days ago makes its client count as in arrears. One
        // starting in 10 days counts as falling due. Each count must be 1.
        Add(new EntityUnCharge { intClientID = objLate.intClientID, intChargeSettingID = intSetting, dtmStartDate = dtmToday.AddDays(-5), decShouldMoney = 100 });
        Add(new EntityUnCharge { intClientID = objSoon.intClientID, intChargeSettingID = intSetting, dtmStartDate = dtmToday.AddDays(10), decShouldMoney = 100 });
        Assert.Equal((1, 1, 1), (m_Service.Client_GetContractPromptCount(intApt), m_Service.Client_GetHaveUnchargeClientCount(intApt), m_Service.Client_GetWillUnchargeClientCount(intApt)));
    }

    [Fact]
    public void Import_creates_buildings_by_name_inserts_new_codes_and_updates_existing_ones()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objOld = AddClient(intB, "101", "旧名", (h, c) => c.strPhone = "111");
        // The import row with existing code 101 updates that house and client. Unknown building
        // 9号楼 is created by name together with house 901.
        m_Service.House_ImportClient(Man, new List<ViewClientImport>
        {
            new ViewClientImport { strBuildingName = "1号楼", strHouseCode = "101", strClientName = "新名", decFloorArea = 66, strMemo = "改" },
            new ViewClientImport { strBuildingName = "9号楼", strHouseCode = "901", strClientName = "新客户", intFloor = 9, strSMPhone = "13800000000" }
        }, intApt);
        EntityClient objUpdated = m_Service.Client_GetByHouseCode("101", intApt, true).Single();
        // The client id is unchanged, so the row was updated, not replaced. strPhone, set to "111"
        // before, comes back null because the import row leaves it empty.
        Assert.Equal((objOld.intClientID, "新名", "改", (string)null), (objUpdated.intClientID, objUpdated.strClientName, objUpdated.strClientMemo, objUpdated.strPhone));
        Assert.Equal("13800000000", m_Service.Client_GetByHouseCode("901", intApt, true).Single().strSMPhone);
        Assert.Equal(66m, m_Service.House_GetByID(objOld.intHouseID).decFloorArea);
        Assert.Equal(new[] { "101", "901" }, m_Service.House_GetCodes(intApt));
        Assert.Equal(new[] { "1号楼", "9号楼" }, m_Service.Building_GetByApartmentInfoID(intApt).Select(c => c.strBuildingName));
    }

    [Fact]
    public void Related_clients_are_grouped_by_ids_and_listed_with_what_each_owes()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objA = AddClient(intB, "1", "甲"), objB = AddClient(intB, "2", "乙"), objC = AddClient(intB, "3", "丙");
        Add(new EntityUnCharge { intClientID = objB.intClientID, intChargeSettingID = NewDetail(intApt, "挂账").intChargeSettingID, dtmStartDate = DateTime.Today.AddDays(-1), decShouldMoney = 80, decLateFee = 2 });
        // The related group is given as a comma-joined id list.
        m_Service.ClientRelated_UpdateClientRelated(string.Join(",", objA.intClientID, objB.intClientID, objC.intClientID), intApt);
        // Listed from A, the others show what they owe. B has 80 plus a late fee of 2, giving 82,
        // and C owes 0.
        Assert.Equal(new[] { ("2", 82m), ("3", 0m) }, m_Service.ClientRelated_GetByClientID(objA.intClientID, intApt, false).Select(c => (c.strHouseCode, c.decShouldMoney)));
        // The "@id@" form with B then A regroups the clients. C drops out and has no related
        // clients left.
        m_Service.ClientRelated_UpdateClientRelated("@" + objB.intClientID + "@@" + objA.intClientID + "@", intApt);
        Assert.Equal(new[] { objB.intClientID }, m_Service.ClientRelated_GetByClientID(objA.intClientID, intApt, true).Select(c => c.intClientID));
        Assert.Empty(m_Service.ClientRelated_GetByClientID(objC.intClientID, intApt, true));
    }

    [Fact]
    public void Messages_go_to_each_clients_sms_number_and_are_logged_and_phones_are_copied_to_sms_numbers()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objA = AddClient(intB, "1", "甲", (h, c) => c.strSMPhone = "13900000001");
        EntityClient objB = AddClient(intB, "2", "乙", (h, c) => c.strPhone = "0571-8888 13900000002");
        AddClient(intB, "3", "丙", (h, c) => c.strPhone = "0571-88888888");
        // Redirects the gateway's output to a unique temp file. The finally block restores the old
        // path and deletes the file, so other tests see the gateway unchanged.
        string strSaved = Sms.SmsGateway.SentFile, strFile = Sms.SmsGateway.SentFile = Path.Combine(Path.GetTempPath(), Unique("sms") + ".txt");
        try
        {
            // An empty string is the expected result. Only A has an SMS number at this point, so
            // the file holds one line ending in a tab, the number, a tab and the text.
            Assert.Equal("", m_Service.Client_SendCommonMsg(Man, intApt, new List<int> { objA.intClientID, objB.intClientID }, "停水通知"));
            Assert.EndsWith("\t13900000001\t停水通知", Assert.Single(File.ReadAllLines(strFile)));
        }
        finally
        {
            Sms.SmsGateway.SentFile = strSaved;
            File.Delete(strFile);
        }
        // One log row is written for the one message sent, with the sender, the receiver's name
        // and number, and the text.
        EntityMsgLog objLog = Rows<EntityMsgLog>("SELECT * FROM TblMsgLog WHERE intApartmentInfoID = @p0", intApt).Single();
        Assert.Equal((Man, "甲", "13900000001", "停水通知"), (objLog.strSenderName, objLog.strReceiverName, objLog.strReceiverPhone, objLog.strContent));
        // Exactly one client is updated. B's phone field holds a landline and a mobile number, and
        // the mobile number becomes its SMS number. A had no phone and C had only a landline.
        Assert.Equal(1, m_Service.Client_CopyPhoneToSmsPhone(intApt));
        Assert.Equal("13900000002", m_Service.Client_GetByID(objB.intClientID).strSMPhone);
    }

    [Fact]
    public void Terminal_residents_are_bound_to_a_house_codes_living_client_and_unbound()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objClient = AddClient(intB, "T1", "甲");
        string strResident = Unique("r");
        // Binding returns an empty string on success. Binding the same resident and "a1" again, or
        // naming an unknown house code, returns a non-empty message.
        Assert.Equal("", m_Service.ClientEllavioRelated_BindResidentToGalderix(intApt, strResident, "T1", "a1"));
        Assert.NotEqual("", m_Service.ClientEllavioRelated_BindResidentToGalderix(intApt, strResident, "T1", "a1"));
        Assert.NotEqual("", m_Service.ClientEllavioRelated_BindResidentToGalderix(intApt, strResident, "无此编号", "a2"));
        Assert.Equal(objClient.intClientID, m_Service.ClientEllavioRelated_GetByResidentID(strResident, "a1").intClientID);
        // Given a list of resident ids, only bound residents give a house code. "other" adds
        // nothing.
        Assert.Equal(new[] { "T1" }, m_Service.ClientEllavioRelated_GetBindHouseCode(new List<string> { strResident, "other" }));
        Assert.Single(m_Service.ClientEllavioRelated_GetClientListByResidentID(strResident));
        // Unbinding succeeds once. A second unbind returns a message, and the lookup then gives
        // null.
        Assert.Equal("", m_Service.ClientEllavioRelated_UnbindResidentFromGalderix(strResident, "a1"));
        Assert.NotEqual("", m_Service.ClientEllavioRelated_UnbindResidentFromGalderix(strResident, "a1"));
        Assert.Null(m_Service.ClientEllavioRelated_GetByResidentID(strResident, "a1"));
    }
}
