/*
 * Checks meter reading, parking and customer-service operations of ApartmentFeeService against the
 * shared test database. Add, Get and Count use SqlDataMapper directly to seed rows and inspect
 * stored state. NewCompound, NewClient and NewStandard build the compound, building, house, client
 * and charge-standard rows the meter lists are derived from. Read, NewArea, AddPark and Register
 * wrap service calls the tests repeat; Read and NewArea first look a row up through a service
 * list, so they need exactly one match. Each test starts from its own compound with a GUID name,
 * keeping other tests' rows out of its lists.
 */
using DAL;
using Model;
using Service;
using Xunit;
using EnumStatus = Model.EntityCustomerService.EnumStatus;

/// <summary>
/// Meter readings, parking (areas, spaces, users) and customer service, through the ApartmentFeeService operations.
/// </summary>
[Collection("db")]
public class MeterParkServiceTests
{
    /// <summary>
    /// Operator name passed to the delete and clear calls; the last test finds it again in the
    /// operate log.
    /// </summary>
    private const string Man = "tester";
    private static readonly ApartmentFeeService m_Service = new ApartmentFeeService();

    private static T Add<T>(T t) where T : ModelBase
    {
        using (var mapper = new SqlDataMapper()) { mapper.Insert(t); }
        return t;
    }

    /// <summary>
    /// Returns null when the key is missing, which the tests use to check deletions.
    /// </summary>
    private static T Get<T>(int intID) where T : ModelBase, new()
    {
        using (var mapper = new SqlDataMapper()) { return mapper.QueryByPK<T>(intID); }
    }

    private static int Count(string strSql, params object[] values)
    {
        using (var mapper = new SqlDataMapper()) { return Convert.ToInt32(mapper.ExecuteScalar(strSql, values)); }
    }

    /// <summary>
    /// The full 32-digit GUID keeps compound names unique; one building is added because houses
    /// hang off buildings.
    /// </summary>
    private static (int intApt, int intBld) NewCompound()
    {
        int intApt = Add(new EntityApartmentInfo { strApartmentName = "apt" + Guid.NewGuid().ToString("N") }).intApartmentInfoID;
        return (intApt, Add(new EntityBuilding { intApartmentInfoID = intApt, strBuildingName = "b1" }).intBuildingID);
    }

    /// <summary>
    /// Each client gets a house of its own, and that house code is what the lists are filtered and
    /// ordered by.
    /// </summary>
    private static EntityClient NewClient(int intBld, string strCode, string strName = "zhang")
    {
        int intHouseID = Add(new EntityHouse { intBuildingID = intBld, strHouseCode = strCode }).intHouseID;
        return Add(new EntityClient { intHouseID = intHouseID, strClientName = strName, blnIsLiving = true });
    }

    /// <summary>a periodic setting with one standard of the count type, charging the clients from Jan 2025</summary>
    private static EntityChargeSettingDetail NewStandard(int intApt, string strName, EntityUnCharge.EnumCountType enumCount, params EntityClient[] arrClient)
    {
        int intSettingID = Add(new EntityChargeSetting { intApartmentInfoID = intApt, strChargeName = strName, intChargeType = 1 }).intChargeSettingID;
        EntityChargeSettingDetail objDetail = Add(new EntityChargeSettingDetail { intChargeSettingID = intSettingID, decMoney = -1, decUnitPrice = 2, intCountType = (int)enumCount, intIntervalMonth = 1 });
        foreach (EntityClient objClient in arrClient)
        {
            Add(new EntityClientChargeSettingRelation { intClientID = objClient.intClientID, intChargeSettingDetailID = objDetail.intChargeSettingDetailID, dtmChargeStartDay = new DateTime(2025, 1, 1) });
        }
        return objDetail;
    }

    /// <summary>
    /// Empty setting and building lists leave those filters off. The call is not read-only: the
    /// first call for a month creates that month's rows, one per client on a metered standard, and
    /// later calls return the same rows.
    /// </summary>
    private static List<ViewMeterInput> Inputs(int intApt, int intYearMonth, string strHouseCode = null)
    {
        return m_Service.Meter_GetMeterInputList(intApt, intYearMonth, new List<int>(), new List<int>(), strHouseCode);
    }

