/*
 * Integration tests that drive ApartmentFeeService against a real database. Each test builds a
 * fresh compound through the nested Estate helper. It first asks the charge-item engine which
 * periods a client owes, then saves, splits, undoes, audits, imports or clears them, and reads the
 * service or the tables again to check the outcome. Estate writes setup rows straight through
 * SqlDataMapper. The service calls are the only path under test, so each check depends on the
 * setup rows being committed before the service reads them.
 */
using DAL;
using Model;
using Service;
using Xunit;

/// <summary>
/// The charge-item engine, charging, undo, batches and audit, accounts and arrears. Each test builds its own
/// compound and calls the ApartmentFeeService operations, as LocalServer does.
/// </summary>
[Collection("db")]
public class ChargeTests
{
    /// <summary>
    /// Default start day for every fee relation and import row. The period strings and balances the
    /// tests assert are worked out from it.
    /// </summary>
    private static readonly DateTime Jan1 = new DateTime(2025, 1, 1);

    /// <summary>
    /// One service instance shared by all tests and by the static helpers in Estate.
    /// </summary>
    private static readonly ApartmentFeeService m_Service = new ApartmentFeeService();

    /// <summary>A compound of one building, with houses, clients, fees and relations written straight to the tables.</summary>
    private sealed class Estate
    {
        /// <summary>
        /// Ids of the compound and its only building. They are read back after Insert, so the
        /// mapper must fill generated keys into the inserted entity.
        /// </summary>
        public readonly int Apt, Building;

        public Estate()
        {
            // The GUID suffix keeps the compound name distinct from earlier runs, because rows are
            // never removed from the shared database.
            using (SqlDataMapper m = new SqlDataMapper())
            {
                EntityApartmentInfo a = new EntityApartmentInfo { strApartmentName = "charge-" + Guid.NewGuid().ToString("N") };
                m.Insert(a);
                Apt = a.intApartmentInfoID;
                EntityBuilding b = new EntityBuilding { intApartmentInfoID = Apt, strBuildingName = "1栋" };
                m.Insert(b);
                Building = b.intBuildingID;
            }
        }

        /// <summary>
        /// Inserts any entity in its own mapper and returns that same instance, so callers can read
        /// the id the insert filled in.
        /// </summary>
        public T Add<T>(T t) where T : ModelBase
        {
            using (SqlDataMapper m = new SqlDataMapper())
            {
                m.Insert(t);
            }
            return t;
        }

        /// <summary>
        /// Creates a house and a living client on it. The 80 floor area, population 3 and custom
        /// value 2.5 are the quantities the per-unit price modes multiply in the first test.
        /// </summary>
        public int Client(string strCode, decimal decArea = 80)
        {
            EntityHouse h = Add(new EntityHouse { intBuildingID = Building, strHouseCode = strCode, decFloorArea = decArea });
            return Add(new EntityClient { intHouseID = h.intHouseID, strClientName = "户" + strCode, blnIsLiving = true, decPopulation = 3, decCustomData1 = 2.5m }).intClientID;
        }

        /// <summary>A fee with one standard, and the client charged by it from dtmStart; returns the fee's id.</summary>
        public int Fee(int intClient, decimal decMoney, int intInterval = 1, decimal? decPrice = null, int? intCountType = null, string strFormula = null,
            DateTime? dtmStart = null, decimal? decClientMoney = null, Action<EntityChargeSetting> Set = null)
        {
            // The random suffix keeps fee names distinct within a compound. Tests that import by
            // name read the name back from a generated item.
            EntityChargeSetting s = new EntityChargeSetting { intApartmentInfoID = Apt, strChargeName = "费" + Guid.NewGuid().ToString("N").Substring(0, 6), intChargeType = 1, blnAlwaysOnePeriod = true, intPeriodType = 1 };
            // Set runs before the insert, so a test can switch on late fees, waste handling and
            // the like on the stored setting.
            Set?.Invoke(s);
            Add(s);
            EntityChargeSettingDetail d = Add(new EntityChargeSettingDetail { intChargeSettingID = s.intChargeSettingID, decMoney = decMoney, decUnitPrice = decPrice, intCountType = intCountType, intIntervalMonth = intInterval, strFormulaSrc = strFormula });
            // The relation gets its own interval only when decMoney is −3, the mode the first test
            // marks 按客户. Otherwise it stays null and the detail's interval applies. decClientMoney
            // supplies that mode's per-client amount.
            Add(new EntityClientChargeSettingRelation { intClientID = intClient, intChargeSettingDetailID = d.intChargeSettingDetailID, dtmChargeStartDay = dtmStart ?? Jan1, intIntervalMonth = decMoney == -3 ? intInterval : (int?)null, decMoney = decClientMoney });
            // Remembers the last detail created. The first test attaches its meter reading to the
            // water fee through this value.
            Detail = d.intChargeSettingDetailID;
            return s.intChargeSettingID;
        }

