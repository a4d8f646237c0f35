using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Device;
using Model;

namespace BLL
{
    /// <summary>
    /// 小区：add, list, edit, sort and delete compounds, the compounds a user may see, and the licence (加密狗).
    /// </summary>
    public class BApartmentInfo : BBase
    {
        /// <summary>
        /// 新增小区：refused with a message when the name is taken; the new compound goes to the end of the list.
        /// </summary>
        /// <returns>"" when added, otherwise the message shown to the user</returns>
        public string InsertApartmentInfo(EntityApartmentInfo objEntityApartmentInfo)
        {
            int intCount = Convert.ToInt32(m_DataMapper.ExecuteScalar(
                "SELECT COUNT(*) FROM TblApartmentInfo WHERE strApartmentName = @p0", objEntityApartmentInfo.strApartmentName));
            if (intCount > 0)
            {
                return string.Format("小区名称“{0}”已存在", objEntityApartmentInfo.strApartmentName);
            }
            objEntityApartmentInfo.intSortNo = Convert.ToInt32(m_DataMapper.ExecuteScalar(
                "SELECT COALESCE(MAX(intSortNo), -1) + 1 FROM TblApartmentInfo"));
            m_DataMapper.Insert(objEntityApartmentInfo);
            return "";
        }

        /// <summary>
        /// 小区列表，按排序号
        /// </summary>
        public List<EntityApartmentInfo> GetAll()
        {
            return m_DataMapper.QueryForList<EntityApartmentInfo>(
                "SELECT * FROM TblApartmentInfo ORDER BY intSortNo, intApartmentInfoID");
        }

        /// <summary>
        /// 删除小区及其所有数据：every row of every table that belongs to the compound, directly (its
        /// intApartmentInfoID) or through its owner (a house through its building, a client through its house, ...),
        /// in one transaction. Lists shared by all compounds and the users stay.
        /// </summary>
        public void DeleteByApartmentInfoID(int intApartmentInfoID)
        {
            Dictionary<string, List<string>> dicColumns = new Dictionary<string, List<string>>();
            Dictionary<string, string> dicPk = new Dictionary<string, string>();
            Dictionary<string, string> dicTableByPk = new Dictionary<string, string>();
            // the tables: entities that derive from ModelBase directly and name a table (as the schema is made)
            foreach (Type type in typeof(ModelBase).Assembly.GetTypes()
                .Where(c => c.BaseType == typeof(ModelBase) && !c.IsAbstract && c.GetConstructor(Type.EmptyTypes) != null))
            {
                ModelBase objEntity = (ModelBase)Activator.CreateInstance(type);
                if (string.IsNullOrEmpty(objEntity.TableName))
                {
                    continue;
                }
                dicPk[objEntity.TableName] = objEntity.PkName;
                dicTableByPk[objEntity.PkName] = objEntity.TableName;
                // the columns as the DAL writes them: writable properties but the key and the navigation ones
                dicColumns[objEntity.TableName] = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(c => c.CanWrite && c.Name != objEntity.PkName && !c.Name.StartsWith("Entity") && !c.Name.StartsWith("List"))
                    .Select(c => c.Name).ToList();
            }

            // table -> condition naming its rows of the compound ("{id}" stands for the compound id), and its depth
            // below a table that carries intApartmentInfoID itself
            Dictionary<string, string> dicCondition = new Dictionary<string, string>();
            Dictionary<string, int> dicDepth = new Dictionary<string, int>();
            foreach (string strTable in dicColumns.Keys.Where(c => c != "TblApartmentInfo"))
            {
                int intDepth;
                string strCondition = OwnedCondition(strTable, new HashSet<string> { "TblApartmentInfo" }, dicColumns, dicPk, dicTableByPk, out intDepth);
                if (strCondition != null)
                {
                    dicCondition[strTable] = strCondition;
                    dicDepth[strTable] = intDepth;
                }
            }

            InTransaction(() =>
            {
                // the deepest first, so that each table still finds the owners its condition goes through
                foreach (string strTable in dicCondition.Keys.OrderByDescending(c => dicDepth[c]).ThenBy(c => c))
                {
                    ExeForCompound(string.Format("DELETE FROM {0} WHERE {1}", strTable, dicCondition[strTable]), intApartmentInfoID);
                }
                m_DataMapper.Delete<EntityApartmentInfo>(intApartmentInfoID);
            });
        }