    /// <summary>saves the house's row of the month</summary>
    private static int Read(int intApt, int intYearMonth, string strHouseCode, decimal decStart, decimal decEnd, decimal decTimes = 1, decimal? decWaste = null)
    {
        // Single() requires exactly one row for the house in that month; the result is the saved
        // meter's ID, or -1 when the save is refused.
        ViewMeterInput objRow = Inputs(intApt, intYearMonth, strHouseCode).Single();
        objRow.decStartData = decStart;
        objRow.decEndData = decEnd;
        objRow.decTimes = decTimes;
        objRow.decWaste = decWaste;
        return m_Service.Meter_SaveMeterData(objRow, intYearMonth);
    }

    private static void Charge(int intMeterID)
    {
        // A batch detail with charge status 1 pointing at the meter marks the reading as charged.
        Add(new EntityChargeBatchDetail { intMeterID = intMeterID, intChargeStatus = 1, dtmStartDate = DateTime.Today, dtmEndDate = DateTime.Today });
    }

    #region 抄表

    [Fact]
    public void The_meter_input_list_holds_every_meter_client_starting_from_the_previous_end()
    {
        var (intApt, intBld) = NewCompound();
        // Client A is on both the water standard and an area-based one; the area-based standard
        // makes no meter row, so January has two rows, ordered by house code.
        EntityClient objA = NewClient(intBld, "M-1");
        NewStandard(intApt, "water", EntityUnCharge.EnumCountType.用水量, objA, NewClient(intBld, "M-2"));
        NewStandard(intApt, "fee", EntityUnCharge.EnumCountType.建筑面积, objA);

        List<ViewMeterInput> listJan = Inputs(intApt, 202501);
        Assert.Equal(new[] { "M-1", "M-2" }, listJan.Select(c => c.strHouseCode));
        // Each new row carries the standard's name, charge status 1, no start reading and a
        // multiplier of 1.
        Assert.All(listJan, c => Assert.Equal(("water", 1, null, 1m), (c.strChargeName, c.intChargeStatus, c.decStartData, c.decTimes.Value)));
        Assert.Equal(listJan.Select(c => c.intID), Inputs(intApt, 202501).Select(c => c.intID));   // rows made once

        // January ends at 130 with multiplier 2, so February's row starts at 130, keeps multiplier
        // 2 and has no end yet.
        Read(intApt, 202501, "M-1", 100, 130, 2);
        ViewMeterInput objFeb = Inputs(intApt, 202502, "M-1").Single();
        Assert.Equal((130m, 2m, null), (objFeb.decStartData.Value, objFeb.decTimes.Value, objFeb.decEndData));
        Assert.Empty(Inputs(intApt, 202412));   // the relation starts in January
    }

    [Fact]
    public void Usage_is_end_minus_start_times_the_multiplier_plus_waste()
    {
        var (intApt, intBld) = NewCompound();
        NewStandard(intApt, "power", EntityUnCharge.EnumCountType.用电量, NewClient(intBld, "U-1"));
        // Reads 100 to 120 with multiplier 2 and waste 3; the waste is also kept on the meter row
        // itself.
        int intID = Read(intApt, 202503, "U-1", 100, 120, 2, 3);

        Assert.Equal(43, Inputs(intApt, 202503).Single().decCount);   // (120 − 100) × 2 + 3
        Assert.Equal(3, Get<EntityMeter>(intID).decWaste);
    }

    [Fact]
    public void Readings_move_into_a_free_month_but_not_into_a_taken_one_and_are_listed_over_months()
    {
        var (intApt, intBld) = NewCompound();
        EntityChargeSettingDetail objWater = NewStandard(intApt, "water", EntityUnCharge.EnumCountType.用水量, NewClient(intBld, "V-1"), NewClient(intBld, "V-2"));
        Inputs(intApt, 202505);   // empty rows of May: a free target
        int intV1 = Read(intApt, 202504, "V-1", 10, 20);
        int intV2 = Read(intApt, 202504, "V-2", 30, 40);
        Read(intApt, 202506, "V-2", 40, 45);   // V-2's June is taken

        // Moving returns the house codes it could not move; an empty list means V-1's reading now
        // sits in the free May row.
        Assert.Empty(m_Service.Meter_MoveDataToMonth(new List<int> { intV1 }, 202505));
        Assert.Equal(20, Inputs(intApt, 202505, "V-1").Single().decEndData);
        // V-2's June row already has a reading, so V-2 is returned, its reading stays in April and
        // June keeps its own end of 45.
        Assert.Equal(new List<string> { "V-2" }, m_Service.Meter_MoveDataToMonth(new List<int> { intV2 }, 202506));
        Assert.Equal(202504, Get<EntityMeter>(intV2).intYearMonth);
        Assert.Equal(45, Inputs(intApt, 202506, "V-2").Single().decEndData);

        // readings only: V-2's May row is empty
        List<ViewMeterInput> listRow = m_Service.Meter_GetMeterQueryList(intApt, 202505, 202506, new List<int> { objWater.intChargeSettingID }, new List<int> { intBld }, "V-");
        // Counts are end minus start: V-1's moved reading gives 20 − 10 = 10 in May and V-2's June
        // gives 45 − 40 = 5; the setting, building and "V-" code filters limit the rows to this
        // test's.
        Assert.Equal(new[] { ("V-1", 202505, 10m), ("V-2", 202506, 5m) }, listRow.Select(c => (c.strHouseCode, c.intYearMonth, c.decCount.Value)));
    }