        public int Detail;

        /// <summary>
        /// Asks the engine for one client's items from a 1900 start, so every period since the
        /// relation's start day is included, up to dtmEnd (null means no end). The call must report
        /// an empty error string, or the test fails here.
        /// </summary>
        public List<ViewChargeItem> Items(int intClient, DateTime? dtmEnd, List<int> listSetting = null)
        {
            List<ViewChargeItem> list = m_Service.GenChargeItem_GetChargeItem(Apt, new List<int> { intClient }, new DateTime(1900, 1, 1), dtmEnd, listSetting, true, out string strError);
            Assert.Equal("", strError);
            return list;
        }

        /// <summary>What VMChargeCurrent.Save sends for the checked items.</summary>
        public ViewChargeClientData Data(int intClient, IEnumerable<ViewChargeItem> listItem, decimal decUse = 0)
        {
            // Builds the save payload the UI would send. Each line charges decMoney + decLateFee −
            // decExemptMoney − decUse. For example, 100 + 0 − 10 − 20 = 70.
            ViewChargeClientData v = new ViewChargeClientData();
            v.objChargeBatch.intClientID = intClient;
            v.objChargeBatch.strOperateMan = "张三";
            v.objChargeBatch.intPayWay = 1;
            v.objChargeBatch.intTicketType = 1;
            v.objChargeBatch.intApartmentInfoID = Apt;
            foreach (ViewChargeItem c in listItem)
            {
                // Carrying intUnChargeID and the relation id lets the save tie the line back to an
                // arrears row or a periodic relation.
                ViewChargeClientData.EntityChargeBatchDetailExt e = new ViewChargeClientData.EntityChargeBatchDetailExt { intUnChargeID = c.intUnChargeID, intClientChargeSettingRelationID = c.intClientChargeSettingRelationID };
                e.EntityChargeBatchDetail = new EntityChargeBatchDetail { intChargeSettingID = c.intChargeSettingID, dtmStartDate = c.dtmStartDate.Value, dtmEndDate = c.dtmEndDate.Value, decShouldMoney = c.decMoney, decLateFee = c.decLateFee, decExemptMoney = c.decExemptMoney, decUseAccount = decUse, decChargeMoney = c.decMoney + c.decLateFee - c.decExemptMoney - decUse, intMeterID = c.intMeterID, intChargeStatus = 1 };
                v.listChargeBatchDetail.Add(e);
            }
            return v;
        }

        /// <summary>
        /// Returns the new batch id, which the tests pass to Line, undo and audit calls.
        /// </summary>
        public static int Save(ViewChargeClientData v)
        {
            return m_Service.Client_SaveChargeClientData(v);
        }

        public static decimal Account(int intClient)
        {
            return m_Service.ClientAccount_GetTotalAccountByClientID(intClient);
        }

        /// <summary>
        /// Single() makes the test fail unless the batch holds exactly one detail line.
        /// </summary>
        public static EntityChargeBatchDetail Line(int intBatch)
        {
            using (SqlDataMapper m = new SqlDataMapper())
            {
                return m.QueryForList<EntityChargeBatchDetail>("SELECT * FROM TblChargeBatchDetail WHERE intChargeBatchID = @p0", intBatch).Single();
            }
        }
    }

