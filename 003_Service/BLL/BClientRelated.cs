using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 相关客户业务：clients grouped together (e.g. one owner's houses), shown with what each owes while one of
    /// them is charged.
    /// </summary>
    public class BClientRelated : BBase
    {
        /// <summary>
        /// 客户的相关客户（不含自己）与各自的欠费；blnUpdateMoney recounts what they owe (and keeps it),
        /// otherwise the amounts last counted are given.
        /// </summary>
        public List<ViewClientRelated> GetByClientID(int intClientID, int intApartmentInfoID, bool blnUpdateMoney)
        {
            return InTransaction(() =>
            {
                List<EntityClientRelated> listGroup = m_DataMapper.QueryForList<EntityClientRelated>(
                    "SELECT * FROM TblClientRelated WHERE intGroupID IN (SELECT intGroupID FROM TblClientRelated WHERE intClientID = @p0) AND intClientID <> @p1", intClientID, intClientID);
                if (listGroup.Count == 0)
                {
                    return new List<ViewClientRelated>();
                }
                if (blnUpdateMoney)
                {
                    UpdateMoney(intApartmentInfoID, listGroup);
                }
                Dictionary<int, string> dicCode = new Dictionary<int, string>();
                foreach (DataRow dr in m_DataMapper.QueryForDataTable(
                    "SELECT c.intClientID, h.strHouseCode FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID WHERE c.intClientID IN (" + BHouse.Params(0, listGroup.Count) + ")",
                    listGroup.Select(c => (object)c.intClientID).ToArray()).Rows)
                {
                    dicCode[Convert.ToInt32(dr["intClientID"])] = Convert.ToString(dr["strHouseCode"]);
                }
                return listGroup.Where(c => dicCode.ContainsKey(c.intClientID)).OrderBy(c => dicCode[c.intClientID])
                    .Select(c => new ViewClientRelated { intClientID = c.intClientID, strHouseCode = dicCode[c.intClientID], decShouldMoney = c.decShouldMoney }).ToList();
            });
        }

        /// <summary>
        /// 设置相关客户：the clients of strClientIDs (ids separated by ',' or wrapped in '@') become one group and
        /// what each owes is counted; former members of their groups that are not listed leave the group. Fewer
        /// than two clients make no group.
        /// </summary>
        public void UpdateClientRelated(string strClientIDs, int intApartmentInfoID)
        {
            List<int> listClientID = (strClientIDs ?? "").Split(new[] { ',', '@' }, StringSplitOptions.RemoveEmptyEntries).Select(c => int.Parse(c.Trim())).Distinct().ToList();
            if (listClientID.Count == 0)
            {
                return;
            }
            InTransaction(() =>
            {
                object[] arrValue = listClientID.Cast<object>().ToArray();
                string strIn = BHouse.Params(0, listClientID.Count);
                List<int> listOldGroupID = m_DataMapper.QueryForIntList("SELECT DISTINCT intGroupID FROM TblClientRelated WHERE intClientID IN (" + strIn + ")", arrValue);
                if (listOldGroupID.Count > 0)
                {
                    m_DataMapper.ExeNoQuery("DELETE FROM TblClientRelated WHERE intGroupID IN (" + BHouse.Params(0, listOldGroupID.Count) + ")", listOldGroupID.Cast<object>().ToArray());
                }
                if (listClientID.Count < 2)
                {
                    return;
                }
                List<EntityClientRelated> listGroup = listClientID.Select(c => new EntityClientRelated { intClientID = c, intGroupID = listClientID.Min() }).ToList();
                foreach (EntityClientRelated objRelated in listGroup)
                {
                    m_DataMapper.Insert(objRelated);
                }
                UpdateMoney(intApartmentInfoID, listGroup);
            });
        }

        /// <summary>
        /// 重新计算并保存欠费
        /// </summary>
        private void UpdateMoney(int intApartmentInfoID, List<EntityClientRelated> listGroup)
        {
            Dictionary<int, decimal> dicOwed = GetOwedMoney(m_DataMapper, intApartmentInfoID, listGroup.Select(c => c.intClientID).ToList(), DateTime.Today);
            foreach (EntityClientRelated objRelated in listGroup)
            {
                decimal decOwed;
                objRelated.decShouldMoney = dicOwed.TryGetValue(objRelated.intClientID, out decOwed) ? decOwed : 0;
                m_DataMapper.Update(objRelated);
            }
        }

        /// <summary>
        /// 客户的欠费（到dtmEndDate为止）：client id → what the charge-item engine says the client owes by then (fee
        /// plus late fee of every item due); clients owing nothing are left out.
        /// </summary>
        internal static Dictionary<int, decimal> GetOwedMoney(IDataMapper objDataMapper, int intApartmentInfoID, List<int> listClientID, DateTime dtmEndDate)
        {
            if (listClientID.Count == 0)
            {
                return new Dictionary<int, decimal>();
            }
            return BGenChargeItem.Generate(objDataMapper, intApartmentInfoID, listClientID, new DateTime(1900, 1, 1), dtmEndDate, null, false, false, false, new StringBuilder())
                .Where(c => c.intClientID != null).GroupBy(c => c.intClientID.Value).ToDictionary(g => g.Key, g => g.Sum(c => c.decMoney + c.decLateFee));
        }
    }
}