    [Fact]
    public void Emptying_clears_only_readings_not_yet_charged()
    {
        var (intApt, intBld) = NewCompound();
        NewStandard(intApt, "gas", EntityUnCharge.EnumCountType.用气量, NewClient(intBld, "E-1"), NewClient(intBld, "E-2"));
        // Both read in the same month; only E-2 is then charged.
        int intE1 = Read(intApt, 202507, "E-1", 1, 5);
        int intE2 = Read(intApt, 202507, "E-2", 2, 6);
        Charge(intE2);

        // Emptying both IDs clears E-1's end reading but leaves charged E-2 at 6.
        m_Service.Meter_EmptyData(new List<int> { intE1, intE2 });
        Assert.Null(Get<EntityMeter>(intE1).decEndData);
        Assert.Equal(6, Get<EntityMeter>(intE2).decEndData);
        Assert.Equal(-1, Read(intApt, 202507, "E-2", 2, 9));   // a charged reading is not saved
    }

    [Fact]
    public void A_meter_import_takes_the_good_rows_and_replaces_only_when_asked()
    {
        var (intApt, intBld) = NewCompound();
        NewStandard(intApt, "water", EntityUnCharge.EnumCountType.用水量, NewClient(intBld, "I-1"));
        NewStandard(intApt, "fee", EntityUnCharge.EnumCountType.建筑面积, NewClient(intBld, "I-3"));
        // I-1 ends August at 50, which September's import takes as its start.
        Read(intApt, 202508, "I-1", 0, 50);
        List<ViewImportMeter> listRow = new List<ViewImportMeter>
        {
            new ViewImportMeter { intRowIndex = 3, strHouseCode = "I-1", strChargeName = "water", decEndData = 70 },   // start: August's end
            new ViewImportMeter { intRowIndex = 4, strHouseCode = "X-9", strChargeName = "water", decStartData = 1, decEndData = 2 },
            new ViewImportMeter { intRowIndex = 5, strHouseCode = "I-3", strChargeName = "fee", decStartData = 1, decEndData = 2 },
        };
        // The result is keyed by the intRowIndex of refused rows: row 4 names an unknown house and
        // row 5 an area-based standard without meter readings. Row 3 is taken, giving 70 − 50 =
        // 20.
        Assert.Equal(new[] { 4, 5 }, m_Service.Meter_ImportMeterDataFromExcel(intApt, 202509, false, listRow).Keys.OrderBy(c => c));
        ViewMeterInput objSep = Inputs(intApt, 202509, "I-1").Single();
        Assert.Equal((50m, 70m, 20m), (objSep.decStartData.Value, objSep.decEndData.Value, objSep.decCount.Value));

        listRow[0].decEndData = 90;
        // Importing September again without replace refuses row 3 because that month now has a
        // reading; with replace it is accepted and the end becomes 90.
        Assert.Equal(new[] { 3 }, m_Service.Meter_ImportMeterDataFromExcel(intApt, 202509, false, listRow.Take(1).ToList()).Keys);
        Assert.Empty(m_Service.Meter_ImportMeterDataFromExcel(intApt, 202509, true, listRow.Take(1).ToList()));
        Assert.Equal(90, Inputs(intApt, 202509, "I-1").Single().decEndData);
    }

    #endregion

    #region 车位

