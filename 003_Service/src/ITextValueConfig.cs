/*
 * Declares the WCF contract for text-value configuration entries, queried by the EnumConfigType
 * nested in EntityTextValueConfig and mostly scoped by apartment ID. Besides operations on
 * entries, it exposes per-apartment getter and setter pairs for money decimals, contract and
 * uncharge prompt days, and two bool flags. It also exposes print and service serial-number
 * operations, whose reads come in WithoutUpdate and WithUpdate forms.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Entity = Model;
namespace Service
{
    [ServiceContract]
    public interface ITextValueConfig
    {
        /// <summary>
        /// intApartmentInfoID is nullable, so a call may pass a config type with no apartment.
        /// </summary>
        [OperationContract]
        List<Entity.EntityTextValueConfig> TextValueConfig_GetListByConfigType(Entity.EntityTextValueConfig.EnumConfigType enumConfigType, int? intApartmentInfoID);

        [OperationContract]
        Entity.EntityTextValueConfig TextValueConfig_GetByID(int intTextValueConfigID);

        [OperationContract]
        void TextValueConfig_DeleteByID(int intTextValueConfigID);

        [OperationContract]
        void TextValueConfig_Insert(Entity.EntityTextValueConfig objEntityTextValueConfig);

        [OperationContract]
        void TextValueConfig_Update(Entity.EntityTextValueConfig objEntityTextValueConfig);

        /// <summary>
        /// Takes a whole list of entries for one apartment in a single call.
        /// </summary>
        [OperationContract]
        void TextValueConfig_UpdateTextValueConfigList(List<Entity.EntityTextValueConfig> listEntityTextValueConfig, int intApartmentInfoID);

        /// <summary>
        /// Reads the next print serial number as a string; storing one is a separate call to
        /// TextValueConfig_UpdatePrintSn, so a caller that reads here and saves later makes two
        /// calls.
        /// </summary>
        [OperationContract]
        string TextValueConfig_GetNextPrintSnWithoutUpdate(int intApartmentInfoID);

        [OperationContract]
        void TextValueConfig_UpdatePrintSn(int intApartmentInfoID, string strPrintSn);

        [OperationContract]
        void TextValueConfig_UpdateServicePrintSn(int intApartmentInfoID, string strPrintSn);

        [OperationContract]
        int TextValueConfig_GetMoneyDecimal(int intApartmentInfoID);

        [OperationContract]
        void TextValueConfig_SetMoneyDecimal(int intApartmentInfoID, int intDecimal);

        /// <summary>
        /// Service serial numbers have a WithoutUpdate read here and a WithUpdate read below, plus
        /// TextValueConfig_UpdateServicePrintSn to store a given value.
        /// </summary>
        [OperationContract]
        string TextValueConfig_GetNextSerivceSnWithoutUpdate(int intApartmentInfoID);

        [OperationContract]
        string TextValueConfig_GetNextServiceSnWithUpdate(int intApartmentInfoID);
    
        [OperationContract]
        int TextValueConfig_GetContractPromptDays(int intApartmentInfoID);

        [OperationContract]
        int TextValueConfig_GetUnchargePromptDays(int intApartmentInfoID);

        [OperationContract]
        void TextValueConfig_SetContractPromptDays(int intApartmentInfoID, int intContractPromptDays);

        [OperationContract]
        void TextValueConfig_SetUnchargePromptDays(int intApartmentInfoID, int intUnchargePromptDays);

        [OperationContract]
        Entity.EntityTextValueConfig TextValueConfig_GetByTextValueID(int intTextValueID);

        /// <summary>
        /// Unlike TextValueConfig_DeleteByID, this delete returns a string.
        /// </summary>
        [OperationContract]
        string TextValueConfig_DeleteByTextValueConfigID(int intTextValueConfigID);


        [OperationContract]
        bool TextValueConfig_GetSaveChange(int intApartmentInfoID);

        [OperationContract]
        void TextValueConfig_SetSaveChange(int intApartmentInfoID, bool blnSaveChange);

        [OperationContract]
        bool TextValueConfig_GetSnByDate(int intApartmentInfoID);

        [OperationContract]
        void TextValueConfig_SetSnByDate(int intApartmentInfoID, bool blnSnByDate);



    }
}
