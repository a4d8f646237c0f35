using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 文本-值配置：the pick lists (pay ways, house statuses, companies, phrases, ...) and the per-compound settings
    /// (money decimals, change kept as prepayment, prompt days, receipt and service-ticket serial numbers), which are
    /// rows of TblTextValueConfig as well: one row per compound and setting, of the setting types below.
    /// </summary>
    public class BTextValueConfig : BBase
    {
        /// <summary>
        /// 小区设置的配置类型 (intConfigType of the setting rows; apart from EntityTextValueConfig.EnumConfigType,
        /// the pick lists). Numbers in intValue, serial numbers (the last one used) in strText.
        /// </summary>
        private enum EnumSettingType
        {
            MoneyDecimal = 101,
            SaveChange = 102,
            ContractPromptDays = 103,
            UnchargePromptDays = 104,
            PrintSn = 105,
            ServicePrintSn = 106,
            SnByDate = 107
        }

        private const int DefaultMoneyDecimal = 2;
        private const int DefaultPromptDays = 30;

        /// <summary>
        /// 新增：an entry without a value (0) gets the next value of its list.
        /// </summary>
        public void InsertTextValueConfig(EntityTextValueConfig objEntityTextValueConfig)
        {
            if (objEntityTextValueConfig.intValue == 0)
            {
                objEntityTextValueConfig.intValue = NextValue(objEntityTextValueConfig.intConfigType);
            }
            m_DataMapper.Insert(objEntityTextValueConfig);
        }

        /// <summary>
        /// 某种类型的列表: of one compound, or of all (null) — the lists shared by all compounds have no compound.
        /// </summary>
        public List<EntityTextValueConfig> GetByConfigTypeList(EntityTextValueConfig.EnumConfigType enumConfigType, int? intApartmentInfoID)
        {
            if (intApartmentInfoID == null)
            {
                return m_DataMapper.QueryForList<EntityTextValueConfig>(
                    "SELECT * FROM TblTextValueConfig WHERE intConfigType = @p0 ORDER BY intValue, intTextValueID", (int)enumConfigType);
            }
            return m_DataMapper.QueryForList<EntityTextValueConfig>(
                "SELECT * FROM TblTextValueConfig WHERE intConfigType = @p0 AND intApartmentInfoID = @p1 ORDER BY intValue, intTextValueID",
                (int)enumConfigType, intApartmentInfoID.Value);
        }

        /// <summary>
        /// 删除：refused while records use the entry (a pay way on charges, a house status on houses, a company on
        /// clients, a parking status on spaces, a visit way, service type or review grade on customer services).
        /// </summary>
        /// <returns>"" when deleted, otherwise the number of records that still use it</returns>
        public string DeleteByTextValueConfigID(int intTextValueConfigID)
        {
            EntityTextValueConfig objEntity = m_DataMapper.QueryByPK<EntityTextValueConfig>(intTextValueConfigID);
            if (objEntity == null)
            {
                return "";
            }
            string strSql = null;
            int intKey = objEntity.intValue;
            switch ((EntityTextValueConfig.EnumConfigType)objEntity.intConfigType)
            {
                case EntityTextValueConfig.EnumConfigType.CashWay:
                    strSql = "SELECT COUNT(*) FROM TblChargeBatch WHERE intPayWay = @p0";
                    break;
                case EntityTextValueConfig.EnumConfigType.BuildingStatus:
                    strSql = "SELECT COUNT(*) FROM TblHouse WHERE intBuildingStatus = @p0";
                    break;
                case EntityTextValueConfig.EnumConfigType.CompanyOrgnization:
                    strSql = "SELECT COUNT(*) FROM TblClient WHERE intCompanyID = @p0";
                    intKey = objEntity.intTextValueID;
                    break;
                case EntityTextValueConfig.EnumConfigType.ParkInfoStatus:
                    strSql = "SELECT COUNT(*) FROM TblParkInfo WHERE intParkStatus = @p0";
                    break;
                case EntityTextValueConfig.EnumConfigType.VisitWay:
                    strSql = "SELECT COUNT(*) FROM TblCustomerService WHERE intVisitWay = @p0";
                    break;
                case EntityTextValueConfig.EnumConfigType.ServiceType:
                    strSql = "SELECT COUNT(*) FROM TblCustomerService WHERE intServiceType = @p0";
                    break;
                case EntityTextValueConfig.EnumConfigType.CustomerServiceReviewGrade:
                    strSql = "SELECT COUNT(*) FROM TblReviewCustomerService WHERE intReviewGrade = @p0";
                    break;
            }
            if (strSql != null)
            {
                int intCount = Convert.ToInt32(m_DataMapper.ExecuteScalar(strSql, intKey));
                if (intCount > 0)
                {
                    return intCount.ToString();
                }
            }
            m_DataMapper.Delete<EntityTextValueConfig>(intTextValueConfigID);
            return "";
        }

        /// <summary>
        /// 根据id取配置
        /// </summary>
        public EntityTextValueConfig GetByTextValueConfigID(int intTextValueConfigID)
        {
            return m_DataMapper.QueryByPK<EntityTextValueConfig>(intTextValueConfigID);
        }

        /// <summary>
        /// 根据id取配置 (the entity's key is intTextValueID)
        /// </summary>
        public EntityTextValueConfig GetByTextValueID(int intTextValueID)
        {
            return m_DataMapper.QueryByPK<EntityTextValueConfig>(intTextValueID);
        }

        /// <summary>
        /// 修改配置
        /// </summary>
        public void UpdateTextValueConfig(EntityTextValueConfig objEntityTextValueConfig)
        {
            m_DataMapper.Update(objEntityTextValueConfig);
        }

        /// <summary>
        /// 替换小区的一个列表：the compound's entries of the list's type become the given ones (kept entries are
        /// updated, new ones added, the others deleted). The type is the entries' own, so an empty list changes
        /// nothing.
        /// </summary>
        public void UpdateTextValueConfig(List<EntityTextValueConfig> listEntityTextValueConfig, int intApartmentInfoID)
        {
            if (listEntityTextValueConfig.Count == 0)
            {
                return;
            }
            int intConfigType = listEntityTextValueConfig[0].intConfigType;
            InTransaction(() =>
            {
                List<int> listOldID = m_DataMapper.QueryForIntList(
                    "SELECT intTextValueID FROM TblTextValueConfig WHERE intConfigType = @p0 AND intApartmentInfoID = @p1",
                    intConfigType, intApartmentInfoID);
                foreach (EntityTextValueConfig objEntity in listEntityTextValueConfig)
                {
                    objEntity.intConfigType = intConfigType;
                    objEntity.intApartmentInfoID = intApartmentInfoID;
                    if (listOldID.Contains(objEntity.intTextValueID))
                    {
                        m_DataMapper.Update(objEntity);
                    }
                    else
                    {
                        if (objEntity.intValue == 0)
                        {
                            objEntity.intValue = NextValue(intConfigType);
                        }
                        m_DataMapper.Insert(objEntity);
                    }
                }
                foreach (int intOldID in listOldID.Except(listEntityTextValueConfig.Select(c => c.intTextValueID)))
                {
                    m_DataMapper.Delete<EntityTextValueConfig>(intOldID);
                }
            });
        }

        /// <summary>
        /// 下一个收据流水号，不占用 (see NextSn)
        /// </summary>
        public string GetNextPrintSnWithoutUpdate(int intApartmentInfoID)
        {
            return NextSn(m_DataMapper, intApartmentInfoID, EnumSettingType.PrintSn, false);
        }

        /// <summary>
        /// 记下最后用的收据流水号; the next one follows it.
        /// </summary>
        public void UpdatePrintSn(int intApartmentInfoID, string strPrintSn)
        {
            SetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.PrintSn, 0, strPrintSn);
        }

        /// <summary>
        /// 记下最后用的派工单流水号; the next one follows it.
        /// </summary>
        public void UpdateServicePrintSn(int intApartmentInfoID, string strPrintSn)
        {
            SetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.ServicePrintSn, 0, strPrintSn);
        }

        /// <summary>
        /// 金额保留小数位数 (2 until set)
        /// </summary>
        public int GetMoneyDecimal(int intApartmentInfoID)
        {
            return GetMoneyDecimal(m_DataMapper, intApartmentInfoID);
        }

        public void SetMoneyDecimal(int intApartmentInfoID, int intDecimal)
        {
            SetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.MoneyDecimal, intDecimal, null);
        }

        /// <summary>
        /// 下一个派工单流水号，不占用
        /// </summary>
        public string GetNextSerivceSnWithoutUpdate(int intApartmentInfoID)
        {
            return NextSn(m_DataMapper, intApartmentInfoID, EnumSettingType.ServicePrintSn, false);
        }

        /// <summary>
        /// 占用下一个派工单流水号
        /// </summary>
        public string GetNextServiceSnWithUpdate(int intApartmentInfoID)
        {
            return InTransaction(() => NextSn(m_DataMapper, intApartmentInfoID, EnumSettingType.ServicePrintSn, true));
        }

        /// <summary>
        /// 合同到期提前提示的天数 (30 until set)
        /// </summary>
        public int GetContractPromptDays(int intApartmentInfoID)
        {
            EntityTextValueConfig objSetting = GetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.ContractPromptDays);
            return objSetting == null ? DefaultPromptDays : objSetting.intValue;
        }

        /// <summary>
        /// 欠费提前提示的天数 (30 until set)
        /// </summary>
        public int GetUnchargePromptDays(int intApartmentInfoID)
        {
            EntityTextValueConfig objSetting = GetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.UnchargePromptDays);
            return objSetting == null ? DefaultPromptDays : objSetting.intValue;
        }

        public void SetContractPromptDays(int intApartmentInfoID, int intContractPromptDays)
        {
            SetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.ContractPromptDays, intContractPromptDays, null);
        }

        public void SetUnchargePromptDays(int intApartmentInfoID, int intUnchargePromptDays)
        {
            SetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.UnchargePromptDays, intUnchargePromptDays, null);
        }

        /// <summary>
        /// 找零是否默认存为预交款 (no until set)
        /// </summary>
        public bool GetSaveChange(int intApartmentInfoID)
        {
            EntityTextValueConfig objSetting = GetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.SaveChange);
            return objSetting != null && objSetting.intValue != 0;
        }

        public void SetSaveChange(int intApartmentInfoID, bool blnSaveChange)
        {
            SetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.SaveChange, blnSaveChange ? 1 : 0, null);
        }

        /// <summary>
        /// 流水号是否按日重排 (no until set)
        /// </summary>
        public bool GetSnByDate(int intApartmentInfoID)
        {
            return GetSnByDate(m_DataMapper, intApartmentInfoID);
        }

        public void SetSnByDate(int intApartmentInfoID, bool blnSnByDate)
        {
            SetSetting(m_DataMapper, intApartmentInfoID, EnumSettingType.SnByDate, blnSnByDate ? 1 : 0, null);
        }

        /// <summary>
        /// 下一个收据流水号 on another class's mapper (inside its transaction); blnUpdate takes it.
        /// </summary>
        internal static string GetNextPrintSn(IDataMapper objDataMapper, int intApartmentInfoID, bool blnUpdate)
        {
            return NextSn(objDataMapper, intApartmentInfoID, EnumSettingType.PrintSn, blnUpdate);
        }

        /// <summary>
        /// 下一个派工单流水号 on another class's mapper (inside its transaction); blnUpdate takes it.
        /// </summary>
        internal static string GetNextServiceSn(IDataMapper objDataMapper, int intApartmentInfoID, bool blnUpdate)
        {
            return NextSn(objDataMapper, intApartmentInfoID, EnumSettingType.ServicePrintSn, blnUpdate);
        }

        /// <summary>
        /// 金额保留小数位数 on another class's mapper.
        /// </summary>
        internal static int GetMoneyDecimal(IDataMapper objDataMapper, int intApartmentInfoID)
        {
            EntityTextValueConfig objSetting = GetSetting(objDataMapper, intApartmentInfoID, EnumSettingType.MoneyDecimal);
            return objSetting == null ? DefaultMoneyDecimal : objSetting.intValue;
        }

        /// <summary>
        /// The serial number after the compound's last one (以字母a开始). Numbered by date (SnByDate): "a" + the day
        /// (yyyyMMdd) + a 4-digit count that starts again at 0001 each day. Otherwise the number the last one ends
        /// with plus one, at the same width ("a000041" → "a000042"); "a000001" first.
        /// </summary>
        private static string NextSn(IDataMapper objDataMapper, int intApartmentInfoID, EnumSettingType enumType, bool blnUpdate)
        {
            EntityTextValueConfig objSetting = GetSetting(objDataMapper, intApartmentInfoID, enumType);
            string strLast = objSetting == null ? null : objSetting.strText;
            string strNext;
            if (GetSnByDate(objDataMapper, intApartmentInfoID))
            {
                string strPrefix = "a" + DateTime.Now.ToString("yyyyMMdd");
                int intLast;
                if (strLast == null || !strLast.StartsWith(strPrefix) || !int.TryParse(strLast.Substring(strPrefix.Length), out intLast))
                {
                    intLast = 0;
                }
                strNext = strPrefix + (intLast + 1).ToString("D4");
            }
            else if (string.IsNullOrEmpty(strLast))
            {
                strNext = "a000001";
            }
            else
            {
                Match m = Regex.Match(strLast, @"^(.*?)(\d+)$");
                strNext = m.Success
                    ? m.Groups[1].Value + (decimal.Parse(m.Groups[2].Value) + 1).ToString().PadLeft(m.Groups[2].Value.Length, '0')
                    : strLast + "1";
            }
            if (blnUpdate)
            {
                SetSetting(objDataMapper, intApartmentInfoID, enumType, 0, strNext);
            }
            return strNext;
        }

        private static bool GetSnByDate(IDataMapper objDataMapper, int intApartmentInfoID)
        {
            EntityTextValueConfig objSetting = GetSetting(objDataMapper, intApartmentInfoID, EnumSettingType.SnByDate);
            return objSetting != null && objSetting.intValue != 0;
        }

        private static EntityTextValueConfig GetSetting(IDataMapper objDataMapper, int intApartmentInfoID, EnumSettingType enumType)
        {
            return objDataMapper.QueryForList<EntityTextValueConfig>(
                "SELECT * FROM TblTextValueConfig WHERE intConfigType = @p0 AND intApartmentInfoID = @p1 ORDER BY intTextValueID",
                (int)enumType, intApartmentInfoID).FirstOrDefault();
        }

        private static void SetSetting(IDataMapper objDataMapper, int intApartmentInfoID, EnumSettingType enumType, int intValue, string strText)
        {
            EntityTextValueConfig objSetting = GetSetting(objDataMapper, intApartmentInfoID, enumType)
                ?? new EntityTextValueConfig { intConfigType = (int)enumType, intApartmentInfoID = intApartmentInfoID };
            objSetting.intValue = intValue;
            objSetting.strText = strText;
            if (objSetting.intTextValueID == 0)
            {
                objDataMapper.Insert(objSetting);
            }
            else
            {
                objDataMapper.Update(objSetting);
            }
        }

        /// <summary>
        /// The next value of a list: one more than the largest so far (values start at 1; 0 means "none" or "all").
        /// </summary>
        private int NextValue(int intConfigType)
        {
            return Convert.ToInt32(m_DataMapper.ExecuteScalar(
                "SELECT COALESCE(MAX(intValue), 0) + 1 FROM TblTextValueConfig WHERE intConfigType = @p0", intConfigType));
        }
    }
}