    private static int NewArea(int intApt, string strName, int? intParentID = null)
    {
        // Insert returns no ID, so the new area is found again by name; names must be unique
        // within the compound for Single() to succeed.
        m_Service.ParkArea_Insert(new EntityParkArea { intApartmentInfoID = intApt, strAreaName = strName, intParentAreaID = intParentID });
        return m_Service.ParkArea_GetParkAreaByApartmentInfoID(intApt).Single(c => c.strAreaName == strName).intParkAreaID;
    }

    private static string AddPark(int intApt, int intAreaID, string strCode, string strHouseCode = null, string strOwner = "owner", int? intStatus = null)
    {
        // Returns the service's message: empty on success, otherwise text naming the taken code or
        // unknown house. The plate is "B" plus the space code, which the licence filter later
        // matches.
        return m_Service.ParkUser_AddParkInfoAndUser(intApt, strHouseCode, new EntityParkInfo { intParkAreaID = intAreaID, strParkCode = strCode, intParkStatus = intStatus },
            new EntityParkUser { strCarOwnerName = strOwner, strCarLicence = "B" + strCode, blnIsCurrentUser = true, dtmBeginDate = DateTime.Today });
    }

    private static List<ViewParkUser> Parks(int intApt, int? intAreaID = null)
    {
        // All six filters after the area are off, so every space of the compound (or of the area)
        // is listed.
        return m_Service.ParkUser_GetViewParkUserList(intApt, intAreaID, null, null, null, null, null, null);
    }

    [Fact]
    public void Park_areas_are_added_edited_sorted_listed_deleted_with_their_spaces_or_refused_and_cleared()
    {
        var (intApt, _) = NewCompound();
        int intA = NewArea(intApt, "A");
        int intB = NewArea(intApt, "B");
        // A1 is a sub-area of A.
        int intA1 = NewArea(intApt, "A1", intA);

        EntityParkArea objB = Get<EntityParkArea>(intB), objA = Get<EntityParkArea>(intA);
        objB.strAreaName = "B2";
        objB.intParentAreaID = intA;
        objA.intParentAreaID = intA1;   // under its own child: the parent stays
        m_Service.ParkArea_Update(objB);
        m_Service.ParkArea_Update(objA);
        // Keys are area IDs and values sort numbers. The list below follows them and shows B moved
        // under A as B2, while A's parent stays null.
        m_Service.ParkArea_SortParkArea(new Dictionary<int, int> { { intA1, 0 }, { intB, 1 }, { intA, 2 } });

        Assert.Equal(new[] { ("A1", (int?)intA), ("B2", intA), ("A", null) }, m_Service.ParkArea_GetParkAreaByApartmentInfoID(intApt).Select(c => (c.strAreaName, c.intParentAreaID)));

        // P1 sits in A1 and P2 in a new area C, so deleting A1 can be checked against a space
        // elsewhere.
        AddPark(intApt, intA1, "P1");
        AddPark(intApt, NewArea(intApt, "C"), "P2");
        m_Service.ParkArea_DeleteByID(Man, intA);   // has sub-areas: refused
        Assert.NotNull(Get<EntityParkArea>(intA));
        // A1 has no sub-areas, so it is deleted together with its space P1, leaving only P2.
        m_Service.ParkArea_DeleteByID(Man, intA1);
        Assert.Null(Get<EntityParkArea>(intA1));
        Assert.Equal(new[] { "P2" }, Parks(intApt).Select(c => c.strParkCode));
        // Clearing removes every area and space of the compound.
        m_Service.ParkArea_ClearParkInfo(intApt);
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblParkArea WHERE intApartmentInfoID = @p0", intApt));
        Assert.Empty(Parks(intApt));
    }