    /// <summary>
    /// Checks period generation and every amount mode. A 3-month interval across the year yields
    /// four quarters. The remaining fees are read for January only, when the meter reading exists.
    /// </summary>
    [Fact]
    public void Periods_every_three_months_across_a_year_and_each_price_mode()
    {
        Estate e = new Estate();
        int c = e.Client("A1");
        int fixedFee = e.Fee(c, 100, 3);
        Assert.Equal(new[] { "01-01~03-31", "04-01~06-30", "07-01~09-30", "10-01~12-31" },
            e.Items(c, new DateTime(2025, 12, 31)).Select(i => i.dtmStartDate.Value.ToString("MM-dd") + "~" + i.dtmEndDate.Value.ToString("MM-dd")));
        Dictionary<int, decimal> expect = new Dictionary<int, decimal> { { fixedFee, 100 } };
        // 2 per unit × the 80 floor area = 160.
        expect[e.Fee(c, -1, 1, 2, 3)] = 160;                      // 单价 × 建筑面积
        // 10 × population 3 = 30.
        expect[e.Fee(c, -1, 1, 10, 2)] = 30;                      // × 人口
        // 4 × custom value 2.5 = 10.
        expect[e.Fee(c, -1, 1, 4, 10)] = 10;                      // × 自定义数据1
        expect[e.Fee(c, -3, 6, decClientMoney: 55)] = 55;         // 按客户
        // The formula raises the quantity 80 to 100 before multiplying, so 100 × 1.5 = 150.
        expect[e.Fee(c, -2, 1, 1.5m, 3, "if (数量 < 100) { 数量 = 100; } return 数量 * 单价;")] = 150;
        // Waste way 1 with 2 added is the case the line below works out, using the meter's
        // readings.
        int water = e.Fee(c, -1, 1, 3, 6, Set: s => { s.intWasteWay = 1; s.decWaste = 2; });
        expect[water] = 66;                                       // (120 − 100) × 1 + 2 = 22 × 3
        EntityMeter meter = e.Add(new EntityMeter { intClientID = c, intChargeSettingDetailID = e.Detail, intYearMonth = 202501, decStartData = 100, decEndData = 120, decTimes = 1 });
        List<ViewChargeItem> items = e.Items(c, new DateTime(2025, 1, 31));
        // Each fee must produce exactly one January item with the expected amount. ToDictionary
        // would throw on a second item for the same fee.
        Assert.Equal(expect.OrderBy(k => k.Key), items.ToDictionary(i => i.intChargeSettingID, i => i.decMoney).OrderBy(k => k.Key));
        // The water item must carry the meter it was priced from, so a save can mark that reading
        // as charged.
        Assert.Equal(meter.intMeterID, items.Single(i => i.intChargeSettingID == water).intMeterID);
    }

