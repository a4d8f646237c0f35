using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 抄表 (TblMeter): one reading a month per client and meter-read standard (a standard of a periodic setting counted
    /// by water, electricity or gas use). A reading is charged while a charged line (status 1) names it (intMeterID).
    /// </summary>
    public class BMeter : BBase
    {
        /// <summary>
        /// 抄表的计量方式：用水量、用电量、用气量
        /// </summary>
        internal static readonly int[] s_arrMeterCountType = { (int)EntityUnCharge.EnumCountType.用水量, (int)EntityUnCharge.EnumCountType.用电量, (int)EntityUnCharge.EnumCountType.用气量 };

        /// <summary>
        /// ViewMeterInput.intChargeStatus: 1 未收费, 2 已收费
        /// </summary>
        private const int ChargeStatusUncharged = 1;
        private const int ChargeStatusCharged = 2;

        /// <summary>
        /// 某月的抄表列表：a row for every client whose meter-read standard is in force in the month (the rows missing are
        /// added, with the start reading = the previous reading's end and its multiplier), filtered by settings,
        /// buildings (empty = all) and a part of the house code.
        /// </summary>
        public List<ViewMeterInput> GetMeterInputList(int intApartmentInfoID, int intYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode)
        {
            DateTime dtmFirst = new DateTime(intYearMonth / 100, intYearMonth % 100, 1);
            List<object> listValue = new List<object>();
            string strFilter = Filters(intApartmentInfoID, listChargeSettingID, listBuildingID, strHouseCode, listValue);
            listValue.Add(EnumHelper.LastDayOfMonth(dtmFirst));
            listValue.Add(dtmFirst);
            DataTable dtPair = m_DataMapper.QueryForDataTable("SELECT DISTINCT r.intClientID, r.intChargeSettingDetailID FROM TblClientChargeSettingRelation r "
                + "JOIN TblChargeSettingDetail d ON r.intChargeSettingDetailID = d.intChargeSettingDetailID JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID "
                + "JOIN TblClient c ON r.intClientID = c.intClientID JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID "
                + "WHERE " + strFilter + " AND r.dtmChargeStartDay <= @p" + (listValue.Count - 2)
                + " AND (r.dtmChargeEndDay IS NULL OR r.dtmChargeEndDay >= @p" + (listValue.Count - 1) + ")", listValue.ToArray());

            InTransaction(() =>
            {
                List<EntityMeter> listMeter = MetersUpTo(intApartmentInfoID, intYearMonth);
                foreach (DataRow row in dtPair.Rows)
                {
                    int intClientID = Convert.ToInt32(row["intClientID"]);
                    int intDetailID = Convert.ToInt32(row["intChargeSettingDetailID"]);
                    List<EntityMeter> listOwn = listMeter.Where(c => c.intClientID == intClientID && c.intChargeSettingDetailID == intDetailID).ToList();
                    EntityMeter objMeter = listOwn.FirstOrDefault(c => c.intYearMonth == intYearMonth);
                    EntityMeter objPrevious = Previous(listOwn, intYearMonth);
                    if (objMeter == null)
                    {
                        m_DataMapper.Insert(new EntityMeter
                        {
                            intClientID = intClientID,
                            intChargeSettingDetailID = intDetailID,
                            intYearMonth = intYearMonth,
                            decStartData = objPrevious == null ? null : objPrevious.decEndData,
                            decTimes = objPrevious == null ? 1 : objPrevious.decTimes ?? 1
                        });
                    }
                    else if (objMeter.decStartData == null && objMeter.decEndData == null && objPrevious != null)
                    {
                        // emptied, or added before the previous month was read
                        objMeter.decStartData = objPrevious.decEndData;
                        m_DataMapper.Update(objMeter);
                    }
                }
            });

            listValue.Clear();
            strFilter = Filters(intApartmentInfoID, listChargeSettingID, listBuildingID, strHouseCode, listValue);
            listValue.Add(intYearMonth);
            return QueryViews(strFilter + " AND m.intYearMonth = @p" + (listValue.Count - 1), listValue);
        }

        /// <summary>
        /// 保存抄表数据 of the row intID (or, without one, of the client's standard in the month). The waste follows the
        /// setting's way (1 fixed, 2 a share of (end − start) × times, otherwise as typed), so that usage = (end − start)
        /// × times + waste is what is charged.
        /// </summary>
        /// <returns>the reading's id; -1 when it is already charged</returns>
        public int SaveMeterData(ViewMeterInput objViewMeterInput, int intYearMonth)
        {
            EntityMeter objMeter = m_DataMapper.QueryByPK<EntityMeter>(objViewMeterInput.intID)
                ?? m_DataMapper.QueryForObject<EntityMeter>("SELECT * FROM TblMeter WHERE intClientID = @p0 AND intChargeSettingDetailID = @p1 AND intYearMonth = @p2",
                    objViewMeterInput.intClientID, objViewMeterInput.intChargeSettingDetailID, intYearMonth)
                ?? new EntityMeter { intClientID = objViewMeterInput.intClientID, intChargeSettingDetailID = objViewMeterInput.intChargeSettingDetailID };
            if (objMeter.intMeterID != 0 && IsCharged(objMeter.intMeterID))
            {
                return -1;
            }
            objMeter.intYearMonth = intYearMonth;
            SetReading(objMeter, objViewMeterInput.decStartData, objViewMeterInput.decEndData, objViewMeterInput.decTimes, objViewMeterInput.decWaste);
            if (objMeter.intMeterID == 0)
            {
                m_DataMapper.Insert(objMeter);
            }
            else
            {
                m_DataMapper.Update(objMeter);
            }
            return objMeter.intMeterID;
        }

        /// <summary>
        /// 把抄表数据移到另一个月份. A reading whose client already has a reading of that standard in the target month is
        /// not moved (an empty row there is replaced).
        /// </summary>
        /// <returns>the house codes whose reading was not moved</returns>
        public List<string> MoveDataToMonth(List<int> listMeterID, int intNewYearMonth)
        {
            List<string> listRefused = new List<string>();
            List<EntityMeter> listMeter = listMeterID.Count == 0 ? new List<EntityMeter>() : m_DataMapper.QueryByPKs<EntityMeter>(listMeterID);
            InTransaction(() =>
            {
                foreach (EntityMeter objMeter in listMeter.Where(c => c.intYearMonth != intNewYearMonth))
                {
                    EntityMeter objTarget = m_DataMapper.QueryForObject<EntityMeter>(
                        "SELECT * FROM TblMeter WHERE intClientID = @p0 AND intChargeSettingDetailID = @p1 AND intYearMonth = @p2",
                        objMeter.intClientID, objMeter.intChargeSettingDetailID, intNewYearMonth);
                    if (objTarget != null)
                    {
                        if (objTarget.decEndData != null || IsCharged(objTarget.intMeterID))
                        {
                            listRefused.Add(Convert.ToString(m_DataMapper.ExecuteScalar(
                                "SELECT h.strHouseCode FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID WHERE c.intClientID = @p0", objMeter.intClientID)));
                            continue;
                        }
                        m_DataMapper.Delete<EntityMeter>(objTarget.intMeterID);
                    }
                    objMeter.intYearMonth = intNewYearMonth;
                    m_DataMapper.Update(objMeter);
                }
            });
            return listRefused;
        }

        /// <summary>
        /// 清空抄表数据 not yet charged: start, end and waste (the month's list fills the start again from the previous
        /// reading)
        /// </summary>
        public void EmptyData(List<int> listMeterID)
        {
            foreach (List<int> listPart in BHouse.Chunks(listMeterID))
            {
                m_DataMapper.ExeNoQuery("UPDATE TblMeter SET decStartData = NULL, decEndData = NULL, decWaste = NULL WHERE intMeterID IN (" + BHouse.Params(1, listPart.Count) + ") "
                    + "AND NOT EXISTS (SELECT d.intChargeBatchDetailID FROM TblChargeBatchDetail d WHERE d.intMeterID = TblMeter.intMeterID AND d.intChargeStatus = @p0)",
                    new object[] { (int)EntityChargeBatch.EnumChargeStatus.正常 }.Concat(listPart.Cast<object>()).ToArray());
            }
        }

        public EntityMeter GetByMeterID(int intMeterID)
        {
            return m_DataMapper.QueryByPK<EntityMeter>(intMeterID);
        }

        /// <summary>
        /// 导入某月的抄表数据: per row the living client of the house code and its standard of the named meter-read
        /// setting; a missing start is the previous reading's end. A month's reading already there is overwritten only
        /// with blnReplaceData, and never once charged.
        /// </summary>
        /// <returns>{row → reason} of the rows not taken; empty = all taken</returns>
        public Dictionary<int, string> ImportMeterDataFromExcel(int intApartmentInfoID, int intMeterYearMonth, bool blnReplaceData, List<ViewImportMeter> listViewImportMeterInfo)
        {
            Dictionary<int, string> dicError = new Dictionary<int, string>();
            DataTable dtStandard = m_DataMapper.QueryForDataTable("SELECT r.intClientID, r.intChargeSettingDetailID, s.strChargeName FROM TblClientChargeSettingRelation r "
                + "JOIN TblChargeSettingDetail d ON r.intChargeSettingDetailID = d.intChargeSettingDetailID JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID "
                + "WHERE s.intApartmentInfoID = @p0 AND s.intChargeType = @p1 AND d.intCountType IN (@p2, @p3, @p4) ORDER BY r.dtmChargeStartDay DESC",
                intApartmentInfoID, (int)EntityChargeSetting.EnumChargetype.周期性费用, s_arrMeterCountType[0], s_arrMeterCountType[1], s_arrMeterCountType[2]);
            InTransaction(() =>
            {
                List<EntityMeter> listMeter = MetersUpTo(intApartmentInfoID, intMeterYearMonth);
                foreach (ViewImportMeter objRow in listViewImportMeterInfo)
                {
                    int? intClientID = BParkInfo.GetLivingClientID(m_DataMapper, objRow.strHouseCode, intApartmentInfoID);
                    DataRow rowStandard = intClientID == null ? null : dtStandard.AsEnumerable()
                        .FirstOrDefault(r => Convert.ToInt32(r["intClientID"]) == intClientID.Value && r["strChargeName"] as string == objRow.strChargeName);
                    if (intClientID == null)
                    {
                        dicError.Add(objRow.intRowIndex, string.Format("客户编号\"{0}\"不存在或没有在住客户", objRow.strHouseCode));
                        continue;
                    }
                    if (rowStandard == null)
                    {
                        dicError.Add(objRow.intRowIndex, string.Format("客户没有抄表收费项目\"{0}\"", objRow.strChargeName));
                        continue;
                    }
                    int intDetailID = Convert.ToInt32(rowStandard["intChargeSettingDetailID"]);
                    List<EntityMeter> listOwn = listMeter.Where(c => c.intClientID == intClientID.Value && c.intChargeSettingDetailID == intDetailID).ToList();
                    EntityMeter objMeter = listOwn.FirstOrDefault(c => c.intYearMonth == intMeterYearMonth);
                    EntityMeter objPrevious = Previous(listOwn, intMeterYearMonth);
                    decimal? decStart = objRow.decStartData ?? (objPrevious == null ? null : objPrevious.decEndData);
                    string strError = objRow.decEndData == null ? "未填写止数"
                        : decStart == null ? "未填写起数"
                        : objRow.decEndData < decStart ? "止数小于起数"
                        : objMeter != null && IsCharged(objMeter.intMeterID) ? "该月抄表数据已收费"
                        : objMeter != null && objMeter.decEndData != null && !blnReplaceData ? "该月已有抄表数据"
                        : null;
                    if (strError != null)
                    {
                        dicError.Add(objRow.intRowIndex, strError);
                        continue;
                    }
                    if (objMeter == null)
                    {
                        objMeter = new EntityMeter { intClientID = intClientID.Value, intChargeSettingDetailID = intDetailID, intYearMonth = intMeterYearMonth };
                        listMeter.Add(objMeter);
                    }
                    SetReading(objMeter, decStart, objRow.decEndData, objRow.decTimes ?? (objPrevious == null ? null : objPrevious.decTimes) ?? 1, objRow.decWaste);
                    if (objMeter.intMeterID == 0)
                    {
                        m_DataMapper.Insert(objMeter);
                    }
                    else
                    {
                        m_DataMapper.Update(objMeter);
                    }
                }
            });
            return dicError;
        }

        /// <summary>
        /// 抄表明细 over the months intBeginYearMonth..intEndYearMonth: the readings taken (end reading present), one per
        /// client, standard and month, filtered like the input list.
        /// </summary>
        public List<ViewMeterInput> GetMeterQueryList(int intApartmentInfoID, int intBeginYearMonth, int intEndYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode)
        {
            List<object> listValue = new List<object>();
            string strFilter = Filters(intApartmentInfoID, listChargeSettingID, listBuildingID, strHouseCode, listValue);
            listValue.Add(intBeginYearMonth);
            listValue.Add(intEndYearMonth);
            return QueryViews(strFilter + " AND m.decEndData IS NOT NULL AND m.intYearMonth >= @p" + (listValue.Count - 2) + " AND m.intYearMonth <= @p" + (listValue.Count - 1), listValue)
                .GroupBy(c => new { c.intClientID, c.intChargeSettingDetailID, c.intYearMonth }).Select(g => g.First()).ToList();
        }

        #region 帮助方法

        /// <summary>
        /// WHERE conditions on s (setting), d (standard), b (building), h (house): the compound's meter-read standards of
        /// periodic settings, and the caller's filters
        /// </summary>
        private static string Filters(int intApartmentInfoID, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<object> listValue)
        {
            listValue.Add(intApartmentInfoID);
            listValue.Add((int)EntityChargeSetting.EnumChargetype.周期性费用);
            listValue.AddRange(s_arrMeterCountType.Cast<object>());
            string strWhere = "s.intApartmentInfoID = @p0 AND s.intChargeType = @p1 AND d.intCountType IN (@p2, @p3, @p4)";
            strWhere += InFilter("s.intChargeSettingID", listChargeSettingID, listValue);
            strWhere += InFilter("h.intBuildingID", listBuildingID, listValue);
            strWhere += LikeFilter("h.strHouseCode", strHouseCode, listValue);
            return strWhere;
        }

        /// <summary>
        /// 抄表行 with client, house code, setting name, charge status and usage, in house and setting order
        /// </summary>
        private List<ViewMeterInput> QueryViews(string strWhere, List<object> listValue)
        {
            listValue.Add((int)EntityChargeBatch.EnumChargeStatus.正常);
            List<ViewMeterInput> listView = m_DataMapper.QueryForList<ViewMeterInput>("SELECT m.intMeterID AS intID, m.intClientID, m.intChargeSettingDetailID, m.intYearMonth, "
                + "m.decStartData, m.decEndData, m.decTimes, m.decWaste, h.strHouseCode, c.strClientName, s.strChargeName, "
                + "CASE WHEN EXISTS (SELECT x.intChargeBatchDetailID FROM TblChargeBatchDetail x WHERE x.intMeterID = m.intMeterID AND x.intChargeStatus = @p" + (listValue.Count - 1) + ") "
                + "THEN " + ChargeStatusCharged + " ELSE " + ChargeStatusUncharged + " END AS intChargeStatus "
                + "FROM TblMeter m JOIN TblChargeSettingDetail d ON m.intChargeSettingDetailID = d.intChargeSettingDetailID JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID "
                + "JOIN TblClient c ON m.intClientID = c.intClientID JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID "
                + "WHERE " + strWhere + " ORDER BY m.intYearMonth, h.intSortNo, h.strHouseCode, s.intSortNo, m.intMeterID", listValue.ToArray());
            foreach (ViewMeterInput objView in listView.Where(c => c.decStartData != null && c.decEndData != null))
            {
                objView.decCount = (objView.decEndData.Value - objView.decStartData.Value) * (objView.decTimes ?? 1) + (objView.decWaste ?? 0);
            }
            return listView;
        }

        /// <summary>
        /// the compound's readings of meter-read standards up to the month
        /// </summary>
        private List<EntityMeter> MetersUpTo(int intApartmentInfoID, int intYearMonth)
        {
            return m_DataMapper.QueryForList<EntityMeter>("SELECT m.* FROM TblMeter m JOIN TblChargeSettingDetail d ON m.intChargeSettingDetailID = d.intChargeSettingDetailID "
                + "JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID WHERE s.intApartmentInfoID = @p0 AND m.intYearMonth <= @p1", intApartmentInfoID, intYearMonth);
        }

        /// <summary>
        /// the latest reading (end present) before the month
        /// </summary>
        private static EntityMeter Previous(List<EntityMeter> listOwn, int intYearMonth)
        {
            return listOwn.Where(c => c.intYearMonth < intYearMonth && c.decEndData != null).OrderByDescending(c => c.intYearMonth).FirstOrDefault();
        }

        private bool IsCharged(int intMeterID)
        {
            return Convert.ToInt32(m_DataMapper.ExecuteScalar("SELECT COUNT(*) FROM TblChargeBatchDetail WHERE intMeterID = @p0 AND intChargeStatus = @p1",
                intMeterID, (int)EntityChargeBatch.EnumChargeStatus.正常)) > 0;
        }

        /// <summary>
        /// the readings, the waste by the setting's way (1 固定 decWaste, 2 比例 of (end − start) × times, 3 手工 as given)
        /// </summary>
        private void SetReading(EntityMeter objMeter, decimal? decStart, decimal? decEnd, decimal? decTimes, decimal? decWaste)
        {
            objMeter.decStartData = decStart;
            objMeter.decEndData = decEnd;
            objMeter.decTimes = decTimes;
            EntityChargeSetting objSetting = m_DataMapper.QueryForObject<EntityChargeSetting>("SELECT s.* FROM TblChargeSetting s JOIN TblChargeSettingDetail d "
                + "ON d.intChargeSettingID = s.intChargeSettingID WHERE d.intChargeSettingDetailID = @p0", objMeter.intChargeSettingDetailID);
            if (objSetting != null && objSetting.intWasteWay == 1)
            {
                decWaste = objSetting.decWaste;
            }
            else if (objSetting != null && objSetting.intWasteWay == 2 && decStart != null && decEnd != null)
            {
                decWaste = (decEnd.Value - decStart.Value) * (decTimes ?? 1) * objSetting.decWaste;
            }
            objMeter.decWaste = decWaste;
        }

        #endregion
    }
}