    [Fact]
    public void Park_users_keep_their_history_and_the_current_one_cannot_be_deleted()
    {
        var (intApt, intBld) = NewCompound();
        NewClient(intBld, "H-2");
        // The space starts with owner "old" as its current user.
        AddPark(intApt, NewArea(intApt, "A"), "P1", null, "old");
        ViewParkUser objRow = Parks(intApt).Single();
        int intOld = objRow.intParkUserID.Value;

        EntityParkInfo objPark = Get<EntityParkInfo>(objRow.intParkInfoID);
        objPark.strParkMemo = "wall";
        // Editing with a new user object keeps the old user as history: the list by space shows
        // the old one no longer current and the new one current. The space's memo and house link
        // are updated as well.
        EntityParkUser objNew = new EntityParkUser { strCarOwnerName = "new", blnIsCurrentUser = true };
        Assert.Equal("", m_Service.ParkUser_EditParkInfoAndUser(intApt, "H-2", objPark, objNew));
        Assert.Equal(new[] { ("old", false), ("new", true) }, m_Service.ParkUser_GetListByParkInfoID(objRow.intParkInfoID).Select(c => (c.strCarOwnerName, c.blnIsCurrentUser)));
        objRow = Parks(intApt).Single();
        Assert.Equal(("wall", "H-2"), (objRow.strParkMemo, objRow.strHouseCode));

        // Making the old user current again turns the new one into history, so only the new one
        // can be deleted; afterwards the list shows the old owner.
        m_Service.ParkUser_SetCurrentLiving(intOld);
        m_Service.ParkUser_DeleteByID(intOld);   // current: refused
        Assert.NotNull(Get<EntityParkUser>(intOld));
        m_Service.ParkUser_DeleteByID(objNew.intParkUserID);
        Assert.Null(Get<EntityParkUser>(objNew.intParkUserID));
        Assert.Equal("old", Parks(intApt).Single().strCarOwnerName);
    }

    [Fact]
    public void Spaces_are_batch_edited_sorted_and_deleted()
    {
        var (intApt, _) = NewCompound();
        int intA = NewArea(intApt, "A");
        int intB = NewArea(intApt, "B");
        foreach (string strCode in new[] { "P1", "P2", "P3" })
        {
            // Three spaces in area A, added in code order.
            AddPark(intApt, intA, strCode);
        }
        List<ViewParkUser> listRow = Parks(intApt);
        List<int> listParkID = listRow.Take(2).Select(c => c.intParkInfoID).ToList();
        List<int> listUserID = listRow.Take(2).Select(c => c.intParkUserID.Value).ToList();
        DateTime dtmBegin = new DateTime(2025, 3, 1), dtmEnd = new DateTime(2026, 2, 28);

        // Batch calls on the first two spaces set floor area 12.5, status 3 and area B, then their
        // users' begin and end dates.
        m_Service.ParkInfo_SetBatchFloorArea(listParkID, 12.5m);
        m_Service.ParkInfo_SetBatchParkInfoStatus(listParkID, 3);
        m_Service.ParkInfo_SetBatchAreaID(listParkID, intB);
        m_Service.ParkUser_SetBatchBeginDate(listUserID, dtmBegin);
        m_Service.ParkUser_SetBatchEndDate(listUserID, dtmEnd);
        Assert.All(listParkID.Select(Get<EntityParkInfo>), c => Assert.Equal((12.5m, 3, intB), (c.decFloorArea.Value, c.intParkStatus.Value, c.intParkAreaID)));
        Assert.All(Parks(intApt, intB), c => Assert.Equal((dtmBegin, dtmEnd), (c.dtmBeginDate.Value, c.dtmEndDate.Value)));

        // Sort numbers start at 1 in the order the spaces were added.
        Assert.Equal(new[] { ("P1", 1), ("P2", 2), ("P3", 3) }, m_Service.ParkUser_GetSortParkUser(intApt).Select(c => (c.strParkCode, c.intSortNo)));
        // Keys are space IDs and values the new sort numbers, reversing the order; the space list
        // follows it.
        m_Service.ParkUser_SortParkInfo(new Dictionary<int, int> { { listParkID[0], 3 }, { listRow[2].intParkInfoID, 1 }, { listParkID[1], 2 } });
        Assert.Equal(new[] { "P3", "P2", "P1" }, Parks(intApt).Select(c => c.strParkCode));

        // Deleting the spaces singly and in a batch also removes their users.
        m_Service.ParkInfo_DeleteByParkInfoID(listRow[2].intParkInfoID);
        m_Service.ParkInfo_DeleteByParkInfoIDs(listParkID);
        Assert.Empty(Parks(intApt));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblParkUser WHERE intParkUserID IN (@p0, @p1)", listUserID[0], listUserID[1]));
    }

