/*
 * Works on charge batches after they are saved. It clears a compound's charge records, builds a
 * batch's view with its lines, undoes chosen lines through a mirror batch and imports charged
 * history from spreadsheet rows. It also edits batch fields, moves batches through the audit
 * states and pays what a client owes from an external terminal. Every write runs inside
 * InTransaction on the object's own mapper. Helpers from BClientAccount, BClient, BGenChargeItem
 * and BTextValueConfig are handed that mapper, so their reads and writes join the same
 * transaction. Clearing, undoing, editing and terminal payment each write an operation log row in
 * that transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 收费批次：reading and editing charged batches, their audit, undoing lines (冲红), importing charged history and
    /// the payments of the external terminal. A line's intChargeStatus is 1 charged, 2 undone (被冲红), 3 the undoing
    /// line (冲红, with the amounts negated); audit status 1 未提交, 2 已提交, 3 审核通过, 4 审核不通过.
    /// </summary>
    public class BChargeBatch : BBase
    {
        /// <summary>
        /// 清空小区的收费数据 (batches, their details and prepayments)
        /// </summary>
        public void ClearChargeBatchData(string strOperateman, int intApartmentInfoID)
        {
            // Lines and prepayments go first: their subquery finds batch ids in TblChargeBatch, so
            // deleting the batches first would leave the lines behind.
            InTransaction(() =>
            {
                const string strBatches = "SELECT intChargeBatchID FROM TblChargeBatch WHERE intApartmentInfoID = @p0";
                m_DataMapper.ExeNoQuery("DELETE FROM TblChargeBatchDetail WHERE intChargeBatchID IN (" + strBatches + ")", intApartmentInfoID);
                m_DataMapper.ExeNoQuery("DELETE FROM TblChargePrepayDetail WHERE intChargeBatchID IN (" + strBatches + ")", intApartmentInfoID);
                m_DataMapper.ExeNoQuery("DELETE FROM TblChargeBatch WHERE intApartmentInfoID = @p0", intApartmentInfoID);
                WriteOperateLog("清空数据", strOperateman, "清空了小区的全部收费记录", intApartmentInfoID);
            });
        }

        /// <summary>
        /// 批次及明细：the batch with its pay way, ticket type and audit status as text, and its lines (details, then
        /// prepayments).
        /// </summary>
        public ViewChargeBatchAndDetail GetChargeBatchAndDetail(int intChargeBatchID)
        {
            // An unknown batch id gives null, and callers must test for it.
            EntityChargeBatch objBatch = m_DataMapper.QueryByPK<EntityChargeBatch>(intChargeBatchID);
            if (objBatch == null)
            {
                return null;
            }
            // The pay-way text is looked up in the compound's own rows and in shared rows
            // (intApartmentInfoID null). The ordering puts the compound's row first, so when both
            // give a text for the same pay way the compound's wins. No match leaves strPayWay
            // null.
            EntityTextValueConfig objPayWay = m_DataMapper.QueryForList<EntityTextValueConfig>(
                "SELECT * FROM TblTextValueConfig WHERE intConfigType = @p0 AND intValue = @p1 AND (intApartmentInfoID = @p2 OR intApartmentInfoID IS NULL)",
                (int)EntityTextValueConfig.EnumConfigType.CashWay, objBatch.intPayWay, objBatch.intApartmentInfoID)
                .OrderBy(c => c.intApartmentInfoID == null ? 1 : 0).FirstOrDefault();
            ViewChargeBatchAndDetail objView = new ViewChargeBatchAndDetail();
            objView.objChargeBatchInfo = new ViewChargeBatchAndDetail.ChargeBatchInfo
            {
                strOperateMan = objBatch.strOperateMan,
                dtmOperateDate = objBatch.dtmOperateDate,
                strPrintSn = objBatch.strPrintSn,
                strBatchMemo = objBatch.strBatchMemo,
                decLastAccount = objBatch.decLastAccount,
                decThisAccount = objBatch.decThisAccount,
                strPayWay = objPayWay == null ? null : objPayWay.strText,
                strTicketType = EnumHelper.GetEnumDescription<EntityChargeBatch.EnumTicketType>(objBatch.intTicketType),
                strAuditStatus = EnumHelper.GetEnumDescription<EntityChargeBatch.EnumAuditStatus>(objBatch.intAuditStatus)
            };
            // Detail and prepayment ids come from different tables and may collide, so
            // enumDetailType tells the caller which table an intDetailID belongs to.
            objView.listChargeBatchDetailInfo = new List<ViewChargeBatchAndDetail.ChargeBatchDetailInfo>();
            foreach (EntityChargeBatchDetail objDetail in Details(intChargeBatchID))
            {
                objView.listChargeBatchDetailInfo.Add(new ViewChargeBatchAndDetail.ChargeBatchDetailInfo
                {
                    intDetailID = objDetail.intChargeBatchDetailID,
                    enumDetailType = ViewChargeBatchAndDetail.EChargeType.Normal,
                    intChargeStatus = objDetail.intChargeStatus,
                    decChargeMoney = objDetail.decChargeMoney
                });
            }
            foreach (EntityChargePrepayDetail objPrepay in Prepays(intChargeBatchID))
            {
                objView.listChargeBatchDetailInfo.Add(new ViewChargeBatchAndDetail.ChargeBatchDetailInfo
                {
                    intDetailID = objPrepay.intChargePrepayDetailID,
                    enumDetailType = ViewChargeBatchAndDetail.EChargeType.PrePayment,
                    intChargeStatus = objPrepay.intChargeStatus,
                    decChargeMoney = objPrepay.decChargeMoney
                });
            }
            return objView;
        }

        /// <summary>
        /// 撤销收费 (冲红) of the chosen lines of a batch that are still charged (status 1): a new batch with the lines
        /// negated (status 3), the originals marked undone (status 2), so their periods, arrears entries and meter
        /// readings are owed again (the open remainders the batch split from those lines are removed, not owed twice); account
        /// use goes back into the fee's account and prepayments are taken back out.
        /// </summary>
        /// <returns>the new batch id; -1 when an account cannot cover the prepayment taken back (nothing is done);
        /// 0 when no chosen line is still charged</returns>
        public int UndoCharge(int intOldChargeBatchID, List<int> listChargeBatchDetailID, List<int> listChargePrepayDetailID, string strOperateMan,
            DateTime? dtmOperateDate, string strReturnReason)
        {
            return InTransaction(() =>
            {
                EntityChargeBatch objOld = m_DataMapper.QueryByPK<EntityChargeBatch>(intOldChargeBatchID);
                // Only lines that were chosen and are still status 1 are taken. A null id list
                // chooses none, and a line already undone or an undoing line is skipped without
                // notice.
                List<EntityChargeBatchDetail> listDetail = Details(intOldChargeBatchID).Where(c => listChargeBatchDetailID != null
                    && listChargeBatchDetailID.Contains(c.intChargeBatchDetailID) && c.intChargeStatus == (int)EntityChargeBatch.EnumChargeStatus.正常).ToList();
                List<EntityChargePrepayDetail> listPrepay = Prepays(intOldChargeBatchID).Where(c => listChargePrepayDetailID != null
                    && listChargePrepayDetailID.Contains(c.intChargePrepayDetailID) && c.intChargeStatus == (int)EntityChargeBatch.EnumChargeStatus.正常).ToList();
                // Returns before any write, so the committed transaction changes nothing.
                if (objOld == null || listDetail.Count + listPrepay.Count == 0)
                {
                    return 0;
                }
                int? intClientID = objOld.intClientID;
                if (intClientID != null)
                {
                    // Dry run on the balances per fee, before anything is written: undone account
                    // use is added back and taken-back prepayments are subtracted (key -1 for a
                    // prepayment without a fee). Example: fee 5's account holds 30, and the undo
                    // covers a line that used 20 of it and a prepayment of 60. That gives 30 + 20
                    // − 60 = −10, so -1 is returned. Only accounts touched by prepayments are
                    // tested.
                    Dictionary<int, decimal> dicBalance = BClientAccount.GetBalances(m_DataMapper, intClientID.Value);
                    foreach (EntityChargeBatchDetail objDetail in listDetail)
                    {
                        dicBalance[objDetail.intChargeSettingID] = Get(dicBalance, objDetail.intChargeSettingID) + objDetail.decUseAccount;
                    }
                    foreach (EntityChargePrepayDetail objPrepay in listPrepay)
                    {
                        int intKey = objPrepay.intChargeSettingID ?? -1;
                        dicBalance[intKey] = Get(dicBalance, intKey) - objPrepay.decChargeMoney;
                    }
                    // Nothing has been written yet, so returning here leaves the data as it was.
                    if (listPrepay.Any(c => dicBalance[c.intChargeSettingID ?? -1] < 0))
                    {
                        return -1;
                    }
                }

                // Without a client, that is an outside payer named in strOuterClientName, both
                // account figures are 0. decLastAccount is read now, before the account changes
                // below.
                EntityChargeBatch objNew = new EntityChargeBatch
                {
                    intApartmentInfoID = objOld.intApartmentInfoID,
                    intClientID = intClientID,
                    strOuterClientName = objOld.strOuterClientName,
                    strOperateMan = strOperateMan,
                    dtmOperateDate = dtmOperateDate ?? DateTime.Now,
                    intPayWay = objOld.intPayWay,
                    intTicketType = objOld.intTicketType,
                    strPrintSn = BTextValueConfig.GetNextPrintSn(m_DataMapper, objOld.intApartmentInfoID, true),
                    strBatchMemo = strReturnReason,
                    intAuditStatus = (int)EntityChargeBatch.EnumAuditStatus.未提交,
                    decLastAccount = intClientID == null ? 0 : BClientAccount.GetTotal(m_DataMapper, intClientID.Value)
                };
                // Inserted before the lines, which read intChargeBatchID from objNew after this
                // call.
                m_DataMapper.Insert(objNew);
                foreach (EntityChargeBatchDetail objDetail in listDetail)
                {
                    objDetail.intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.被冲红;
                    m_DataMapper.Update(objDetail);
                    // The copy keeps period, readings and fee, and negates every amount. Example:
                    // should 100, late fee 5, exemption 10, account use 20 and charged 75 become
                    // −100, −5, −10, −20 and −75, so the two lines sum to zero.
                    EntityChargeBatchDetail objBack = objDetail.Clone();
                    objBack.intChargeBatchID = objNew.intChargeBatchID;
                    objBack.intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.冲红;
                    objBack.decShouldMoney = -objDetail.decShouldMoney;
                    objBack.decLateFee = -objDetail.decLateFee;
                    objBack.decExemptMoney = -objDetail.decExemptMoney;
                    objBack.decUseAccount = -objDetail.decUseAccount;
                    objBack.decChargeMoney = -objDetail.decChargeMoney;
                    m_DataMapper.Insert(objBack);
                    if (intClientID != null && objDetail.decUseAccount != 0)
                    {
                        // Account use returns to the fee's account; lines that used none skip the
                        // call.
                        BClientAccount.AddToAccount(m_DataMapper, intClientID.Value, objDetail.intChargeSettingID, objDetail.decUseAccount);
                    }
                }
                // A remainder matches an undone line by fee, start date and start and end
                // readings; remainders of the batch for lines not undone stay.
                foreach (EntityUnCharge objRest in m_DataMapper.QueryForList<EntityUnCharge>("SELECT * FROM TblUnCharge u WHERE u.intChargeBatchID = @p0"
                    + BUnCharge.OpenOnly, intOldChargeBatchID).Where(u => listDetail.Any(d => d.intChargeSettingID == u.intChargeSettingID
                    && d.dtmStartDate == u.dtmStartDate && d.decStartData == u.decStartData && d.decEndData == u.decEndData)))
                {
                    m_DataMapper.Delete<EntityUnCharge>(objRest.intUnChargeID);
                }
                foreach (EntityChargePrepayDetail objPrepay in listPrepay)
                {
                    objPrepay.intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.被冲红;
                    m_DataMapper.Update(objPrepay);
                    EntityChargePrepayDetail objBack = objPrepay.Clone();
                    objBack.intChargeBatchID = objNew.intChargeBatchID;
                    objBack.intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.冲红;
                    // A prepayment copy negates only the money and the exemption.
                    objBack.decChargeMoney = -objPrepay.decChargeMoney;
                    objBack.decExemptMoney = -objPrepay.decExemptMoney;
                    m_DataMapper.Insert(objBack);
                    if (intClientID != null)
                    {
                        // Prepaid money is taken back out of the account it went into; the dry run
                        // above checked that this leaves no tested balance below zero.
                        BClientAccount.AddToAccount(m_DataMapper, intClientID.Value, objPrepay.intChargeSettingID, -objPrepay.decChargeMoney);
                    }
                }
                // The new batch is written again so that decThisAccount shows the total after all
                // account changes.
                objNew.decThisAccount = intClientID == null ? 0 : BClientAccount.GetTotal(m_DataMapper, intClientID.Value);
                m_DataMapper.Update(objNew);
                WriteOperateLog("撤销收费", strOperateMan, string.Format("撤销收费批次{0}(流水号{1})的{2}条明细，冲红批次{3} 原因:{4}", intOldChargeBatchID,
                    objOld.strPrintSn, listDetail.Count + listPrepay.Count, objNew.intChargeBatchID, strReturnReason), objOld.intApartmentInfoID);
                // Returns the mirror batch id; the mirror starts 未提交 whatever the audit state of
                // the original.
                return objNew.intChargeBatchID;
            });
        }

        /// <summary>
        /// 导入已收费数据：each row becomes a charged line of the living client of its house code for the fee named (its
        /// relation's period counts as paid); rows of one client with the same receipt number, time and operator make one
        /// batch. The amount is the money received, so should money = amount − late fee + exemption + account use. Nothing
        /// is imported while a row fails.
        /// </summary>
        /// <returns>{row → reason}; empty: all rows taken</returns>
        public Dictionary<int, string> ImportChargedInfoFromExcel(int intApartmentInfoID, List<ViewImportChargedInfo> listViewImportChargedInfo)
        {
            // Checking ends before the transaction opens, so a failing row costs no writes and the
            // caller gets every failing row at once, not just the first.
            Dictionary<int, string> dicError = new Dictionary<int, string>();
            Dictionary<string, int> dicSetting = BClientAccount.SettingIDsByName(m_DataMapper, intApartmentInfoID);
            List<KeyValuePair<ViewImportChargedInfo, int>> listRow = new List<KeyValuePair<ViewImportChargedInfo, int>>();
            foreach (ViewImportChargedInfo objRow in listViewImportChargedInfo)
            {
                int? intClientID = BClientAccount.LivingClientID(m_DataMapper, intApartmentInfoID, objRow.strHouseCode);
                if (intClientID == null)
                {
                    dicError[objRow.intRowIndex] = "客户编号" + objRow.strHouseCode + "没有唯一的入住客户";
                }
                else if (objRow.strChargeName == null || !dicSetting.ContainsKey(objRow.strChargeName))
                {
                    dicError[objRow.intRowIndex] = "收费项目" + objRow.strChargeName + "不存在";
                }
                else
                {
                    // Each kept row is paired with its client id for the grouping below.
                    listRow.Add(new KeyValuePair<ViewImportChargedInfo, int>(objRow, intClientID.Value));
                }
            }
            if (dicError.Count > 0)
            {
                return dicError;
            }
            InTransaction(() =>
            {
                // The anonymous key compares by value. Rows of client 7 with receipt A1, the same
                // time and the same operator make one batch; a row one second later makes a second
                // batch.
                foreach (var group in listRow.GroupBy(c => new { c.Value, c.Key.strPrintSn, c.Key.dtmOperateDate, c.Key.strOperateMan }))
                {
                    int intClientID = group.Key.Value;
                    // Import does not touch account balances, so the batch records the current
                    // total as both the last and this account.
                    decimal decAccount = BClientAccount.GetTotal(m_DataMapper, intClientID);
                    EntityChargeBatch objBatch = new EntityChargeBatch
                    {
                        intApartmentInfoID = intApartmentInfoID,
                        intClientID = intClientID,
                        strOperateMan = group.Key.strOperateMan,
                        dtmOperateDate = group.Key.dtmOperateDate,
                        strPrintSn = group.Key.strPrintSn,
                        strBatchMemo = group.First().Key.strBatchMemo,
                        intPayWay = 1,
                        intTicketType = (int)EntityChargeBatch.EnumTicketType.intTicketType_Print,
                        intAuditStatus = (int)EntityChargeBatch.EnumAuditStatus.未提交,
                        decLastAccount = decAccount,
                        decThisAccount = decAccount
                    };
                    // Pay way 1 and the print ticket type are fixed for imports, and the memo is
                    // the first row's; the other rows' memos in the group are not used.
                    m_DataMapper.Insert(objBatch);
                    foreach (ViewImportChargedInfo objRow in group.Select(c => c.Key))
                    {
                        int intSettingID = dicSetting[objRow.strChargeName];
                        m_DataMapper.Insert(new EntityChargeBatchDetail
                        {
                            intChargeBatchID = objBatch.intChargeBatchID,
                            intChargeSettingID = intSettingID,
                            intChargeStatus = (int)EntityChargeBatch.EnumChargeStatus.正常,
                            intClientChargeSettingRelationID = RelationOf(intClientID, intSettingID),
                            dtmStartDate = objRow.dtmStartDate,
                            dtmEndDate = objRow.dtmEndDate,
                            decUnitPrice = objRow.decUnitPrice,
                            decCount = objRow.decCount,
                            decStartData = objRow.decStartData,
                            decEndData = objRow.decEndData,
                            decTimes = objRow.decTimes,
                            decShouldMoney = objRow.decChargeMoney - objRow.decLateFee + objRow.decExemptMoney + objRow.decUseAccount,
                            decLateFee = objRow.decLateFee,
                            decExemptMoney = objRow.decExemptMoney,
                            decUseAccount = objRow.decUseAccount,
                            decChargeMoney = objRow.decChargeMoney
                        });
                    }
                }
            });
            // Here the dictionary is empty, because all rows were written.
            return dicError;
        }

        /// <summary>
        /// 修改批次信息 (operate date, pay way, ticket type, receipt number, memo, operator); an audited (审核通过) batch
        /// cannot be changed.
        /// </summary>
        public void EditChargeBatch(int intChargeBatchID, DateTime dtmOperateDate, int intPayWay, int intTicketType, string strPrintSn, string strBatchMemo,
            string strOperateMan)
        {
            InTransaction(() =>
            {
                EntityChargeBatch objBatch = m_DataMapper.QueryByPK<EntityChargeBatch>(intChargeBatchID);
                // The exception rolls back and leaves the batch unchanged; batches in other audit
                // states may be edited.
                if (objBatch.intAuditStatus == (int)EntityChargeBatch.EnumAuditStatus.审核通过)
                {
                    throw new Exception("审核通过的收费记录不能修改");
                }
                objBatch.dtmOperateDate = dtmOperateDate;
                objBatch.intPayWay = intPayWay;
                objBatch.intTicketType = intTicketType;
                objBatch.strPrintSn = strPrintSn;
                objBatch.strBatchMemo = strBatchMemo;
                objBatch.strOperateMan = strOperateMan;
                m_DataMapper.Update(objBatch);
                // The log shows the new receipt number and time, not the old ones.
                WriteOperateLog("修改操作时间", strOperateMan, string.Format("修改收费批次{0}：流水号{1} 收费时间{2:yyyy-MM-dd HH:mm:ss}",
                    intChargeBatchID, strPrintSn, dtmOperateDate), objBatch.intApartmentInfoID);
            });
        }

        /// <summary>
        /// 提交审核: 未提交 or 审核不通过 → 已提交 (the other batches are left as they are)
        /// </summary>
        public void SubmitAudit(List<int> listChargeBatchID)
        {
            // Batches in other states, or missing ones, are skipped without notice; the send time
            // marks the submission.
            MoveAudit(listChargeBatchID, new[] { (int)EntityChargeBatch.EnumAuditStatus.未提交, (int)EntityChargeBatch.EnumAuditStatus.审核不通过 }, (int)EntityChargeBatch.EnumAuditStatus.已提交, b => b.dtmAuditSend = DateTime.Now);
        }

        /// <summary>
        /// 撤销提交: 已提交 or 审核不通过 → 未提交
        /// </summary>
        public void CancelSubmit(List<int> listChargeBatchID)
        {
            // Clearing dtmAuditSend removes the submission mark.
            MoveAudit(listChargeBatchID, new[] { (int)EntityChargeBatch.EnumAuditStatus.已提交, (int)EntityChargeBatch.EnumAuditStatus.审核不通过 }, (int)EntityChargeBatch.EnumAuditStatus.未提交, b => b.dtmAuditSend = null);
        }

        /// <summary>
        /// 审核通过: 已提交 or 审核不通过 → 审核通过, with the memo and the audit code
        /// </summary>
        public void AuditPass(List<int> listChargeBatchID, string strAuditMemo, string strAuditCode)
        {
            MoveAudit(listChargeBatchID, new[] { (int)EntityChargeBatch.EnumAuditStatus.已提交, (int)EntityChargeBatch.EnumAuditStatus.审核不通过 }, (int)EntityChargeBatch.EnumAuditStatus.审核通过, b =>
            {
                b.strAuditMemo = strAuditMemo;
                b.strAuditCode = strAuditCode;
                b.dtmAuditPass = DateTime.Now;
            });
        }

        /// <summary>
        /// 审核不通过 (退回修改): 已提交 or 审核通过 → 审核不通过, with the memo
        /// </summary>
        public void AuditReturned(List<int> listChargeBatchID, string strAuditMemo)
        {
            // An approved batch may be returned here, which clears its pass time and lets
            // EditChargeBatch change it again.
            MoveAudit(listChargeBatchID, new[] { (int)EntityChargeBatch.EnumAuditStatus.已提交, (int)EntityChargeBatch.EnumAuditStatus.审核通过 }, (int)EntityChargeBatch.EnumAuditStatus.审核不通过, b =>
            {
                b.strAuditMemo = strAuditMemo;
                b.dtmAuditPass = null;
            });
        }

        /// <summary>
        /// 外部终端缴费: what the client owes up to dtmChargeEndDate, paid as one batch; a transaction id already paid is
        /// not paid again.
        /// </summary>
        public void DoEllavioCharge(int intClientID, DateTime dtmChargeEndDate, string transaction_id)
        {
            InTransaction(() =>
            {
                // A transaction id already on a batch ends the call quietly, so a repeated payment
                // message charges nothing twice.
                if (m_DataMapper.QueryForIntList("SELECT intChargeBatchID FROM TblChargeBatch WHERE strTransactionID = @p0", transaction_id).Count > 0)
                {
                    return;
                }
                // The compound is found through the client's house and its building.
                int intApartmentInfoID = Convert.ToInt32(m_DataMapper.ExecuteScalar("SELECT b.intApartmentInfoID FROM TblClient c"
                    + " JOIN TblHouse h ON h.intHouseID = c.intHouseID JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE c.intClientID = @p0", intClientID));
                // The fixed start 1900-01-01 and dtmChargeEndDate bound the items generated for
                // this one client.
                List<ViewChargeItem> listItem = BGenChargeItem.Generate(m_DataMapper, intApartmentInfoID, new List<int> { intClientID }, new DateTime(1900, 1, 1),
                    dtmChargeEndDate, null, false, false, true, new StringBuilder());
                // Nothing owed means no batch and no log, and the transaction id is not recorded.
                if (listItem.Count == 0)
                {
                    return;
                }
                ViewChargeClientData objData = BClient.ChargeDataOf(listItem, intApartmentInfoID, 1,
                    (int)EntityChargeBatch.EnumTicketType.intTicketType_Print, "终端缴费 " + transaction_id, "终端缴费", false);
                // Storing the transaction id on the batch is what the check above finds on a
                // repeated call.
                objData.objChargeBatch.intClientID = intClientID;
                objData.objChargeBatch.strTransactionID = transaction_id;
                // SaveCharge runs on this mapper, so the batch joins this transaction.
                int intChargeBatchID = BClient.SaveCharge(m_DataMapper, objData);
                WriteOperateLog("终端缴费", "终端缴费", string.Format("交易号{0}：收费批次{1}，{2}项", transaction_id, intChargeBatchID, listItem.Count),
                    intApartmentInfoID);
            });
        }

        /// <summary>
        /// Moves each listed batch whose state is in arrFrom to intTo and lets SetFields fill that
        /// state's own fields. A missing batch, or one in another state, is skipped, and all
        /// updates commit together.
        /// </summary>
        private void MoveAudit(List<int> listChargeBatchID, int[] arrFrom, int intTo, Action<EntityChargeBatch> SetFields)
        {
            InTransaction(() =>
            {
                foreach (int intChargeBatchID in listChargeBatchID)
                {
                    EntityChargeBatch objBatch = m_DataMapper.QueryByPK<EntityChargeBatch>(intChargeBatchID);
                    if (objBatch == null || !arrFrom.Contains(objBatch.intAuditStatus))
                    {
                        continue;
                    }
                    objBatch.intAuditStatus = intTo;
                    // SetFields runs after the new status is set and before the single update, so
                    // both reach the database in one write.
                    SetFields(objBatch);
                    m_DataMapper.Update(objBatch);
                }
            });
        }

        /// <summary>
        /// Returns the lowest relation id linking the client to any detail of the fee. It is null
        /// when there is none, since FirstOrDefault on an empty sequence of int? gives null.
        /// </summary>
        private int? RelationOf(int intClientID, int intChargeSettingID)
        {
            return m_DataMapper.QueryForIntList("SELECT r.intClientChargeSettingRelationID FROM TblClientChargeSettingRelation r"
                + " JOIN TblChargeSettingDetail d ON d.intChargeSettingDetailID = r.intChargeSettingDetailID"
                + " WHERE r.intClientID = @p0 AND d.intChargeSettingID = @p1 ORDER BY r.intClientChargeSettingRelationID", intClientID, intChargeSettingID)
                .Cast<int?>().FirstOrDefault();
        }

        /// <summary>
        /// Lines come in id order, which is the order GetChargeBatchAndDetail lists them.
        /// </summary>
        private List<EntityChargeBatchDetail> Details(int intChargeBatchID)
        {
            return m_DataMapper.QueryForList<EntityChargeBatchDetail>(
                "SELECT * FROM TblChargeBatchDetail WHERE intChargeBatchID = @p0 ORDER BY intChargeBatchDetailID", intChargeBatchID);
        }

        private List<EntityChargePrepayDetail> Prepays(int intChargeBatchID)
        {
            return m_DataMapper.QueryForList<EntityChargePrepayDetail>(
                "SELECT * FROM TblChargePrepayDetail WHERE intChargeBatchID = @p0 ORDER BY intChargePrepayDetailID", intChargeBatchID);
        }

        /// <summary>
        /// Gives 0 for a fee with no balance yet, so the dry run can add to it.
        /// </summary>
        private static decimal Get(Dictionary<int, decimal> dic, int intKey)
        {
            decimal decValue;
            return dic.TryGetValue(intKey, out decValue) ? decValue : 0;
        }
    }
}
