using DAL;
using Model;
using Xunit;

/// <summary>BLL 2: buildings, houses, clients, family, related clients, messages, terminal links (called as ASF calls them).</summary>
[Collection("db")]
public class ClientHouseTests
{
    private const string Man = "测试员";

    private static string Unique(string strPrefix)
    {
        return strPrefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    private static T Add<T>(T t) where T : ModelBase
    {
        using (SqlDataMapper mapper = new SqlDataMapper()) { mapper.Insert(t); }
        return t;
    }

    private static List<T> Rows<T>(string strSql, params object[] values) where T : ModelBase, new()
    {
        using (SqlDataMapper mapper = new SqlDataMapper()) { return mapper.QueryForList<T>(strSql, values); }
    }

    private static int Count(string strSql, params object[] values)
    {
        using (SqlDataMapper mapper = new SqlDataMapper()) { return Convert.ToInt32(mapper.ExecuteScalar(strSql, values)); }
    }

    private static int NewCompound()
    {
        return Add(new EntityApartmentInfo { strApartmentName = Unique("小区") }).intApartmentInfoID;
    }

    private static int NewBuilding(int intApt, string strName, int? intParent = null)
    {
        using (BLL.BBuilding b = new BLL.BBuilding()) { b.InsertBuilding(Man, new EntityBuilding { intApartmentInfoID = intApt, strBuildingName = strName, intParentBuildingID = intParent }); }
        using (BLL.BBuilding b = new BLL.BBuilding()) { return b.GetBuildingByApartmentInfoID(intApt).Single(c => c.strBuildingName == strName).intBuildingID; }
    }

    private static EntityChargeSettingDetail NewDetail(int intApt, string strName)
    {
        EntityChargeSetting objSetting = Add(new EntityChargeSetting { intApartmentInfoID = intApt, strChargeName = strName, intChargeType = 1 });
        return Add(new EntityChargeSettingDetail { intChargeSettingID = objSetting.intChargeSettingID, decMoney = 10, intIntervalMonth = 1 });
    }

    private static EntityClient AddClient(int intBuildingID, string strCode, string strName, Action<EntityHouse, EntityClient> setUp = null,
        List<EntityFamilyMember> listFamily = null, List<EntityClientChargeSettingRelation> listRelation = null)
    {
        EntityHouse objHouse = new EntityHouse { intBuildingID = intBuildingID, strHouseCode = strCode };
        EntityClient objClient = new EntityClient { strClientName = strName, blnIsLiving = true };
        setUp?.Invoke(objHouse, objClient);
        using (BLL.BClient b = new BLL.BClient()) { b.AddHouseAndClient(Man, objHouse, objClient, listFamily ?? new List<EntityFamilyMember>(), listRelation ?? new List<EntityClientChargeSettingRelation>()); }
        return objClient;
    }

    private static readonly DateTime Jan = new DateTime(2025, 1, 1);

    /// <summary>ids 0..n-1, as the add screen sends them</summary>
    private static List<EntityClientChargeSettingRelation> Relations(DateTime dtmStart, params EntityChargeSettingDetail[] arrDetail)
    {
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
        return Rows<EntityClientChargeSettingRelation>("SELECT * FROM TblClientChargeSettingRelation WHERE intClientID = @p0 ORDER BY intChargeSettingDetailID", intClientID);
    }

    [Fact]
    public void Buildings_are_added_unique_in_the_compound_listed_in_sort_order_edited_and_sorted()
    {
        int intApt = NewCompound();
        int intA = NewBuilding(intApt, "A栋"), intB = NewBuilding(intApt, "B栋");
        using (BLL.BBuilding b = new BLL.BBuilding()) { Assert.ThrowsAny<Exception>(() => b.InsertBuilding(Man, new EntityBuilding { intApartmentInfoID = intApt, strBuildingName = "A栋" })); }
        NewBuilding(NewCompound(), "A栋");
        EntityBuilding objB;
        using (BLL.BBuilding b = new BLL.BBuilding())
        {
            Assert.Equal(new[] { intA, intB }, b.GetBuildingByApartmentInfoID(intApt).Select(c => c.intBuildingID));
            objB = b.GetByBuildingID(intB);
        }
        objB.intParentBuildingID = intA;
        using (BLL.BBuilding b = new BLL.BBuilding()) { b.UpdateBuilding(Man, objB); }
        using (BLL.BBuilding b = new BLL.BBuilding()) { b.SortBuilding(new Dictionary<int, int> { { intA, 1 }, { intB, 0 } }); }
        using (BLL.BBuilding b = new BLL.BBuilding())
        {
            Assert.Equal(intA, b.GetByBuildingID(intB).intParentBuildingID);
            Assert.Equal(new[] { intB, intA }, b.GetBuildingByApartmentInfoID(intApt).Select(c => c.intBuildingID));
        }
        Assert.Equal(3, Count("SELECT COUNT(*) FROM TblOperateLog WHERE intApartmentInfoID = @p0 AND strOperateType = '楼宇'", intApt));
    }

    [Fact]
    public void Deleting_a_building_takes_its_sub_buildings_houses_and_clients_with_their_data()
    {
        int intApt = NewCompound();
        int intA = NewBuilding(intApt, "A"), intSub = NewBuilding(intApt, "A1", intA), intOther = NewBuilding(intApt, "B");
        EntityClient objClient = AddClient(intSub, "A1-101", "王五", null, Family("王小五"));
        AddClient(intOther, "B-101", "赵六");
        using (BLL.BBuilding b = new BLL.BBuilding()) { b.DeleteByBuildingID(Man, intA); }
        using (BLL.BBuilding b = new BLL.BBuilding()) { Assert.Equal(new[] { intOther }, b.GetBuildingByApartmentInfoID(intApt).Select(c => c.intBuildingID)); }
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblHouse WHERE intHouseID = @p0", objClient.intHouseID));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblFamilyMember WHERE intClientID = @p0", objClient.intClientID));
        using (BLL.BHouse b = new BLL.BHouse()) { Assert.Equal(new[] { "B-101" }, b.GetHouseCodes(intApt)); }
    }

    [Fact]
    public void A_house_is_added_with_its_client_family_and_relations_and_a_duplicate_code_is_refused()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityChargeSettingDetail objDetail1 = NewDetail(intApt, "物业费"), objDetail2 = NewDetail(intApt, "水费");
        EntityClient objClient = AddClient(intB, "101", "张三", null, Family("张妻", "张子"), Relations(Jan, objDetail1, objDetail2));
        using (BLL.BHouse b = new BLL.BHouse())
        {
            Assert.Equal(objClient.intHouseID, b.GetHouseByClientID(objClient.intClientID).intHouseID);
            Assert.True(b.IsExistHousecode("101", intApt, null));
            Assert.False(b.IsExistHousecode("101", intApt, objClient.intHouseID));
            Assert.False(b.IsExistHousecode("101", NewCompound(), null));
        }
        using (BLL.BFamilyMember b = new BLL.BFamilyMember()) { Assert.Equal(new[] { "张妻", "张子" }, b.GetByClientID(objClient.intClientID).Select(c => c.strName)); }
        Assert.Equal(new[] { objDetail1.intChargeSettingDetailID, objDetail2.intChargeSettingDetailID }, DetailsOf(objClient.intClientID));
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
        List<EntityFamilyMember> listFamily;
        EntityHouse objHouse;
        using (BLL.BFamilyMember b = new BLL.BFamilyMember()) { listFamily = b.GetByClientID(objClient.intClientID); }
        using (BLL.BHouse b = new BLL.BHouse()) { objHouse = b.GetByHouseID(objClient.intHouseID); }
        List<EntityClientChargeSettingRelation> listRelation = RelationsOf(objClient.intClientID);
        int intKeptID = listRelation[0].intClientChargeSettingRelationID;
        listRelation[0].dtmChargeStartDay = new DateTime(2025, 6, 1);
        listRelation.RemoveAt(1);
        listRelation.AddRange(Relations(Jan, objDetail3));
        listFamily[0].strName = "甲改";
        listFamily.RemoveAt(1);
        listFamily.Add(new EntityFamilyMember { strName = "丙" });
        objHouse.strHouseCode = "201A";
        objClient.strClientName = "张三改";
        using (BLL.BClient b = new BLL.BClient()) { b.EditHouseAndClient(Man, objHouse, objClient, listFamily, listRelation); }
        List<EntityClientChargeSettingRelation> listStored = RelationsOf(objClient.intClientID);
        Assert.Equal(new[] { objDetail1.intChargeSettingDetailID, objDetail3.intChargeSettingDetailID }, listStored.Select(c => c.intChargeSettingDetailID));
        Assert.Equal((intKeptID, new DateTime(2025, 6, 1)), (listStored[0].intClientChargeSettingRelationID, listStored[0].dtmChargeStartDay));
        using (BLL.BFamilyMember b = new BLL.BFamilyMember()) { Assert.Equal(new[] { "甲改", "丙" }, b.GetByClientID(objClient.intClientID).Select(c => c.strName)); }
        using (BLL.BClient b = new BLL.BClient()) { Assert.Equal("张三改", b.GetByHouseCode("201A", intApt, true).Single().strClientName); }
    }

    private static List<ViewClient> ClientList(int intApt, List<int> lb = null, string name = null, string code = null, int? floor = null, decimal? area = null,
        List<int> ls = null, int? company = null, bool? living = null, int? id = null, DateTime? end = null, string memo = null, string t1 = null, string t2 = null, List<int> lcs = null)
    {
        using (BLL.BClient b = new BLL.BClient()) { return b.GetViewClientList(intApt, lb, name, code, floor, area, ls, company, living, id, end, memo, t1, t2, lcs); }
    }

    [Fact]
    public void Every_filter_of_the_client_list_narrows_it()
    {
        int intApt = NewCompound();
        int intB1 = NewBuilding(intApt, "1号楼"), intB2 = NewBuilding(intApt, "2号楼");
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
        Assert.Equal(2, ClientList(intApt, new List<int>(), "", "", null, null, new List<int>(), 0, null, null, null, "", "", "", new List<int>()).Count);
        List<List<ViewClient>> listNarrowed = new List<List<ViewClient>>
        {
            ClientList(intApt, lb: new List<int> { intB1 }), ClientList(intApt, name: "三丰"), ClientList(intApt, code: "A-1"), ClientList(intApt, floor: 1),
            ClientList(intApt, area: 90m), ClientList(intApt, ls: new List<int> { 901 }), ClientList(intApt, company: 5), ClientList(intApt, living: true),
            ClientList(intApt, id: objA.intClientID), ClientList(intApt, end: new DateTime(2025, 1, 31)), ClientList(intApt, memo: "老"), ClientList(intApt, t1: "红"),
            ClientList(intApt, t2: "甲"), ClientList(intApt, lcs: new List<int> { objDetail.intChargeSettingID })
        };
        Assert.All(listNarrowed, l => Assert.Equal(objA.intClientID, Assert.Single(l).intClientID));
        ViewClient objRow = listNarrowed[0][0];
        Assert.Equal(("1号楼", "A-101", "已入住", "物业费", 42.5m, "0571-1"), (objRow.strBuildingName, objRow.strHouseCode, objRow.strBuildingStatus, objRow.strCurrentSettingName, objRow.decClientAccount, objRow.strContactPhone));
    }

    [Fact]
    public void Client_detail_living_client_and_batch_edits()
    {
        int intApt = NewCompound();
        int intB1 = NewBuilding(intApt, "1号楼"), intB2 = NewBuilding(intApt, "2号楼");
        EntityClient objOld = AddClient(intB1, "301", "前住户");
        EntityClient objNew = new EntityClient { strClientName = "新住户", intHouseID = objOld.intHouseID };
        EntityHouse objHouse;
        using (BLL.BHouse b = new BLL.BHouse()) { objHouse = b.GetByHouseID(objOld.intHouseID); }
        using (BLL.BClient b = new BLL.BClient()) { b.EditHouseAndClient(Man, objHouse, objNew, null, null); }
        using (BLL.BClient b = new BLL.BClient()) { b.SetCurrentLiving(objNew.intClientID); }
        Add(new EntityClientAccount { intClientID = objNew.intClientID, decAccount = 20 });
        using (BLL.BClient b = new BLL.BClient())
        {
            Assert.Equal(objNew.intClientID, b.GetCurrentClientByHouseID(objOld.intHouseID).intClientID);
            Assert.Equal(new[] { objNew.intClientID, objOld.intClientID }, b.GetListByHouseID(objOld.intHouseID).Select(c => c.intClientID));
            Assert.Equal(objOld.intClientID, b.GetByHouseCode("301", intApt, false).Single().intClientID);
            ViewClientDetail objDetail = b.GetViewClientDetail(objNew.intClientID);
            Assert.Equal(("新住户", "301", 20m), (objDetail.ClientDetail.strClientName, objDetail.HouseDetail.strHouseCode, objDetail.listClientAccount.Single().decAccount));
        }
        EntityClient objOther = AddClient(intB1, "302", "邻居");
        List<int> listHouse = new List<int> { objOld.intHouseID };
        using (BLL.BHouse b = new BLL.BHouse()) { b.SetBatchBuildingID(listHouse, intB2); }
        using (BLL.BHouse b = new BLL.BHouse()) { b.SetBatchBuildingStatus(listHouse, 7); }
        using (BLL.BHouse b = new BLL.BHouse()) { b.SetBatchFloorArea(Man, listHouse, 100.5m); }
        using (BLL.BHouse b = new BLL.BHouse()) { b.SetBatchInsideArea(Man, listHouse, 80m); }
        using (BLL.BHouse b = new BLL.BHouse()) { b.SetBatchSharedArea(Man, listHouse, 20.5m); }
        using (BLL.BClient b = new BLL.BClient()) { b.SetBatchClientMemo(new List<int> { objNew.intClientID }, "批量备注"); }
        using (BLL.BHouse b = new BLL.BHouse())
        {
            EntityHouse objEdited = b.GetByHouseID(objOld.intHouseID);
            Assert.Equal((intB2, 7, 100.5m, 80m, 20.5m), (objEdited.intBuildingID, objEdited.intBuildingStatus, objEdited.decFloorArea, objEdited.decInsideArea, objEdited.decSharedArea));
            Assert.Null(b.GetByHouseID(objOther.intHouseID).decFloorArea);
            Assert.Equal(new[] { ("1号楼", "无状态", 1), ("2号楼", "无状态", 1) }, b.GetBuildingStatusList(intApt).Select(c => (c.strBuildingName, c.strBuildingStatus, c.intCount)));
        }
        Assert.Equal("批量备注", Rows<EntityClient>("SELECT * FROM TblClient WHERE intClientID = @p0", objNew.intClientID).Single().strClientMemo);
    }

    [Fact]
    public void A_charge_setting_is_added_to_many_clients_keeping_or_replacing_their_old_ones()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityChargeSettingDetail objOld = NewDetail(intApt, "物业费"), objWater = NewDetail(intApt, "水费");
        EntityChargeSettingDetail objNew = Add(new EntityChargeSettingDetail { intChargeSettingID = objOld.intChargeSettingID, decMoney = 20 });
        List<int> listClient = new[] { "1", "2" }.Select(c => AddClient(intB, c, c, null, null, Relations(Jan, objOld, objWater)).intClientID).ToList();
        using (BLL.BClient b = new BLL.BClient()) { b.AddSettingDetail(Man, listClient.Take(1).ToList(), Relations(Jan, objNew), true); }
        using (BLL.BClient b = new BLL.BClient()) { b.AddSettingDetail(Man, listClient.Skip(1).ToList(), Relations(Jan, objNew), false); }
        Assert.Equal(new[] { objOld, objWater, objNew }.Select(c => c.intChargeSettingDetailID), DetailsOf(listClient[0]));
        Assert.Equal(new[] { objWater, objNew }.Select(c => c.intChargeSettingDetailID), DetailsOf(listClient[1]));
    }

    [Fact]
    public void Houses_are_sorted_and_clients_deleted_with_the_house_when_none_is_left()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objA = AddClient(intB, "A1", "甲"), objB = AddClient(intB, "B1", "乙"), objC = AddClient(intB, "C1", "丙");
        using (BLL.BClient b = new BLL.BClient()) { b.SortHouse(new Dictionary<int, int> { { objA.intHouseID, 3 }, { objB.intHouseID, 1 }, { objC.intHouseID, 2 } }); }
        using (BLL.BClient b = new BLL.BClient())
        {
            Assert.Equal(new[] { "B1 乙", "C1 丙", "A1 甲" }, b.GetSortClient(intApt, null, null).Select(c => c.ClientInfo));
            Assert.Equal(objC.intHouseID, b.GetSortClient(intApt, "丙", "C").Single().intHouseID);
        }
        EntityClient objNewB = new EntityClient { strClientName = "乙2", blnIsLiving = true };
        using (BLL.BHouse b = new BLL.BHouse())
        {
            EntityHouse objHouse = b.GetByHouseID(objB.intHouseID);
            using (BLL.BClient c = new BLL.BClient()) { c.EditHouseAndClient(Man, objHouse, objNewB, null, null); }
        }
        Add(new EntityUnCharge { intClientID = objB.intClientID, decShouldMoney = 5 });
        using (BLL.BClient b = new BLL.BClient()) { b.DeleteByClientID(Man, objB.intClientID); }
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblUnCharge WHERE intClientID = @p0", objB.intClientID));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblHouse WHERE intHouseID = @p0", objB.intHouseID));
        using (BLL.BClient b = new BLL.BClient()) { b.DeleteByClientID(Man, objNewB.intClientID); }
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblHouse WHERE intHouseID = @p0", objB.intHouseID));
        using (BLL.BHouse b = new BLL.BHouse()) { b.DeleteByHouseIDs(Man, new List<int> { objA.intHouseID }); }
        using (BLL.BHouse b = new BLL.BHouse()) { Assert.Equal(new[] { "C1" }, b.GetHouseCodes(intApt)); }
        using (BLL.BClient b = new BLL.BClient()) { b.ClearClientInfo(Man, intApt); }
        using (BLL.BHouse b = new BLL.BHouse()) { Assert.Empty(b.GetHouseCodes(intApt)); }
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblClient WHERE intClientID = @p0", objC.intClientID));
    }

    [Fact]
    public void Home_page_counts_contracts_ending_and_clients_in_arrears_or_falling_due()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        DateTime dtmToday = DateTime.Today;
        EntityClient objLate = AddClient(intB, "1", "欠费", (h, c) => c.dtmContractEndDate = dtmToday.AddDays(10));
        EntityClient objSoon = AddClient(intB, "2", "将欠", (h, c) => c.dtmContractEndDate = dtmToday.AddDays(60));
        AddClient(intB, "3", "无欠费");
        int intSetting = NewDetail(intApt, "挂账").intChargeSettingID;
        Add(new EntityUnCharge { intClientID = objLate.intClientID, intChargeSettingID = intSetting, dtmStartDate = dtmToday.AddDays(-5), decShouldMoney = 100 });
        Add(new EntityUnCharge { intClientID = objSoon.intClientID, intChargeSettingID = intSetting, dtmStartDate = dtmToday.AddDays(10), decShouldMoney = 100 });
        using (BLL.BClient b = new BLL.BClient()) { Assert.Equal((1, 1, 1), (b.GetContractPromptCount(intApt), b.GetHaveUnchargeClientCount(intApt), b.GetWillUnchargeClientCount(intApt))); }
    }

    [Fact]
    public void Import_creates_buildings_by_name_inserts_new_codes_and_updates_existing_ones()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objOld = AddClient(intB, "101", "旧名", (h, c) => c.strPhone = "111");
        using (BLL.BHouse b = new BLL.BHouse())
        {
            b.ImportClient(Man, new List<ViewClientImport>
            {
                new ViewClientImport { strBuildingName = "1号楼", strHouseCode = "101", strClientName = "新名", decFloorArea = 66, strMemo = "改" },
                new ViewClientImport { strBuildingName = "9号楼", strHouseCode = "901", strClientName = "新客户", intFloor = 9, strSMPhone = "13800000000" }
            }, intApt);
        }
        using (BLL.BClient b = new BLL.BClient())
        {
            EntityClient objUpdated = b.GetByHouseCode("101", intApt, true).Single();
            Assert.Equal((objOld.intClientID, "新名", "改", (string)null), (objUpdated.intClientID, objUpdated.strClientName, objUpdated.strClientMemo, objUpdated.strPhone));
            Assert.Equal("13800000000", b.GetByHouseCode("901", intApt, true).Single().strSMPhone);
        }
        using (BLL.BHouse b = new BLL.BHouse())
        {
            Assert.Equal(66m, b.GetByHouseID(objOld.intHouseID).decFloorArea);
            Assert.Equal(new[] { "101", "901" }, b.GetHouseCodes(intApt));
        }
        using (BLL.BBuilding b = new BLL.BBuilding()) { Assert.Equal(new[] { "1号楼", "9号楼" }, b.GetBuildingByApartmentInfoID(intApt).Select(c => c.strBuildingName)); }
    }

    [Fact]
    public void Related_clients_are_grouped_by_ids_and_listed_with_what_each_owes()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objA = AddClient(intB, "1", "甲"), objB = AddClient(intB, "2", "乙"), objC = AddClient(intB, "3", "丙");
        Add(new EntityUnCharge { intClientID = objB.intClientID, intChargeSettingID = NewDetail(intApt, "挂账").intChargeSettingID, dtmStartDate = DateTime.Today.AddDays(-1), decShouldMoney = 80, decLateFee = 2 });
        using (BLL.BClientRelated b = new BLL.BClientRelated()) { b.UpdateClientRelated(string.Join(",", objA.intClientID, objB.intClientID, objC.intClientID), intApt); }
        using (BLL.BClientRelated b = new BLL.BClientRelated()) { Assert.Equal(new[] { ("2", 82m), ("3", 0m) }, b.GetByClientID(objA.intClientID, intApt, false).Select(c => (c.strHouseCode, c.decShouldMoney))); }
        using (BLL.BClientRelated b = new BLL.BClientRelated()) { b.UpdateClientRelated("@" + objB.intClientID + "@@" + objA.intClientID + "@", intApt); }
        using (BLL.BClientRelated b = new BLL.BClientRelated())
        {
            Assert.Equal(new[] { objB.intClientID }, b.GetByClientID(objA.intClientID, intApt, true).Select(c => c.intClientID));
            Assert.Empty(b.GetByClientID(objC.intClientID, intApt, true));
        }
    }

    [Fact]
    public void Messages_go_to_each_clients_sms_number_and_are_logged_and_phones_are_copied_to_sms_numbers()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objA = AddClient(intB, "1", "甲", (h, c) => c.strSMPhone = "13900000001");
        EntityClient objB = AddClient(intB, "2", "乙", (h, c) => c.strPhone = "0571-8888 13900000002");
        AddClient(intB, "3", "丙", (h, c) => c.strPhone = "0571-88888888");
        string strSaved = Sms.SmsGateway.SentFile, strFile = Sms.SmsGateway.SentFile = Path.Combine(Path.GetTempPath(), Unique("sms") + ".txt");
        try
        {
            using (BLL.BClient b = new BLL.BClient()) { Assert.Equal("", b.SendCommonMsg(Man, intApt, new List<int> { objA.intClientID, objB.intClientID }, "停水通知")); }
            Assert.EndsWith("\t13900000001\t停水通知", Assert.Single(File.ReadAllLines(strFile)));
        }
        finally
        {
            Sms.SmsGateway.SentFile = strSaved;
            File.Delete(strFile);
        }
        EntityMsgLog objLog = Rows<EntityMsgLog>("SELECT * FROM TblMsgLog WHERE intApartmentInfoID = @p0", intApt).Single();
        Assert.Equal((Man, "甲", "13900000001", "停水通知"), (objLog.strSenderName, objLog.strReceiverName, objLog.strReceiverPhone, objLog.strContent));
        using (BLL.BClient b = new BLL.BClient())
        {
            Assert.Equal(1, b.CopyPhoneToSmsPhone(intApt));
            Assert.Equal("13900000002", b.GetByClientID(objB.intClientID).strSMPhone);
        }
    }

    [Fact]
    public void Terminal_residents_are_bound_to_a_house_codes_living_client_and_unbound()
    {
        int intApt = NewCompound(), intB = NewBuilding(intApt, "1号楼");
        EntityClient objClient = AddClient(intB, "T1", "甲");
        string strResident = Unique("r");
        using (BLL.BClientEllavioRelated b = new BLL.BClientEllavioRelated())
        {
            Assert.Equal("", b.BindResidentToGalderix(intApt, strResident, "T1", "a1"));
            Assert.NotEqual("", b.BindResidentToGalderix(intApt, strResident, "T1", "a1"));
            Assert.NotEqual("", b.BindResidentToGalderix(intApt, strResident, "无此编号", "a2"));
            Assert.Equal(objClient.intClientID, b.GetByResidentID(strResident, "a1").intClientID);
            Assert.Equal(new[] { "T1" }, b.GetBindHouseCode(new List<string> { strResident, "other" }));
            Assert.Single(b.GetClientListByResidentID(strResident));
            Assert.Equal("", b.UnbindResidentFromGalderix(strResident, "a1"));
            Assert.NotEqual("", b.UnbindResidentFromGalderix(strResident, "a1"));
            Assert.Null(b.GetByResidentID(strResident, "a1"));
        }
    }
}
