/*
 * Records client payments. Each public entry point runs inside one InTransaction call and turns
 * its input into a ViewChargeClientData: a batch, its fee lines, prepayments, account uses and
 * leftover arrears rows. It hands that to SaveCharge and then logs it through LogCharge.
 * SaveChargeClientData passes a prepared charge straight through, and ChargeBatch builds one per
 * client with ChargeDataOf. SaveAutopayData keeps a per-client balance dictionary, read from
 * BClientAccount.GetBalances and spent through Balance and Take, to pick the lines the accounts
 * can cover. SaveCharge inserts the batch before its children, moves money in and out of the
 * client's accounts, and records the account total before and after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 客户收费：charging one client, many clients, and from the clients' prepaid accounts.
    /// </summary>
    public partial class BClient
    {
        /// <summary>
        /// 保存一次收费, in one transaction: the batch (operate date now and the next receipt number when not given),
        /// its details, the prepayments (paid into the client's account), the account use of dicAutoPayDetail (taken out
        /// of it), the arrears entries the lines pay (closed), and the split remainders left unchecked (kept as arrears).
        /// </summary>
        /// <returns>the new batch id</returns>
        public int SaveChargeClientData(ViewChargeClientData objViewChargeClientData)
        {
            // Saving and logging run inside the same InTransaction call. LogCharge runs after
            // SaveCharge so it can print the new batch id and the receipt number SaveCharge filled
            // in.
            return InTransaction(() =>
            {
                int intChargeBatchID = SaveCharge(m_DataMapper, objViewChargeClientData);
                LogCharge("收费", objViewChargeClientData);
                return intChargeBatchID;
            });
        }

        /// <summary>
        /// 自动冲销：for each client the lines its accounts cover (the fee's own account first, then the unassigned one) are
        /// paid from the accounts in one batch of pay way 自动扣款; the others are not paid.
        /// </summary>
        /// <returns>the lines that were not paid</returns>
        public List<ViewAutopayReport> SaveAutopayData(List<ViewChargeClientData> listViewChargeClientData)
        {
            return InTransaction(() =>
            {
                // Lines that no account can cover are collected here across all clients and
                // returned. They are left out of the batches, so they are not charged.
                List<ViewAutopayReport> listUnpaid = new List<ViewAutopayReport>();
                foreach (ViewChargeClientData objData in listViewChargeClientData)
                {
                    int intClientID = objData.objChargeBatch.intClientID.Value;
                    EntityClient objClient = m_DataMapper.QueryByPK<EntityClient>(intClientID);
                    EntityHouse objHouse = m_DataMapper.QueryByPK<EntityHouse>(objClient.intHouseID);
                    // The balances are keyed by charge setting id, with -1 for the unassigned
                    // account. The dictionary is debited as lines are paid, so later lines of the
                    // same client only see what earlier lines left.
                    Dictionary<int, decimal> dicBalance = BClientAccount.GetBalances(m_DataMapper, intClientID);
                    ViewChargeClientData objPaid = new ViewChargeClientData { objChargeBatch = objData.objChargeBatch };
                    foreach (ViewChargeClientData.EntityChargeBatchDetailExt objExt in objData.listChargeBatchDetail)
                    {
                        EntityChargeBatchDetail objDetail = objExt.EntityChargeBatchDetail;
                        // The amount due is the should-pay amount plus the late fee less the
                        // exemption, e.g. 100 + 5 − 10 = 95.
                        decimal decDue = objDetail.decShouldMoney + objDetail.decLateFee - objDetail.decExemptMoney;
                        decimal decOwn = Balance(dicBalance, objDetail.intChargeSettingID);
                        decimal decFree = Balance(dicBalance, -1);
                        // A line is paid only when the fee's own account and the unassigned
                        // account together hold enough. For example, due 95 with own 50 and
                        // unassigned 30 (80 in all) is reported unpaid. The accounts never pay
                        // part of a line.
                        if (decDue > decOwn + decFree)
                        {
                            EntityChargeSetting objSetting = m_DataMapper.QueryByPK<EntityChargeSetting>(objDetail.intChargeSettingID);
                            listUnpaid.Add(new ViewAutopayReport
                            {
                                strHouseCode = objHouse.strHouseCode,
                                strClientName = objClient.strClientName,
                                strChargeName = objSetting == null ? null : objSetting.strChargeName,
                                decChargeMoney = decDue
                            });
                            continue;
                        }
                        // A zero or negative due amount takes nothing from the accounts, but the
                        // line is still put in the batch.
                        if (decDue > 0)
                        {
                            // The own account is drained first and the unassigned one pays the
                            // rest. Due 95 with own 50 and unassigned 60 takes 50 and 45, leaving
                            // 0 and 15 for the client's next line. Max(0, …) keeps a negative own
                            // balance from raising what the unassigned account pays.
                            decimal decFromOwn = Math.Max(0, Math.Min(decDue, decOwn));
                            Take(dicBalance, objPaid.dicAutoPayDetail, objDetail.intChargeSettingID, decFromOwn);
                            Take(dicBalance, objPaid.dicAutoPayDetail, -1, decDue - decFromOwn);
                        }
                        // The whole due amount is booked as account use, so the cash charged is 0.
                        // A negative due amount gets account use 0 and a negative charge instead,
                        // e.g. due −5 gives use 0 and charge −5.
                        objDetail.decUseAccount = Math.Max(0, decDue);
                        objDetail.decChargeMoney = decDue - objDetail.decUseAccount;
                        objDetail.intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.正常;
                        objPaid.listChargeBatchDetail.Add(objExt);
                    }
                    // A client with no coverable line gets no batch, no log line and no receipt
                    // number.
                    if (objPaid.listChargeBatchDetail.Count > 0)
                    {
                        // The pay way is looked up by its text among the cash-way settings.
                        // Without such an entry it is 0.
                        objPaid.objChargeBatch.intPayWay = PayWayByText(m_DataMapper, objPaid.objChargeBatch.intApartmentInfoID, "自动扣款");
                        // SaveCharge subtracts objPaid.dicAutoPayDetail from the client's stored
                        // accounts, so the amounts taken from dicBalance here are the ones
                        // written.
                        SaveCharge(m_DataMapper, objPaid);
                        LogCharge("自动冲销", objPaid);
                    }
                }
                return listUnpaid;
            });
        }

        /// <summary>
        /// 批量收费：one batch per client of the items, each item paid in full (money + late fee − exemption; prepay items
        /// paid into the account), with the pay way, ticket type, memo and operator given; with blnSaveChange the amount
        /// is rounded up to a whole unit and the change kept as unassigned prepayment.
        /// </summary>
        /// <returns>the new batch ids</returns>
        public List<int> ChargeBatch(List<ViewChargeItem> listChargeItem, int intApartmentInfoID, int intPayWay, int intTicketType, string strBatchMemo,
            string strOperateMan, bool blnSaveChange)
        {
            return InTransaction(() =>
            {
                List<int> listBatchID = new List<int>();
                // Items are grouped by client id. Items with a null client id form one group whose
                // batch has no client, so SaveCharge moves no account money for it and records
                // account totals of 0. Batch ids are returned in the order each client first
                // appears in listChargeItem.
                foreach (IGrouping<int?, ViewChargeItem> group in listChargeItem.GroupBy(c => c.intClientID))
                {
                    ViewChargeClientData objData = ChargeDataOf(group.ToList(), intApartmentInfoID, intPayWay, intTicketType, strBatchMemo, strOperateMan, blnSaveChange);
                    // ChargeDataOf leaves the client unset, so the group key is filled in before
                    // saving.
                    objData.objChargeBatch.intClientID = group.Key;
                    listBatchID.Add(SaveCharge(m_DataMapper, objData));
                    LogCharge("批量收费", objData);
                }
                return listBatchID;
            });
        }

        /// <summary>
        /// The charge of a client's items paid in full (see ChargeBatch)
        /// </summary>
        internal static ViewChargeClientData ChargeDataOf(List<ViewChargeItem> listItem, int intApartmentInfoID, int intPayWay, int intTicketType,
            string strBatchMemo, string strOperateMan, bool blnSaveChange)
        {
            ViewChargeClientData objData = new ViewChargeClientData();
            objData.objChargeBatch.intApartmentInfoID = intApartmentInfoID;
            objData.objChargeBatch.intPayWay = intPayWay;
            objData.objChargeBatch.intTicketType = intTicketType;
            objData.objChargeBatch.strBatchMemo = strBatchMemo;
            objData.objChargeBatch.strOperateMan = strOperateMan;
            decimal decTotal = 0;
            foreach (ViewChargeItem objItem in listItem)
            {
                // A prepay item goes into an account instead of paying a fee line. The amount kept
                // is the money less the exemption, with no late fee, and setting id -1 becomes
                // null, which is the unassigned account.
                if (objItem.intChargeType == (int)ViewChargeItem.EnumChargetype.预存)
                {
                    ViewChargeClientData.EntityChargePrepayDetailExt objPrepay = new ViewChargeClientData.EntityChargePrepayDetailExt();
                    objPrepay.EntityChargePrepayDetail = new EntityChargePrepayDetail
                    {
                        intChargeSettingID = objItem.intChargeSettingID == -1 ? (int?)null : objItem.intChargeSettingID,
                        decChargeMoney = objItem.decMoney - objItem.decExemptMoney,
                        decExemptMoney = objItem.decExemptMoney,
                        intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.正常
                    };
                    objPrepay.intUnChargeID = objItem.intUnChargeID;
                    objData.listChargePrepayDetail.Add(objPrepay);
                    // decTotal sums everything the client hands over, prepayments included, for
                    // the change step below.
                    decTotal += objPrepay.EntityChargePrepayDetail.decChargeMoney;
                    continue;
                }
                // A fee line is charged in full at once: money 100, late fee 5 and exemption 10
                // give decChargeMoney 95. A missing end date falls back to the start date and then
                // to today, so neither date is ever null.
                ViewChargeClientData.EntityChargeBatchDetailExt objExt = new ViewChargeClientData.EntityChargeBatchDetailExt();
                objExt.EntityChargeBatchDetail = new EntityChargeBatchDetail
                {
                    intChargeSettingID = objItem.intChargeSettingID,
                    intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.正常,
                    dtmStartDate = objItem.dtmStartDate ?? DateTime.Today,
                    dtmEndDate = objItem.dtmEndDate ?? objItem.dtmStartDate ?? DateTime.Today,
                    decUnitPrice = objItem.decUnitPrice,
                    decCount = objItem.decCount,
                    intMeterID = objItem.intMeterID,
                    decStartData = objItem.decStartData,
                    decEndData = objItem.decEndData,
                    decTimes = objItem.decTimes,
                    decWaste = objItem.decWaste,
                    decShouldMoney = objItem.decMoney,
                    decLateFee = objItem.decLateFee,
                    decExemptMoney = objItem.decExemptMoney,
                    decChargeMoney = objItem.decMoney + objItem.decLateFee - objItem.decExemptMoney,
                    strMemo = objItem.strMemo
                };
                objExt.intUnChargeID = objItem.intUnChargeID;
                objExt.intClientChargeSettingRelationID = objItem.intClientChargeSettingRelationID;
                objData.listChargeBatchDetail.Add(objExt);
                decTotal += objExt.EntityChargeBatchDetail.decChargeMoney;
            }
            // With blnSaveChange, a fractional total is rounded up and the difference is kept as a
            // prepayment with no setting, i.e. in the unassigned account. A total of 95.30 becomes
            // 96 and saves 0.70; a whole total such as 95 adds nothing.
            if (blnSaveChange && Math.Ceiling(decTotal) > decTotal)
            {
                ViewChargeClientData.EntityChargePrepayDetailExt objChange = new ViewChargeClientData.EntityChargePrepayDetailExt();
                objChange.EntityChargePrepayDetail = new EntityChargePrepayDetail
                {
                    decChargeMoney = Math.Ceiling(decTotal) - decTotal,
                    intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.正常
                };
                objData.listChargePrepayDetail.Add(objChange);
            }
            return objData;
        }

        /// <summary>
        /// Writes one charge on a mapper inside the caller's transaction (see SaveChargeClientData).
        /// </summary>
        internal static int SaveCharge(IDataMapper objDataMapper, ViewChargeClientData objData)
        {
            EntityChargeBatch objBatch = objData.objChargeBatch;
            int? intClientID = objBatch.intClientID;
            // Values the caller left at their defaults are filled in here. The operate time
            // becomes now, the receipt number becomes the estate's next one, and an audit status
            // of 0 becomes 未提交.
            if (objBatch.dtmOperateDate == default(DateTime))
            {
                objBatch.dtmOperateDate = DateTime.Now;
            }
            if (string.IsNullOrEmpty(objBatch.strPrintSn))
            {
                objBatch.strPrintSn = BTextValueConfig.GetNextPrintSn(objDataMapper, objBatch.intApartmentInfoID, true);
            }
            if (objBatch.intAuditStatus == 0)
            {
                objBatch.intAuditStatus = (int)EntityChargeBatch.EnumAuditStatus.未提交;
            }
            // decLastAccount is the client's account total before any change below. A batch
            // without a client records 0 here and in decThisAccount.
            objBatch.decLastAccount = intClientID == null ? 0 : BClientAccount.GetTotal(objDataMapper, intClientID.Value);
            // The batch is inserted first because the fee lines, prepayments and new arrears rows
            // all take its intChargeBatchID.
            objDataMapper.Insert(objBatch);

            foreach (ViewChargeClientData.EntityChargeBatchDetailExt objExt in objData.listChargeBatchDetail)
            {
                EntityChargeBatchDetail objDetail = objExt.EntityChargeBatchDetail;
                objDetail.intChargeBatchID = objBatch.intChargeBatchID;
                // The links to the charge relation and to the arrears entry are copied from the
                // wrapper onto the entity before insertion. A status of 0 counts as unset and
                // becomes 正常.
                objDetail.intClientChargeSettingRelationID = objExt.intClientChargeSettingRelationID;
                objDetail.intUnChargeID = objExt.intUnChargeID;
                if (objDetail.intChargeStatus == 0)
                {
                    objDetail.intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.正常;
                }
                objDataMapper.Insert(objDetail);
            }
            foreach (ViewChargeClientData.EntityChargePrepayDetailExt objExt in objData.listChargePrepayDetail)
            {
                EntityChargePrepayDetail objPrepay = objExt.EntityChargePrepayDetail;
                objPrepay.intChargeBatchID = objBatch.intChargeBatchID;
                objPrepay.intUnChargeID = objExt.intUnChargeID;
                if (objPrepay.intChargeStatus == 0)
                {
                    objPrepay.intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.正常;
                }
                objDataMapper.Insert(objPrepay);
                // Each prepayment is credited to the client's account for its setting, or to the
                // unassigned account when the setting is null. Without a client the row is stored
                // but credited nowhere.
                if (intClientID != null)
                {
                    BClientAccount.AddToAccount(objDataMapper, intClientID.Value, objPrepay.intChargeSettingID, objPrepay.decChargeMoney);
                }
            }
            if (intClientID != null && objData.dicAutoPayDetail != null)
            {
                // Account use is booked as a negative amount, with key -1 meaning the unassigned
                // account. Zero entries are skipped.
                foreach (KeyValuePair<int, decimal> kv in objData.dicAutoPayDetail.Where(c => c.Value != 0))
                {
                    BClientAccount.AddToAccount(objDataMapper, intClientID.Value, kv.Key == -1 ? (int?)null : kv.Key, -kv.Value);
                }
            }
            if (objData.listUnChargeItem != null)
            {
                // a row still owed by what it came from (an open arrears entry, meter reading or period this charge does not
                // pay, e.g. a 缓交 entry left unchecked) stays owed by it and is not added again
                foreach (ViewChargeItem objItem in objData.listUnChargeItem.Where(c => c.intUnChargeID != null
                    ? objData.listChargeBatchDetail.Any(d => d.intUnChargeID == c.intUnChargeID) || objData.listChargePrepayDetail.Any(d => d.intUnChargeID == c.intUnChargeID)
                    : c.intMeterID != null ? objData.listChargeBatchDetail.Any(d => d.EntityChargeBatchDetail.intMeterID == c.intMeterID)
                    : c.intClientChargeSettingRelationID == null || objData.listChargeBatchDetail.Any(d => d.intClientChargeSettingRelationID == c.intClientChargeSettingRelationID
                        && d.EntityChargeBatchDetail.dtmStartDate == c.dtmStartDate)))
                {
                    // The Where keeps a row only when this charge touches its source. It matches
                    // by arrears id when the row has one, else by meter, else by relation and
                    // start date; a row with none of the three is always kept. Each kept row
                    // becomes a new 缓交 arrears entry tied to this batch, with its month taken from
                    // its start date or else the operate date. A row without a client takes the
                    // batch's client, which then has to be set.
                    objDataMapper.Insert(new EntityUnCharge
                    {
                        intClientID = objItem.intClientID ?? intClientID.Value,
                        intChargeSettingID = objItem.intChargeSettingID,
                        intChargeType = (int)EntityUnCharge.EnumChargetype.缓交,
                        intYearMonth = EnumHelper.intYearMonth(objItem.dtmStartDate ?? objBatch.dtmOperateDate),
                        dtmStartDate = objItem.dtmStartDate,
                        dtmEndDate = objItem.dtmEndDate,
                        decUnitPrice = objItem.decUnitPrice,
                        decStartData = objItem.decStartData,
                        decEndData = objItem.decEndData,
                        decTimes = objItem.decTimes,
                        decWaste = objItem.decWaste,
                        decCount = objItem.decCount,
                        decShouldMoney = objItem.decMoney,
                        strMemo = objItem.strMemo,
                        dtmInputDate = DateTime.Now,
                        intChargeBatchID = objBatch.intChargeBatchID
                    });
                }
            }
            // decThisAccount is read after all account moves. The update then writes it together
            // with decLastAccount and the defaults filled in above.
            objBatch.decThisAccount = intClientID == null ? 0 : BClientAccount.GetTotal(objDataMapper, intClientID.Value);
            objDataMapper.Update(objBatch);
            return objBatch.intChargeBatchID;
        }

        /// <summary>
        /// The pay way (intValue) of the compound's, or the shared, entry with this text; 0 without one.
        /// </summary>
        internal static int PayWayByText(IDataMapper objDataMapper, int intApartmentInfoID, string strText)
        {
            // Rows of this estate sort before shared rows, whose estate is null. OrderBy is
            // stable, so within each group the SQL order by intTextValueID decides, and the first
            // row wins.
            EntityTextValueConfig objPayWay = objDataMapper.QueryForList<EntityTextValueConfig>(
                "SELECT * FROM TblTextValueConfig WHERE intConfigType = @p0 AND strText = @p1 AND (intApartmentInfoID = @p2 OR intApartmentInfoID IS NULL)"
                + " ORDER BY intTextValueID", (int)EntityTextValueConfig.EnumConfigType.CashWay, strText, intApartmentInfoID)
                .OrderBy(c => c.intApartmentInfoID == null ? 1 : 0).FirstOrDefault();
            return objPayWay == null ? 0 : objPayWay.intValue;
        }

        /// <summary>
        /// A missing key counts as a balance of 0, so a client without that account has nothing to
        /// spend from it.
        /// </summary>
        private static decimal Balance(Dictionary<int, decimal> dicBalance, int intKey)
        {
            decimal decBalance;
            return dicBalance.TryGetValue(intKey, out decBalance) ? decBalance : 0;
        }

        /// <summary>
        /// Moves money from a balance into the usage record under the same key, creating either
        /// entry when it is absent. A zero amount adds nothing, so dicAutoPayDetail lists only
        /// accounts actually used.
        /// </summary>
        private static void Take(Dictionary<int, decimal> dicBalance, Dictionary<int, decimal> dicUse, int intKey, decimal decMoney)
        {
            if (decMoney == 0)
            {
                return;
            }
            dicBalance[intKey] = Balance(dicBalance, intKey) - decMoney;
            dicUse[intKey] = Balance(dicUse, intKey) + decMoney;
        }

        private void LogCharge(string strOperateType, ViewChargeClientData objData)
        {
            EntityChargeBatch objBatch = objData.objChargeBatch;
            // The logged amount is the cash charged plus prepayments. A line paid by
            // SaveAutopayData has decChargeMoney 0, so a batch paying 95 wholly from the accounts
            // logs 0.
            decimal decMoney = objData.listChargeBatchDetail.Sum(c => c.EntityChargeBatchDetail.decChargeMoney)
                + objData.listChargePrepayDetail.Sum(c => c.EntityChargePrepayDetail.decChargeMoney);
            // A batch without a client is logged under strOuterClientName instead of a client id.
            WriteOperateLog(strOperateType, objBatch.strOperateMan, string.Format("收费批次{0} 流水号:{1} 客户:{2} 实收金额:{3}",
                objBatch.intChargeBatchID, objBatch.strPrintSn,
                objBatch.intClientID == null ? objBatch.strOuterClientName : objBatch.intClientID.ToString(), decMoney), objBatch.intApartmentInfoID);
        }
    }
}