    [Fact]
    public void A_space_is_added_with_its_user_linked_to_the_house_client_a_taken_code_or_unknown_house_is_refused_and_the_list_has_eight_filters()
    {
        var (intApt, intBld) = NewCompound();
        EntityClient objClient = NewClient(intBld, "F-1");
        // Status value 1 shows as "sold" in this compound, which the view's status text reflects.
        Add(new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.ParkInfoStatus, intValue = 1, strText = "sold", intApartmentInfoID = intApt });
        int intA = NewArea(intApt, "A");
        int intB = NewArea(intApt, "B");
        // K1 is linked to house F-1, so its user gets that house's client ID.
        Assert.Equal("", AddPark(intApt, intA, "K1", "F-1", "wang", 1));
        AddPark(intApt, intA, "K2", null, "zhao", 2);
        AddPark(intApt, intB, "K3", null, "wangx", 1);
        // A code already taken, even in another area, and a house code that does not exist are
        // refused with messages naming them.
        Assert.Contains("K1", AddPark(intApt, intB, "K1"));
        Assert.Contains("H-404", AddPark(intApt, intA, "K4", "H-404"));
        ViewParkUser objRow = Parks(intApt).First();
        Assert.Equal(("K1", "A", "sold", "F-1", "wang"), (objRow.strParkCode, objRow.strAreaName, objRow.strParkStatus, objRow.strHouseCode, objRow.strCarOwnerName));
        Assert.Equal(objClient.intClientID, Get<EntityParkUser>(objRow.intParkUserID.Value).intClientID);
        // Codes of the compound's spaces, in order; refused K4 is not among them.
        Assert.Equal(new List<string> { "K1", "K2", "K3" }, m_Service.ParkInfo_GetParkCodes(intApt));

        EntityParkUser objUser = Get<EntityParkUser>(Parks(intApt, intB).Single().intParkUserID.Value);
        // The memo is set through ParkUser_Update for the memo filter below.
        objUser.strCarMemo = "white car";
        m_Service.ParkUser_Update(objUser);

