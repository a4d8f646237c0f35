/*
 * Binds a terminal resident, identified by resident id plus address ids, to the living client of a
 * house code in a compound, and answers lookups on those bindings in TblClientEllavioRelated. Bind
 * and unbind return an empty string on success and a message otherwise. Null and empty address ids
 * count as the same, in lookup and in delete alike, through COALESCE on the column and ?? on the
 * argument.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 终端居民绑定业务：a terminal resident (with its address ids) bound to the living client of a house code.
    /// </summary>
    public class BClientEllavioRelated : BBase
    {
        /// <summary>
        /// 居民（及地址）的绑定信息，未绑定为null
        /// </summary>
        public EntityClientEllavioRelated GetByResidentID(string strResidentId, string strAddressIds)
        {
            // A stored null address id matches a null or empty argument.
            return m_DataMapper.QueryForObject<EntityClientEllavioRelated>(
                "SELECT * FROM TblClientEllavioRelated WHERE strResidentId = @p0 AND COALESCE(strAddressIds, '') = @p1", strResidentId, strAddressIds ?? "");
        }

        /// <summary>
        /// 绑定居民到客户编号的在住客户；返回""或错误信息
        /// </summary>
        public string BindResidentToGalderix(int intApartmentInfoID, string strResidentId, string strHouseCode, string strAddressIds)
        {
            // The house code must belong to this compound and have a client with blnIsLiving set.
            EntityClient objClient = m_DataMapper.QueryForObject<EntityClient>(
                "SELECT c.* FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID "
                + "WHERE b.intApartmentInfoID = @p0 AND h.strHouseCode = @p1 AND c.blnIsLiving = @p2", intApartmentInfoID, strHouseCode, true);
            if (objClient == null)
            {
                return "客户编号" + strHouseCode + "不存在或没有在住客户";
            }
            // The client is looked up first, so an unknown house code is reported before an
            // existing binding; a resident with the same address ids can be bound only once,
            // whichever client it is bound to.
            if (GetByResidentID(strResidentId, strAddressIds) != null)
            {
                return "该居民已绑定";
            }
            // Address ids are stored as given, null included; the COALESCE lookups match either
            // form later.
            m_DataMapper.Insert(new EntityClientEllavioRelated { strResidentId = strResidentId, strAddressIds = strAddressIds, intClientID = objClient.intClientID });
            return "";
        }

        /// <summary>
        /// 解除绑定；返回""或错误信息
        /// </summary>
        public string UnbindResidentFromGalderix(string strResidentId, string strAddressIds)
        {
            int intCount = m_DataMapper.ExeNoQuery(
                "DELETE FROM TblClientEllavioRelated WHERE strResidentId = @p0 AND COALESCE(strAddressIds, '') = @p1", strResidentId, strAddressIds ?? "");
            // The affected row count tells whether a binding existed.
            return intCount == 0 ? "该居民没有绑定" : "";
        }

        /// <summary>
        /// 居民们绑定的客户编号
        /// </summary>
        public List<string> GetBindHouseCode(List<string> listResidentId)
        {
            // An empty list returns without a query, which avoids an empty IN list.
            if (listResidentId == null || listResidentId.Count == 0)
            {
                return new List<string>();
            }
            // DISTINCT gives each house code once, even when several of the residents are bound to
            // clients of the same house.
            DataTable dt = m_DataMapper.QueryForDataTable(
                "SELECT DISTINCT h.strHouseCode FROM TblClientEllavioRelated e JOIN TblClient c ON e.intClientID = c.intClientID JOIN TblHouse h ON c.intHouseID = h.intHouseID "
                + "WHERE e.strResidentId IN (" + BHouse.Params(0, listResidentId.Count) + ")", listResidentId.Cast<object>().ToArray());
            return dt.AsEnumerable().Select(c => c.Field<string>("strHouseCode")).ToList();
        }

        /// <summary>
        /// 居民已绑定的客户
        /// </summary>
        public List<EntityClientEllavioRelated> GetClientListByResidentID(string strResidentId)
        {
            return m_DataMapper.QueryForList<EntityClientEllavioRelated>(
                "SELECT * FROM TblClientEllavioRelated WHERE strResidentId = @p0 ORDER BY intClientEllavioRelatedID", strResidentId);
        }
    }
}