    /// <summary>
    /// Late fee on a period that has already ended.
    /// </summary>
    [Fact]
    public void A_late_fee_is_charged_on_an_overdue_period()
    {
        Estate e = new Estate();
        int c = e.Client("L1");
        // Starting two months before the current month puts the first monthly period fully in the
        // past, so the late fee must be positive.
        DateTime start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-2);
        e.Fee(c, 100, dtmStart: start, Set: s => { s.blnEnableLateFee = true; s.blnAutoLateFee = true; s.decLateFeeRate = 0.01m; s.intLateFeeBeginDays = 5; s.blnChargeFromEndDate = true; });
        ViewChargeItem first = e.Items(c, null)[0];
        // Days overdue run from the period's last day plus the 5 grace days to today. Thirty-three
        // such days give 33 × 0.01 × 100 = 33.00.
        int days = (DateTime.Today - start.AddMonths(1).AddDays(-1).AddDays(5)).Days;
        Assert.True(days > 0);
        Assert.Equal(Math.Round(days * 0.01m * 100, 2, MidpointRounding.AwayFromZero), first.decLateFee);
    }

    /// <summary>
    /// One save covers exemption, use of the 50 balance, and a 30 prepay tied to the fee.
    /// </summary>
    [Fact]
    public void Charging_stores_exemption_and_account_use_credits_prepay_and_the_paid_period_is_not_generated_again()
    {
        Estate e = new Estate();
        int c = e.Client("P1");
        int fee = e.Fee(c, 100);
        e.Add(new EntityClientAccount { intClientID = c, decAccount = 50 });
        List<ViewChargeItem> items = e.Items(c, new DateTime(2025, 2, 28));
        items[0].decExemptMoney = 10;
        ViewChargeClientData v = e.Data(c, items.Take(1), 20);
        // The −1 key pairs with the 20 taken from the balance on the line.
        v.dicAutoPayDetail[-1] = 20;
        v.listChargePrepayDetail.Add(new ViewChargeClientData.EntityChargePrepayDetailExt { EntityChargePrepayDetail = new EntityChargePrepayDetail { intChargeSettingID = fee, decChargeMoney = 30, intChargeStatus = 1 } });
        int batch = Estate.Save(v);
        EntityChargeBatchDetail line = Estate.Line(batch);
        Assert.Equal(new[] { 100m, 10, 20, 70 }, new[] { line.decShouldMoney, line.decExemptMoney, line.decUseAccount, line.decChargeMoney });
        // 50 − 20 used + 30 prepaid = 60. The batch records 50 and 60 as its before and after
        // balances.
        Assert.Equal(60, Estate.Account(c));
        using (SqlDataMapper m = new SqlDataMapper())
        {
            EntityChargeBatch b = m.QueryByPK<EntityChargeBatch>(batch);
            Assert.False(string.IsNullOrEmpty(b.strPrintSn));
            Assert.Equal(new[] { 50m, 60 }, new[] { b.decLastAccount, b.decThisAccount });
        }
        // January is now charged, so only February is generated.
        ViewChargeItem feb = e.Items(c, new DateTime(2025, 2, 28)).Single();
        Assert.Equal(new DateTime(2025, 2, 1), feb.dtmStartDate);
        ViewChargeClientData v2 = e.Data(c, new[] { feb }, 30);
        // This time the 30 is drawn under the fee's own key, which the prepay above credited. The
        // total then falls from 60 to 30.
        v2.dicAutoPayDetail[fee] = 30;
        Estate.Save(v2);
        Assert.Equal(30, Estate.Account(c));
    }

    /// <summary>
    /// A period split into a paid part and an unchecked part. The unchecked remainder must survive
    /// as arrears, and undo must restore the right amounts.
    /// </summary>
    [Fact]
    public void An_unchecked_split_remainder_is_kept_as_arrears()
    {
        Estate e = new Estate();
        int c = e.Client("S1");
        e.Fee(c, 100);
        ViewChargeItem jan = e.Items(c, new DateTime(2025, 1, 31)).Single();
        // Cloning keeps the period and relation. Only the money and type differ between the two
        // halves.
        ViewChargeItem rest = jan.Clone();
        jan.decMoney = 60;
        rest.decMoney = 40;
        rest.intChargeType = (int)ViewChargeItem.EnumChargetype.缓交;
        ViewChargeClientData v = e.Data(c, new[] { jan });
        v.listUnChargeItem.Add(rest);
        int split = Estate.Save(v);
        ViewChargeItem owed = e.Items(c, new DateTime(2025, 1, 31)).Single();
        // The remainder comes back as one 40 item of type 缓交, now backed by an arrears row.
        Assert.Equal(new object[] { 40m, (int)ViewChargeItem.EnumChargetype.缓交, true }, new object[] { owed.decMoney, owed.intChargeType, owed.intUnChargeID != null });
        // February paid while the 缓交 entry and both parts of a split March are left unchecked: nothing more is owed
        List<ViewChargeItem> due = e.Items(c, new DateTime(2025, 3, 31));
        // Both halves of March are left unchecked. The check below expects March back whole at
        // 100, not as a 70 or 30 arrears row.
        ViewChargeItem mar = due.Single(i => i.dtmStartDate == new DateTime(2025, 3, 1)), marRest = mar.Clone();
        mar.decMoney = 70;
        marRest.decMoney = 30;
        mar.intChargeType = marRest.intChargeType = (int)ViewChargeItem.EnumChargetype.缓交;
        ViewChargeClientData feb = e.Data(c, due.Where(i => i.dtmStartDate == new DateTime(2025, 2, 1)));
        feb.listUnChargeItem.AddRange(new[] { owed, mar, marRest });
        Estate.Save(feb);
        // After February is paid, the 40 January remainder and the full 100 March period remain,
        // in that order.
        Assert.Equal(new[] { 40m, 100 }, e.Items(c, new DateTime(2025, 3, 31)).Select(i => i.decMoney));
        // Paying the arrears item settles January completely.
        int paid = Estate.Save(e.Data(c, new[] { owed }));
        Assert.Empty(e.Items(c, new DateTime(2025, 1, 31)));
        // the remainder's payment undone owes it again; the split batch undone then owes the period once, without its remainder
        Func<int, int> Undo = b => m_Service.ChargeBatch_UndoCharge(b, new List<int> { Estate.Line(b).intChargeBatchDetailID }, null, "李四", null, "退款");
        // Undoing that payment brings the 40 back.
        Undo(paid);
        Assert.Equal(new[] { 40m }, e.Items(c, new DateTime(2025, 1, 31)).Select(i => i.decMoney));
        // Undoing the original split batch reopens January as a single 100 period. The 40
        // remainder does not remain alongside it.
        Undo(split);
        Assert.Equal(new[] { 100m }, e.Items(c, new DateTime(2025, 1, 31)).Select(i => i.decMoney));
    }

    /// <summary>
    /// Undo refusal, reversal records and double undo.
    /// </summary>
    [Fact]
    public void Undo_is_refused_on_a_short_balance_reopens_the_period_and_never_undoes_a_line_twice()
    {
        Estate e = new Estate();
        int c = e.Client("U1");
        int fee = e.Fee(c, 100);
        ViewChargeClientData v = e.Data(c, e.Items(c, new DateTime(2025, 1, 31)));
        // The 30 prepay has no fee set. The −1 key in the next save draws it straight back out,
        // leaving a zero balance.
        v.listChargePrepayDetail.Add(new ViewChargeClientData.EntityChargePrepayDetailExt { EntityChargePrepayDetail = new EntityChargePrepayDetail { decChargeMoney = 30, intChargeStatus = 1 } });
        int batch = Estate.Save(v);
        ViewChargeClientData spend = e.Data(c, e.Items(c, new DateTime(2025, 2, 28)), 30);
        spend.dicAutoPayDetail[-1] = 30;
        Estate.Save(spend);
        ViewChargeBatchAndDetail d = m_Service.ChargeBatch_GetChargeBatchAndDetail(batch);
        int line = d.listChargeBatchDetailInfo.Single(i => i.enumDetailType == ViewChargeBatchAndDetail.EChargeType.Normal).intDetailID;
        int prepay = d.listChargeBatchDetailInfo.Single(i => i.enumDetailType == ViewChargeBatchAndDetail.EChargeType.PrePayment).intDetailID;
        Func<List<int>, List<int>, int> Undo = (lines, prepays) => m_Service.ChargeBatch_UndoCharge(batch, lines, prepays, "李四", null, "退款");
        // Undoing the prepay is expected to return −1 once its 30 has been spent.
        Assert.Equal(-1, Undo(new List<int>(), new List<int> { prepay }));
        // A successful undo returns the id of a new reversing batch. Undoing the same line again
        // returns 0.
        int back = Undo(new List<int> { line }, null);
        Assert.True(back > 0);
        Assert.Equal(0, Undo(new List<int> { line }, null));
        // The reversing batch's line carries status 冲红 and −100. The original line becomes 被冲红.
        Assert.Equal(new[] { (int)EntityChargeBatch.EnumChargeStatus.冲红, -100 }, new[] { Estate.Line(back).intChargeStatus, (int)Estate.Line(back).decChargeMoney });
        Assert.Equal((int)EntityChargeBatch.EnumChargeStatus.被冲红, m_Service.ChargeBatch_GetChargeBatchAndDetail(batch).listChargeBatchDetailInfo.Single(i => i.intDetailID == line).intChargeStatus);
        // February stays paid and January reopens, so January is the only period owed.
        Assert.Equal(new DateTime(2025, 1, 1), e.Items(c, new DateTime(2025, 2, 28)).Single().dtmStartDate);
    }

    /// <summary>
    /// Bulk charging of two clients' items.
    /// </summary>
    [Fact]
    public void ChargeBatch_pays_one_batch_per_client_and_keeps_the_change()
    {
        Estate e = new Estate();
        int c1 = e.Client("M1"), c2 = e.Client("M2");
        e.Fee(c1, 100.4m);
        e.Fee(c2, 100);
        List<ViewChargeItem> items = e.Items(c1, new DateTime(2025, 1, 31)).Concat(e.Items(c2, new DateTime(2025, 1, 31))).ToList();
        // One batch is expected for each distinct client in the list.
        Assert.Equal(2, m_Service.Client_ChargeBatch(items, e.Apt, 2, 1, "批量", "王五", true).Count);
        // Client c1 is left with 0.6, which equals 101 − 100.4.
        Assert.Equal(0.6m, Estate.Account(c1));
        // Client c2's 100 is fully paid, so no January item remains.
        Assert.Empty(e.Items(c2, new DateTime(2025, 1, 31)));
    }

    /// <summary>
    /// Automatic payment from a 150 balance.
    /// </summary>
    [Fact]
    public void Autopay_pays_what_the_balance_covers_and_returns_the_rest()
    {
        Estate e = new Estate();
        int c = e.Client("Z1");
        int fee = e.Fee(c, 100);
        e.Add(new EntityClientAccount { intClientID = c, decAccount = 150 });
        // Registers pay way 9 for the compound. The saved batch must use it as its pay way.
        e.Add(new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CashWay, intValue = 9, strText = "自动扣款", intApartmentInfoID = e.Apt });
        m_Service.Uncharge_AddBatch(true, "Z1", e.Apt, null, null, fee, null, null, null, 50, null, null, "预存");   // not an autopay item
        // Two items come back for the client, and each reports the full 150 balance.
        List<ViewChargeItem> items = m_Service.GenChargeItem_GetAutopayItem(e.Apt, "Z1", null, 202502, null);
        Assert.Equal(new[] { 150m, 150 }, items.Select(i => i.decClientAccount));
        ViewChargeClientData v = e.Data(c, items);
        // Zeroing the charge and status leaves it to the service to decide what the balance
        // covers.
        v.listChargeBatchDetail.ForEach(d => { d.EntityChargeBatchDetail.decChargeMoney = 0; d.EntityChargeBatchDetail.intChargeStatus = 0; });
        List<ViewAutopayReport> unpaid = m_Service.Client_SaveAutopayData(new List<ViewChargeClientData> { v });
        // One item is paid from the balance, leaving 50. The other 100 is reported back as unpaid.
        Assert.Equal(100, unpaid.Single().decChargeMoney);
        Assert.Equal(50, Estate.Account(c));
        using (SqlDataMapper m = new SqlDataMapper())
        {
            Assert.Equal(9, m.QueryForList<EntityChargeBatch>("SELECT * FROM TblChargeBatch WHERE intClientID = @p0", c).Single().intPayWay);
        }
    }

    /// <summary>
    /// Audit state transitions and edit locking on a saved batch.
    /// </summary>
    [Fact]
    public void A_batch_is_read_edited_and_audited_and_an_audited_batch_cannot_be_edited()
    {
        Estate e = new Estate();
        int c = e.Client("B1");
        e.Fee(c, 100);
        // Gives pay way 1 a display text, so the batch view can show 现金.
        e.Add(new EntityTextValueConfig { intConfigType = (int)EntityTextValueConfig.EnumConfigType.CashWay, intValue = 1, strText = "现金", intApartmentInfoID = e.Apt });
        int batch = Estate.Save(e.Data(c, e.Items(c, new DateTime(2025, 1, 31))));
        List<int> ids = new List<int> { batch };
        Func<ViewChargeBatchAndDetail> Read = () => m_Service.ChargeBatch_GetChargeBatchAndDetail(batch);
        ViewChargeBatchAndDetail d = Read();
        Assert.Equal(new[] { "现金", "未提交" }, new[] { d.objChargeBatchInfo.strPayWay, d.objChargeBatchInfo.strAuditStatus });
        // An edit is allowed while the batch is unsubmitted. It stores print number X9, which must
        // still be there after the batch is returned.
        m_Service.ChargeBatch_EditChargeBatch(batch, new DateTime(2025, 2, 1), 1, 2, "X9", "改", "赵六");
        // Passing a batch that was never submitted is expected to leave its status alone.
        m_Service.ChargeBatch_AuditPass(ids, "ok", "C1");
        Assert.Equal("未提交", Read().objChargeBatchInfo.strAuditStatus);      // not submitted: unchanged
        m_Service.ChargeBatch_SubmitAudit(ids);
        // Cancelling a submission returns the batch to 未提交.
        m_Service.ChargeBatch_CancelSubmit(ids);
        Assert.Equal("未提交", Read().objChargeBatchInfo.strAuditStatus);
        m_Service.ChargeBatch_SubmitAudit(ids);
        m_Service.ChargeBatch_AuditPass(ids, "ok", "C1");
        Assert.Equal("审核通过", Read().objChargeBatchInfo.strAuditStatus);
        // Once a batch has passed audit, editing it must throw.
        Assert.ThrowsAny<Exception>(() => m_Service.ChargeBatch_EditChargeBatch(batch, DateTime.Now, 1, 1, "X10", "", "赵六"));
        m_Service.ChargeBatch_AuditReturned(ids, "重做");
        // Returning the batch changes only its status. The print number set earlier is kept.
        Assert.Equal(new[] { "审核不通过", "X9" }, new[] { Read().objChargeBatchInfo.strAuditStatus, Read().objChargeBatchInfo.strPrintSn });
    }

    /// <summary>
    /// Importing history by row, and idempotent terminal payment.
    /// </summary>
    [Fact]
    public void Charged_history_is_imported_by_row_and_a_terminal_payment_is_taken_once()
    {
        Estate e = new Estate();
        int c = e.Client("H1");
        int fee = e.Fee(c, 100);
        string name = e.Items(c, new DateTime(2025, 1, 31)).Single().strSettingName;
        ViewImportChargedInfo row = new ViewImportChargedInfo { intRowIndex = 3, strHouseCode = "NONE", strChargeName = name, decChargeMoney = 100, dtmStartDate = Jan1, dtmEndDate = new DateTime(2025, 1, 31), dtmOperateDate = Jan1, strOperateMan = "旧", strPrintSn = "h1" };
        // The import returns row index → error message. An empty map means every row was accepted.
        Func<Dictionary<int, string>> Import = () => m_Service.ChargeBatch_ImportChargedInfoFromExcel(e.Apt, new List<ViewImportChargedInfo> { row });
        // An unknown house code fails row 3.
        Assert.Equal(new[] { 3 }, Import().Keys);
        row.strHouseCode = "H1";
        // With the right house code the row imports and marks January as charged.
        Assert.Empty(Import());
        Assert.Equal(new DateTime(2025, 2, 1), e.Items(c, new DateTime(2025, 2, 28)).Single().dtmStartDate);
        // Both calls carry reference T-1. Only the first, up to the end of March, is expected to
        // take effect.
        m_Service.ChargeBatch_DoEllavioCharge(c, new DateTime(2025, 3, 31), "T-1");
        m_Service.ChargeBatch_DoEllavioCharge(c, new DateTime(2025, 4, 30), "T-1");
        // April is the next period owed, so the repeated reference did not pay through April.
        Assert.Equal(new DateTime(2025, 4, 1), e.Items(c, new DateTime(2025, 4, 30)).Single().dtmStartDate);
    }

    /// <summary>
    /// Importing, reassigning and clearing balances.
    /// </summary>
    [Fact]
    public void Accounts_are_imported_listed_reassigned_and_cleared()
    {
        Estate e = new Estate();
        int c = e.Client("C1");
        int fee = e.Fee(c, 100);
        string name = e.Items(c, new DateTime(2025, 1, 31)).Single().strSettingName;
        List<ViewImportClientAccount> rows = new List<ViewImportClientAccount>
        {
            new ViewImportClientAccount { intRowIndex = 1, strHouseCode = "C1", decAccount = 100 },
            new ViewImportClientAccount { intRowIndex = 2, strHouseCode = "C1", strChargeName = "无此项", decAccount = 50 }
        };
        Func<Dictionary<int, string>> Import = () => m_Service.ClientAccount_ImportAccountFromExcel(e.Apt, rows);
        // Row 2 names a fee that does not exist and is reported by its index.
        Assert.Equal(new[] { 2 }, Import().Keys);
        rows[1].strChargeName = name;
        Assert.Empty(Import());
        // After the retry the client holds 100 in an account without a fee and 50 on the named
        // fee.
        List<ViewClientAccount> view = m_Service.ClientAccount_GetViewClientAccount(c);
        Assert.Equal(new[] { 100m, 50 }, view.Select(a => a.decAccount));
        Assert.Null(view[0].intChargeSettingID);
        // A map with only 10 under −1 is expected to throw.
        Assert.ThrowsAny<Exception>(() => m_Service.ClientAccount_Reassign(c, new Dictionary<int, decimal> { { -1, 10 } }));
        // Putting 0 under −1 and 150 on the fee succeeds. 150 is the same total the two imported
        // rows held.
        m_Service.ClientAccount_Reassign(c, new Dictionary<int, decimal> { { -1, 0 }, { fee, 150 } });
        Assert.Equal(150, m_Service.ClientAccount_GetByClientID(c).Single(a => a.intChargeSettingID == fee).decAccount);
        // Clearing the compound's balances brings the client's total to 0.
        m_Service.ClientAccount_ClearAccount("管理员", e.Apt);
        Assert.Equal(0, Estate.Account(c));
    }

    /// <summary>
    /// Manual, bulk and imported arrears, plus clearing arrears and batch data.
    /// </summary>
    [Fact]
    public void Arrears_are_added_listed_edited_imported_deleted_and_cleared()
    {
        Estate e = new Estate();
        int c = e.Client("R1", 90);
        int fee = e.Fee(c, 100);
        string name = e.Items(c, new DateTime(2025, 1, 31)).Single().strSettingName;
        // Filter order is month, house code, fee ids, input day. A null filter is not applied.
        Func<int?, string, List<int>, DateTime?, List<ViewUnCharge>> List = (month, code, fees, input) =>
            m_Service.Uncharge_GetViewUnchargeList(e.Apt, null, fees, month, null, code, null, input);
        m_Service.Uncharge_AddUnCharge(new EntityUnCharge { intClientID = c, intChargeSettingID = fee, intChargeType = 2, intYearMonth = 202501, decShouldMoney = 12, dtmStartDate = Jan1, dtmEndDate = Jan1 });
        // The bulk row is priced from the 90 floor area given to R1, and is expected at 360 below.
        m_Service.Uncharge_AddBatch(false, null, e.Apt, new List<int> { e.Building }, null, fee, 2, EntityUnCharge.EnumCountType.建筑面积, 2, null, Jan1, Jan1, "批量");
        List<ViewUnCharge> list = List(null, "R1", null, null);
        Assert.Equal(new[] { 12m, 360 }, list.Select(u => u.decShouldMoney).OrderBy(m => m));
        EntityUnCharge one = m_Service.Uncharge_GetByUnChargeID(list.First(u => u.decShouldMoney == 12).intUnChargeID);
        one.decShouldMoney = 15;
        // The update returns the stored entity, so the new 15 is checked on what the service kept.
        Assert.Equal(15, m_Service.Uncharge_UpdateUnCharge(one).decShouldMoney);
        // Both arrears rows appear among the client's charge items, tied by intUnChargeID.
        Assert.Equal(2, e.Items(c, new DateTime(2025, 1, 31)).Count(i => i.intUnChargeID != null));
        m_Service.Uncharge_DeleteByUnChargeID(one.intUnChargeID);
        // The month filter combined with today's input day catches the remaining bulk row.
        m_Service.Uncharge_DeleteByIDs(List(202501, null, null, DateTime.Today).Select(u => u.intUnChargeID).ToList());
        Assert.Empty(List(null, null, null, null));
        ViewImportUnChargeByMoney row = new ViewImportUnChargeByMoney { intRowIndex = 7, strHouseCode = "R1", strChargeName = "无此项", decShouldMoney = 8, dtmStartDate = Jan1, dtmEndDate = Jan1, intYearMonth = 202501 };
        Func<Dictionary<int, string>> Import = () => m_Service.Uncharge_ImportUnchargeFromExcel(e.Apt, new List<ViewImportUnChargeByMoney> { row });
        // The unknown fee name fails row 7. Once corrected, the row imports as one arrears row for
        // the fee.
        Assert.Equal(new[] { 7 }, Import().Keys);
        row.strChargeName = name;
        Assert.Empty(Import());
        Assert.Single(List(null, null, new List<int> { fee }, null));
        m_Service.Uncharge_ClearUnCharge("管理员", e.Apt);
        Assert.Empty(List(null, null, null, null));
        // January is charged, then the compound's batch data is cleared, which makes January owed
        // again.
        Estate.Save(e.Data(c, e.Items(c, new DateTime(2025, 1, 31))));
        m_Service.ChargeBatch_ClearChargeBatchData("管理员", e.Apt);
        Assert.Single(e.Items(c, new DateTime(2025, 1, 31)));
    }
}