        // Query wraps the list call with its seven filters after the compound and returns the
        // space codes in list order.
        Func<int?, string, string, string, string, int?, string, IEnumerable<string>> Query = (intArea, strCode, strHouse, strOwner, strMemo, intStatus, strLicence) =>
            m_Service.ParkUser_GetViewParkUserList(intApt, intArea, strCode, strHouse, strOwner, strMemo, intStatus, strLicence).Select(c => c.strParkCode).ToList();
        Assert.Equal(new[] { "K1", "K2" }, Query(intA, null, null, null, null, null, null));
        // Code, owner and memo filters match part of the text: "2" finds K2, and the owner text
        // finds two owners sharing it. The last call combines area, owner, status and licence,
        // where "K3" matches plate "BK3".
        Assert.Equal(new[] { "K2" }, Query(null, "2", null, null, null, null, null));
        Assert.Equal(new[] { "K1" }, Query(null, null, "F-1", null, null, null, null));
        Assert.Equal(new[] { "K1", "K3" }, Query(null, null, null, "wang", null, null, null));
        Assert.Equal(new[] { "K3" }, Query(null, null, null, null, "white", null, null));
        Assert.Equal(new[] { "K1", "K3" }, Query(null, null, null, null, null, 1, null));
        Assert.Equal(new[] { "K3" }, Query(intB, null, null, "wang", null, 1, "K3"));
    }

    [Fact]
    public void A_park_import_creates_areas_by_name_links_the_client_and_overwrites_an_existing_code()
    {
        var (intApt, intBld) = NewCompound();
        EntityClient objClient = NewClient(intBld, "R-1");
        // Area A exists; area "New" does not and must be created from its name by the import.
        NewArea(intApt, "A");
        List<ViewParkImport> listRow = new List<ViewParkImport>
        {
            new ViewParkImport { strAreaName = "A", strParkCode = "T1", strCarOwnerName = "jia", strRelatedHouseCode = "R-1" },
            new ViewParkImport { strAreaName = "New", strParkCode = "T2", strCarOwnerName = "yi" },
        };
        m_Service.ParkInfo_ImportPark(listRow, intApt);
        listRow[0].strCarOwnerName = "jia2";
        // Importing T1 again with another owner overwrites that space's user in place: the owner
        // changes and the space still has one user row.
        m_Service.ParkInfo_ImportPark(listRow.Take(1).ToList(), intApt);

        List<ViewParkUser> listView = Parks(intApt);
        Assert.Equal(new[] { ("T1", "A", "R-1", "jia2"), ("T2", "New", null, "yi") }, listView.Select(c => (c.strParkCode, c.strAreaName, c.strHouseCode, c.strCarOwnerName)));
        Assert.Equal(objClient.intClientID, Get<EntityParkUser>(listView[0].intParkUserID.Value).intClientID);
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblParkUser WHERE intParkInfoID = @p0", listView[0].intParkInfoID));
    }

    #endregion

    #region 客服

    private static int Register(int intApt, int? intClientID, bool blnPrint, int intServiceType = 1)
    {
        // Without a client the request names the public area "hall"; blnPrint decides whether a
        // ticket number is taken.
        return m_Service.CustomerService_Insert(new EntityCustomerService { intApartmentInfoID = intApt, intClientID = intClientID, strPublicAreaName = intClientID == null ? "hall" : null,
            strRequestContent = "leak", strRegistPerson = Man, intVisitWay = 1, intServiceType = intServiceType }, blnPrint);
    }

    private static string NextSn(int intApt)
    {
        // Peeks at the next service number without taking it.
        return m_Service.TextValueConfig_GetNextSerivceSnWithoutUpdate(intApt);
    }

    private static void Deal(EntityDealCustomerService objDeal)
    {
        m_Service.DealCustomerService_Update(objDeal);
    }

    private static int StatusOf(int intID)
    {
        return Get<EntityCustomerService>(intID).intStatus;
    }

    [Fact]
    public void Register_and_edit_take_the_ticket_number_only_when_printed()
    {
        var (intApt, _) = NewCompound();
        string strFirst = NextSn(intApt);
        // An unprinted registration leaves the counter; a printed one takes strFirst and moves it
        // on.
        int intPlain = Register(intApt, null, false);
        Assert.Equal(strFirst, NextSn(intApt));
        int intPrinted = Register(intApt, null, true);
        Assert.NotEqual(strFirst, NextSn(intApt));

        EntityCustomerService objPlain = m_Service.CustomerService_GetByID(intPlain), objPrinted = m_Service.CustomerService_GetByID(intPrinted);
        Assert.Equal((null, strFirst), (objPlain.strPrintSn, objPrinted.strPrintSn));

        string strSecond = NextSn(intApt);
        // The printed record keeps strFirst and the counter stays at strSecond.
        m_Service.CustomerService_Update(objPrinted, true);   // has a number: kept
        Assert.Equal((strSecond, strFirst), (NextSn(intApt), Get<EntityCustomerService>(intPrinted).strPrintSn));
        objPlain.strRequestContent = "leak2";
        // The unprinted record, updated with print on, now takes strSecond.
        m_Service.CustomerService_Update(objPlain, true);
        Assert.Equal(("leak2", strSecond), (Get<EntityCustomerService>(intPlain).strRequestContent, Get<EntityCustomerService>(intPlain).strPrintSn));
    }

    [Fact]
    public void A_request_moves_from_registered_to_handling_to_done_and_reviewed_or_is_forced_closed()
    {
        var (intApt, intBld) = NewCompound();
        EntityClient objClient = NewClient(intBld, "C-1", "li");
        // Review grade 5 shows as "good" in this compound.
        Add(new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CustomerServiceReviewGrade, intValue = 5, strText = "good", intApartmentInfoID = intApt });
        int intID = Register(intApt, objClient.intClientID, false);
        Assert.Equal((int)EnumStatus.未处理, StatusOf(intID));

        // Deal status 3 moves the request to EnumStatus.处理中; status 1 below moves it to
        // EnumStatus.处理完成 and fills the deal end time.
        Deal(new EntityDealCustomerService { intCustomerServiceID = intID, intDealStatus = 3, strDealPerson = "fixer", strWriteDealPerson = Man, dtmDealBeginTime = DateTime.Now });
        Assert.Equal((int)EnumStatus.处理中, StatusOf(intID));
        EntityDealCustomerService objDeal = m_Service.DealCustomerService_GetByCustomerServiceID(intID);
        objDeal.intDealStatus = 1;
        objDeal.strDealContent = "fixed";
        Deal(objDeal);
        Assert.Equal((int)EnumStatus.处理完成, StatusOf(intID));

        m_Service.ReviewCustomerService_Update(new EntityReviewCustomerService { intCustomerServiceID = intID, intReviewGrade = 5, strReviewPerson = "boss", strReviewContent = "happy" });
        // The detail view joins registration, deal and review: house code, client name, status
        // text, deal person and content, grade text, and the review content in strTrack.
        ViewCustomerServiceDetail objDetail = m_Service.CustomerService_GetViewCustomerServiceDetail(intID);
        ViewCustomerService objInfo = objDetail.objRegistInfo;
        Assert.Equal(("C-1", "li", "处理完成", "fixer", "fixed", "good", "happy"),
            (objInfo.strHouseCode, objInfo.strClientOrAreaName, objInfo.strStatus, objInfo.strDealPerson, objInfo.strDealContent, objInfo.strReviewGrade, objInfo.strTrack));
        Assert.NotNull(objDetail.objEntityDealCustomerService.dtmDealEndTime);
        Assert.Equal(5, objDetail.objEntityReviewCustomerService.intReviewGrade);

        int intClosed = Register(intApt, null, false);
        // Deal status 2 with a close reason moves a request to EnumStatus.撤销.
        Deal(new EntityDealCustomerService { intCustomerServiceID = intClosed, intDealStatus = 2, strCloseReason = "withdrawn", strDealContent = "closed" });
        Assert.Equal((int)EnumStatus.撤销, StatusOf(intClosed));
    }

    [Fact]
    public void The_service_list_has_nine_filters_and_is_cleared_by_compound()
    {
        var (intApt, intBld) = NewCompound();
        int intBld2 = Add(new EntityBuilding { intApartmentInfoID = intApt, strBuildingName = "b2" }).intBuildingID;
        // A is printed in building 1, B has type 2 in building 2 and goes into handling, and the
        // hall request has no client.
        int intA = Register(intApt, NewClient(intBld, "L-1").intClientID, true);
        int intB = Register(intApt, NewClient(intBld2, "L-2").intClientID, false, 2);
        int intHall = Register(intApt, null, false);
        Deal(new EntityDealCustomerService { intCustomerServiceID = intB, intDealStatus = 3 });

        Func<DateTime?, DateTime?, string, string, List<int>, int?, string, int?, IEnumerable<int>> Query = (dtmStart, dtmEnd, strHouse, strName, listBld, intType, strSn, intStatus) =>
            m_Service.CustomerService_GetViewCustomerServiceList(intApt, dtmStart, dtmEnd, strHouse, strName, listBld, intType, strSn, intStatus).Select(c => c.intCustomerServiceID).OrderBy(c => c).ToList();
        Assert.Equal(new[] { intA, intB, intHall }, Query(DateTime.Now.AddDays(-1), DateTime.Today, null, null, null, null, null, null));   // the whole end day
        // A range ending yesterday finds none of today's requests.
        Assert.Empty(Query(DateTime.Today.AddDays(-5), DateTime.Today.AddDays(-1), null, null, null, null, null, null));
        // An empty building list leaves that filter off; the name filter also matches the public
        // area name.
        Assert.Equal(new[] { intB }, Query(null, null, "L-2", null, new List<int>(), null, null, null));
        Assert.Equal(new[] { intHall }, Query(null, null, null, "hall", null, null, null, null));
        Assert.Equal(new[] { intB }, Query(null, null, null, null, new List<int> { intBld2 }, null, null, null));
        Assert.Equal(new[] { intB }, Query(null, null, null, null, null, 2, null, null));
        Assert.Equal(new[] { intA }, Query(null, null, null, null, null, null, Get<EntityCustomerService>(intA).strPrintSn, null));
        Assert.Equal(new[] { intB }, Query(null, null, null, null, null, null, null, (int)EnumStatus.处理中));

        // A request in another compound must survive the clear.
        int intKept = Register(NewCompound().intApt, null, false);
        // Clearing removes the compound's requests and their deal rows and writes exactly one
        // operate-log entry for the operator, which the log filters find by type, operator and
        // content.
        m_Service.CustomerService_ClearService(Man, intApt);
        Assert.Empty(Query(null, null, null, null, null, null, null, null));
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TblDealCustomerService WHERE intCustomerServiceID = @p0", intB));
        Assert.NotNull(Get<EntityCustomerService>(intKept));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TblOperateLog WHERE intApartmentInfoID = @p0 AND strOperateMan = @p1", intApt, Man));
        Assert.Single(m_Service.OperateLog_GetOperateLogList(intApt, null, null, "清空数据", Man, "清空服务记录"));
    }

    #endregion
}