        /// <summary>
        /// The condition naming a table's rows of the compound, or null when the table belongs to no compound:
        /// intApartmentInfoID itself, otherwise a key column of an owning table (intBuildingID, intClientID, ...).
        /// </summary>
        private static string OwnedCondition(string strTable, HashSet<string> setVisited, Dictionary<string, List<string>> dicColumns,
            Dictionary<string, string> dicPk, Dictionary<string, string> dicTableByPk, out int intDepth)
        {
            intDepth = 0;
            if (dicColumns[strTable].Contains("intApartmentInfoID"))
            {
                return "intApartmentInfoID = {id}";
            }
            HashSet<string> setPath = new HashSet<string>(setVisited) { strTable };
            List<string> listCondition = new List<string>();
            foreach (string strColumn in dicColumns[strTable].Where(c => dicTableByPk.ContainsKey(c)))
            {
                string strOwner = dicTableByPk[strColumn];
                if (setPath.Contains(strOwner))
                {
                    continue;
                }
                int intOwnerDepth;
                string strOwnerCondition = OwnedCondition(strOwner, setPath, dicColumns, dicPk, dicTableByPk, out intOwnerDepth);
                if (strOwnerCondition != null)
                {
                    listCondition.Add(string.Format("{0} IN (SELECT {1} FROM {2} WHERE {3})", strColumn, dicPk[strOwner], strOwner, strOwnerCondition));
                    intDepth = Math.Max(intDepth, intOwnerDepth + 1);
                }
            }
            return listCondition.Count == 0 ? null : string.Join(" OR ", listCondition);
        }

        /// <summary>
        /// Runs SQL whose "{id}" marks stand for the compound id, as @p0, @p1, ... (OleDb binds by position).
        /// </summary>
        private void ExeForCompound(string strSql, int intApartmentInfoID)
        {
            string[] arrParts = strSql.Split(new[] { "{id}" }, StringSplitOptions.None);
            List<object> listValues = new List<object>();
            string strResult = arrParts[0];
            for (int i = 1; i < arrParts.Length; i++)
            {
                strResult += "@p" + (i - 1) + arrParts[i];
                listValues.Add(intApartmentInfoID);
            }
            m_DataMapper.ExeNoQuery(strResult, listValues.ToArray());
        }

        /// <summary>
        /// 根据小区id取小区
        /// </summary>
        public EntityApartmentInfo GetByApartmentInfoID(int intApartmentInfoID)
        {
            return m_DataMapper.QueryByPK<EntityApartmentInfo>(intApartmentInfoID);
        }

        /// <summary>
        /// 修改小区
        /// </summary>
        public void UpdateApartmentInfo(EntityApartmentInfo objEntityApartmentInfo)
        {
            m_DataMapper.Update(objEntityApartmentInfo);
        }

        /// <summary>
        /// 小区排序：key = compound id, value = its position.
        /// </summary>
        public void SortApartmentInfo(Dictionary<int, int> dicSort)
        {
            SaveSortNo("TblApartmentInfo", "intApartmentInfoID", dicSort);
        }

        /// <summary>
        /// 注册状态：read from the dongle. Without one the copy is unregistered: the user may log in, and at most 50
        /// clients may be kept.
        /// </summary>
        public RegistStatus IsRegisted()
        {
            string strCompanyName, strMemo;
            DateTime dtmBuyDate;
            if (Dongle.TryRead(out strCompanyName, out strMemo, out dtmBuyDate))
            {
                return new RegistStatus { m_EnumRegistStatus = RegistStatus.EnumRegistStatus.HavedPurchase };
            }
            return new RegistStatus
            {
                m_EnumRegistStatus = RegistStatus.EnumRegistStatus.Unregistered,
                strErrorMessage = "未检测到加密狗，软件未注册，只能维护50个客户"
            };
        }

        /// <summary>
        /// 用户可操作的小区，按排序号; user -1 (系统管理员) sees every compound.
        /// </summary>
        public List<EntityApartmentInfo> GetAuthedApartmentInfo(int intUserInfoID)
        {
            if (intUserInfoID == -1)
            {
                return GetAll();
            }
            return m_DataMapper.QueryForList<EntityApartmentInfo>(
                "SELECT a.* FROM TblApartmentInfo a JOIN TblUserApartment u ON u.intApartmentInfoID = a.intApartmentInfoID" +
                " WHERE u.intUserInfoID = @p0 ORDER BY a.intSortNo, a.intApartmentInfoID", intUserInfoID);
        }

        /// <summary>
        /// 加密狗信息; with no dongle an empty one (dtmBuyDate Year 1 = "no dog").
        /// </summary>
        public EntityDogInfo GetDogInfo()
        {
            EntityDogInfo objEntityDogInfo = new EntityDogInfo();
            string strCompanyName, strMemo;
            DateTime dtmBuyDate;
            if (Dongle.TryRead(out strCompanyName, out strMemo, out dtmBuyDate))
            {
                objEntityDogInfo.strComanyName = strCompanyName;
                objEntityDogInfo.strMemo = strMemo;
                objEntityDogInfo.dtmBuyDate = dtmBuyDate;
            }
            return objEntityDogInfo;
        }

        /// <summary>
        /// 写加密狗; refused (an exception with the reason) when no dongle takes the write.
        /// </summary>
        public void SaveDogInfo(EntityDogInfo objEntityDogInfo)
        {
            if (!Dongle.Write(objEntityDogInfo.strComanyName, objEntityDogInfo.strMemo, objEntityDogInfo.dtmBuyDate))
            {
                throw new InvalidOperationException("未检测到加密狗，无法写入");
            }
        }
    }
}
