/*
 * Exposes the apartment-fee back end as one WCF service: a single class implements all of the
 * listed contract interfaces and forwards each operation to a business-layer (BLL) object. Nearly
 * each method creates its own BLL instance in a using block, calls one BLL method with the
 * arguments unchanged, and returns that method's result. The BLL object is therefore disposed when
 * the call ends, whether it returns or throws. The class declares no fields, so no state passes
 * from one call to the next here. Any validation, ordering or transaction work happens inside the
 * BLL calls, because this layer does none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.IO;

namespace Service {
    /// <summary>
    /// With this attribute, WCF copies the details of any exception that escapes these methods,
    /// including exceptions from the BLL, into the fault it sends back. Clients then see the
    /// server's exception message and stack trace instead of a generic fault. Methods that return
    /// void report failure only this way.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ApartmentFeeService : IAuth, IApartmentInfo, IChargeSetting,IClientRelated,IReviewCustomerService,IPrintTemplate,IBuilding,ICustomerService,ITextValueConfig,ISystemSetting,IOperateLog,IUserInfo,IMeter,IClientAccount,IGenChargeItem, IDealCustomerService,IClient,IParkUser,IChargeBatch,ISystemVariable,IParkInfo ,IHouse,IFileManage,IClientEllavioRelated,IParkArea,IClientChargeSettingRelation,IUncharge,IReport,IFamilyMember,IChargeSettingDetail {
        #region IAuth 成员
        /// <summary>
        /// Returns all authorization entries, with no user filter. GetAll produces the list before
        /// the using block disposes the BLL instance, so the list returned to WCF must not depend
        /// on that instance staying open.
        /// </summary>
        public List<Model.EntityAuth> Auth_GetList() {
            using (BLL.BAuth objBLLBAuth = new BLL.BAuth()) {
                return objBLLBAuth.GetAll();
            }
        }
        /// <summary>
        /// The user ID is not checked here. Zero, a negative value or an unknown ID goes straight
        /// to GetByUserInfoID, and its result is returned as given.
        /// </summary>
        public List<Model.EntityAuth> Auth_GetByUserInfoID(int intUserInfoID) {
            using (BLL.BAuth objBLLBAuth = new BLL.BAuth()) {
                return objBLLBAuth.GetByUserInfoID(intUserInfoID);
            }
        }
        #endregion

        #region IApartmentInfo 成员

        /// <summary>
        /// Insert reports its outcome as the string returned by InsertApartmentInfo, not as an ID.
        /// The string is passed back untouched, so the caller must interpret it.
        /// </summary>
        public string ApartmentInfo_Insert(Model.EntityApartmentInfo objEntityApartmentInfo) {
            using (BLL.BApartmentInfo objBLLBapartmentinfo = new BLL.BApartmentInfo()) {
                return objBLLBapartmentinfo.InsertApartmentInfo(objEntityApartmentInfo);
            }
        }

        /// <summary>
        /// Lists apartments with no filter. ApartmentInfo_GetAuthedApartmentInfo is the variant
        /// that takes a user ID.
        /// </summary>
        public List<Model.EntityApartmentInfo> ApartmentInfo_GetList() {
            using (BLL.BApartmentInfo objBLLBapartmentinfo = new BLL.BApartmentInfo()) {
                return objBLLBapartmentinfo.GetAll();
            }
        }

        /// <summary>
        /// Nothing is returned. A failed delete can reach the client only as an exception, which
        /// the service attribute turns into a detailed fault.
        /// </summary>
        public void ApartmentInfo_DeleteByID(int intApartmentInfoID) {
            using (BLL.BApartmentInfo objBLLBapartmentinfo = new BLL.BApartmentInfo()) {
                objBLLBapartmentinfo.DeleteByApartmentInfoID(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Single lookup by ID. The value returned for an unknown ID is whatever
        /// GetByApartmentInfoID yields; this layer adds no null check.
        /// </summary>
        public Model.EntityApartmentInfo ApartmentInfo_GetByID(int intApartmentInfoID) {
            using (BLL.BApartmentInfo objBLLBapartmentinfo = new BLL.BApartmentInfo()) {
                return objBLLBapartmentinfo.GetByApartmentInfoID(intApartmentInfoID);
            }
        }

        /// <summary>
        /// The whole entity is forwarded. UpdateApartmentInfo decides which of its fields are
        /// written.
        /// </summary>
        public void ApartmentInfo_Update(Model.EntityApartmentInfo objEntityApartmentInfo) {
            using (BLL.BApartmentInfo objBLLBapartmentinfo = new BLL.BApartmentInfo()) {
                objBLLBapartmentinfo.UpdateApartmentInfo(objEntityApartmentInfo);
            }
        }

        /// <summary>
        /// dicSort reaches SortApartmentInfo unchanged. Because it is a Dictionary, each key can
        /// appear only once, so one call can give each key only one value.
        /// </summary>
        public void ApartmentInfo_Sort(Dictionary<int, int> dicSort) {
            using (BLL.BApartmentInfo objBLLBapartmentinfo = new BLL.BApartmentInfo()) {
                objBLLBapartmentinfo.SortApartmentInfo(dicSort);
            }
        }
        


        /// <summary>
        /// Takes no input. The registration status comes entirely from the BLL, not from anything
        /// in the request.
        /// </summary>
        public Model.RegistStatus ApartmentInfo_IsRegisted() {
            using (BLL.BApartmentInfo objBLLBApartmentInfo = new BLL.BApartmentInfo()) {
                return objBLLBApartmentInfo.IsRegisted();
            }
        }

        /// <summary>
        /// Returns the apartment list that GetAuthedApartmentInfo builds for the given user ID,
        /// unlike ApartmentInfo_GetList, which applies no user filter.
        /// </summary>
        public List<Model.EntityApartmentInfo> ApartmentInfo_GetAuthedApartmentInfo(int intUserInfoID) {
            using (BLL.BApartmentInfo objBLLBApartmentInfo = new BLL.BApartmentInfo()) {
                return objBLLBApartmentInfo.GetAuthedApartmentInfo(intUserInfoID);
            }
        }

        /// <summary>
        /// Read half of a pair with ApartmentInfo_SaveDogInfo. Each call uses its own short-lived
        /// BLL instance, so nothing stays open between a read and a later save.
        /// </summary>
        public Model.EntityDogInfo ApartmentInfo_GetDogInfo() {
            using (BLL.BApartmentInfo objBLLBApartmentInfo = new BLL.BApartmentInfo()) {
                return objBLLBApartmentInfo.GetDogInfo();
            }
        }

        /// <summary>
        /// Write half of the pair. The entity is forwarded as the client sent it, and this layer
        /// compares nothing with the earlier read.
        /// </summary>
        public void ApartmentInfo_SaveDogInfo(Model.EntityDogInfo objEntityDogInfo) {
            using (BLL.BApartmentInfo objBLLBApartmentInfo = new BLL.BApartmentInfo()) {
                objBLLBApartmentInfo.SaveDogInfo(objEntityDogInfo);
            }
        }

        #endregion


        #region IChargeSetting 成员

        /// <summary>
        /// Returns the int from InsertChargeSetting. The operator name goes first, matching the
        /// parameter order of the BLL method; swapping the arguments would not compile, since the
        /// types differ.
        /// </summary>
        public int ChargeSetting_Insert(string strOperateman, Model.EntityChargeSetting objEntityChargeSetting) {
            using(BLL.BChargeSetting objBLLBChargeSetting=new BLL.BChargeSetting()){
                return objBLLBChargeSetting.InsertChargeSetting(strOperateman,objEntityChargeSetting);
            }
        }

        /// <summary>
        /// Unlike the parameterless GetList methods elsewhere in this service, charge settings are
        /// listed per apartment ID.
        /// </summary>
        public List<Model.EntityChargeSetting> ChargeSetting_GetList(int intApartmentInfoID) {
            using (BLL.BChargeSetting objBLLBChargeSetting = new BLL.BChargeSetting()) {
                return objBLLBChargeSetting.GetAll(intApartmentInfoID);
            }
        }

        /// <summary>
        /// The operator name and the setting ID are forwarded together. No result is returned, so a
        /// failed delete shows up only as a fault.
        /// </summary>
        public void ChargeSetting_DeleteByID(string strOperateman, int intChargeSettingID) {
            using (BLL.BChargeSetting objBLLBChargeSettinga = new BLL.BChargeSetting()) {
                objBLLBChargeSettinga.DeleteByChargeSettingID(strOperateman, intChargeSettingID);
            }
        }

        /// <summary>
        /// Lookup by charge setting ID. No check is made for an unknown ID before or after the BLL
        /// call.
        /// </summary>
        public Model.EntityChargeSetting ChargeSetting_GetByID(int intChargeSettingID) {
            using (BLL.BChargeSetting objBLLBChargeSetting = new BLL.BChargeSetting()) {
                return objBLLBChargeSetting.GetByChargeSettingID(intChargeSettingID);
            }
        }

        /// <summary>
        /// The operator name travels with the entity, so the BLL update receives both the new
        /// values and who made the change.
        /// </summary>
        public void ChargeSetting_Update(string strOperateman, Model.EntityChargeSetting objEntityChargeSetting) {
            using (BLL.BChargeSetting objBLLBChargeSetting = new BLL.BChargeSetting()) {
                objBLLBChargeSetting.UpdateChargeSetting(strOperateman, objEntityChargeSetting);
            }
        }

        /// <summary>
        /// intExcludeSettingID may be null or hold an ID. Either value reaches
        /// IsChargeSettingNameExist unchanged together with the apartment ID and the name, and the
        /// whole check happens there.
        /// </summary>
        public bool ChargeSetting_IsNameExist(int intApartmentInfoID,string strChargeSettingName, Nullable<int> intExcludeSettingID) {
            using (BLL.BChargeSetting objBLLBChargeSetting = new BLL.BChargeSetting()) {
                return objBLLBChargeSetting.IsChargeSettingNameExist(intApartmentInfoID,strChargeSettingName,intExcludeSettingID);
            }
        }

        /// <summary>
        /// Same pattern as the other Sort methods: dicSort is forwarded unchanged, one value per
        /// key.
        /// </summary>
        public void ChargeSetting_Sort(Dictionary<int, int> dicSort) {
            using (BLL.BChargeSetting objBLLBChargeSetting = new BLL.BChargeSetting()) {
                objBLLBChargeSetting.SortChargeSettingInfo(dicSort);
            }
        }

        /// <summary>
        /// The enum value and the apartment ID are forwarded in the BLL's order, charge type first.
        /// An enum value outside the defined members is not rejected here.
        /// </summary>
        public List<Model.EntityChargeSetting> ChargeSetting_GetByChargeType(Model.EntityChargeSetting.EnumChargetype enumChargeType,int intApartmentInfoID) {
            using (BLL.BChargeSetting objBLLBChargeSetting = new BLL.BChargeSetting()) {
                return objBLLBChargeSetting.GetByChargeType(enumChargeType,intApartmentInfoID);
            }
        }

        /// <summary>
        /// Name list passed as-is. A null or empty list is not rejected here, so the BLL alone
        /// decides what it matches.
        /// </summary>
        public List<Model.EntityChargeSetting> ChargeSetting_GetBySettingNames(int intApartmentInfoID, List<string> listSettingName) {
            using (BLL.BChargeSetting objBLLChargeSetting = new BLL.BChargeSetting()) {
                return objBLLChargeSetting.GetBySettingNames(intApartmentInfoID,listSettingName);
            }
        }

        /// <summary>
        /// Forwards only the apartment ID. The BLL method GetTempAndForgift chooses which settings
        /// are included.
        /// </summary>
        public List<Model.EntityChargeSetting> ChargeSetting_GetTempAndForgift(int intApartmentInfoID) {
            using (BLL.BChargeSetting objBLLChargeSetting = new BLL.BChargeSetting()) {
                return objBLLChargeSetting.GetTempAndForgift(intApartmentInfoID);
            }
        }

        /// <summary>
        /// The service name and the BLL name differ: this operation calls GetPeriodMeter.
        /// </summary>
        public List<Model.EntityChargeSetting> ChargeSetting_GetMeter(int intApartmentInfoID) {
            using (BLL.BChargeSetting objBLLChargeSetting = new BLL.BChargeSetting()) {
                return objBLLChargeSetting.GetPeriodMeter(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Clears charge settings for one apartment, passing the operator name along. There is no
        /// confirmation step in this layer, so a single call is enough to trigger the clear.
        /// </summary>
        public void ChargeSetting_ClearChargeSetting(string strOperateman, int intApartmentInfoID) {
            using (BLL.BChargeSetting objBLLChargeSetting = new BLL.BChargeSetting()) {
                objBLLChargeSetting.ClearChargeSetting(strOperateman, intApartmentInfoID);
            }
        }

        /// <summary>
        /// Source and destination IDs are forwarded in that order. Swapping the two arguments swaps
        /// their roles in MergeChargeSetting, and the compiler cannot catch it because both are
        /// int.
        /// </summary>
        public void ChargeSetting_MergeChargeSetting(int intSrcChargeSettingID, int intDstChargeSettingID) {
            using (BLL.BChargeSetting objBLLChargeSetting = new BLL.BChargeSetting()) {
                objBLLChargeSetting.MergeChargeSetting(intSrcChargeSettingID, intDstChargeSettingID);
            }
        }

        #endregion

        #region IClientRelated 成员

        /// <summary>
        /// All three arguments reach GetByClientID unchanged, including the blnUpdateMoney flag.
        /// This layer does not interpret the flag.
        /// </summary>
        public List<Model.ViewClientRelated> ClientRelated_GetByClientID(int intClientID, int intApartmentInfoID, bool blnUpdateMoney)
        {
            using (BLL.BClientRelated objBLLClientRelated = new BLL.BClientRelated()) {
                return objBLLClientRelated.GetByClientID(intClientID, intApartmentInfoID, blnUpdateMoney);
            }
        }

        /// <summary>
        /// Client IDs arrive as one string rather than a list. Nothing here splits or validates it,
        /// so its format is whatever UpdateClientRelated expects.
        /// </summary>
        public void ClientRelated_UpdateClientRelated(string strClientIDs, int intApartmentInfoID)
        {
            using (BLL.BClientRelated objBLLClientRelated = new BLL.BClientRelated()) {
                objBLLClientRelated.UpdateClientRelated(strClientIDs, intApartmentInfoID);
            }
        }
        #endregion

        #region IReviewCustomerService 成员

        /// <summary>
        /// The review is found by the customer-service record's ID, not by a review ID of its own.
        /// </summary>
        public Model.EntityReviewCustomerService ReviewCustomerService_GetByCustomerServiceID(int intCustomerServiceID) {
            using (BLL.BReviewCustomerService objBLLReviewCustomerService = new BLL.BReviewCustomerService()) {
                return objBLLReviewCustomerService.GetByCustomerServiceID(intCustomerServiceID);
            }
        }

        /// <summary>
        /// The review entity is forwarded whole to Update. No result is returned.
        /// </summary>
        public void ReviewCustomerService_Update(Model.EntityReviewCustomerService objEntityReviewCustomerService) {
            using (BLL.BReviewCustomerService objBLLReviewCustomerService = new BLL.BReviewCustomerService()) {
                objBLLReviewCustomerService.Update(objEntityReviewCustomerService);
            }
        }

        #endregion
        #region IPrintTemplate 成员

        /// <summary>
        /// Returns every print template, with no apartment filter.
        /// </summary>
        public List<Model.EntityPrintTemplate> PrintTemplate_GetList() {
            using (BLL.BPrintTemplate objBLLBPrintTemplate = new BLL.BPrintTemplate()) {
                return objBLLBPrintTemplate.GetAll();
            }
        }

        /// <summary>
        /// strFileName is forwarded without any check. The template content comes back as the
        /// string returned by DownLoadFile.
        /// </summary>
        public string PrintTemplate_DownLoadFile(string strFileName) {
            using (BLL.BPrintTemplate objBLLPrintTemplate = new BLL.BPrintTemplate()) {
                return objBLLPrintTemplate.DownLoadFile(strFileName);
            }
        }

        /// <summary>
        /// The file name and content travel together as strings. This layer checks neither the path
        /// nor the content before SaveFile receives them.
        /// </summary>
        public void PrintTemplate_SaveFile(string strFileName, string strContent) {
            using (BLL.BPrintTemplate objBLLPrintTemplate = new BLL.BPrintTemplate()) {
                objBLLPrintTemplate.SaveFile(strFileName, strContent);
            }
        }

        /// <summary>
        /// Saves the template entity itself, separate from PrintTemplate_SaveFile, which writes
        /// file content by name.
        /// </summary>
        public void PrintTemplate_SaveTemplate(Model.EntityPrintTemplate objEntityPrintTemplate) {
            using (BLL.BPrintTemplate objBLLPrintTemplate = new BLL.BPrintTemplate()) {
                objBLLPrintTemplate.SaveTemplate(objEntityPrintTemplate);
            }
        }
        #endregion
        #region IBuilding 成员

        /// <summary>
        /// Returns nothing. An insert that fails reaches the client only as a fault.
        /// </summary>
        public void Building_Insert(string strOperateman, Model.EntityBuilding objEntityBuilding)
        {
            using (BLL.BBuilding objBLLBBuilding = new BLL.BBuilding()) {
                objBLLBBuilding.InsertBuilding(strOperateman, objEntityBuilding);
            }
        }

        /// <summary>
        /// Buildings are listed per apartment. The BLL method name GetBuildingByApartmentInfoID
        /// differs slightly from the service name.
        /// </summary>
        public List<Model.EntityBuilding> Building_GetByApartmentInfoID(int intApartmentInfoID)
        {
            using (BLL.BBuilding objBLLBBuilding = new BLL.BBuilding())
            {
                return objBLLBBuilding.GetBuildingByApartmentInfoID(intApartmentInfoID);
            }
        }

        /// <summary>
        /// The operator name goes with the building ID to DeleteByBuildingID.
        /// </summary>
        public void Building_DeleteByID(string strOperateman, int intBuildingID)
        {
            using (BLL.BBuilding objBLLBBuilding = new BLL.BBuilding())
            {
                objBLLBBuilding.DeleteByBuildingID(strOperateman, intBuildingID);
            }
        }

        /// <summary>
        /// Single building by ID. An unknown ID is handled, or not, inside GetByBuildingID.
        /// </summary>
        public Model.EntityBuilding Building_GetByID(int intBuildingID)
        {
            using (BLL.BBuilding objBLLBBuilding = new BLL.BBuilding())
            {
                return objBLLBBuilding.GetByBuildingID(intBuildingID);
            }
        }

        /// <summary>
        /// The operator name and the full entity go to UpdateBuilding in that order.
        /// </summary>
        public void Building_Update(string strOperateman, Model.EntityBuilding objEntityBuilding)
        {
            using (BLL.BBuilding objBLLBBuilding = new BLL.BBuilding())
            {
                objBLLBBuilding.UpdateBuilding(strOperateman, objEntityBuilding);
            }
        }

        /// <summary>
        /// dicSort is forwarded unchanged to SortBuilding.
        /// </summary>
        public void Building_Sort(Dictionary<int, int> dicSort) {
            using (BLL.BBuilding objBLLBBuilding = new BLL.BBuilding()) {
                objBLLBBuilding.SortBuilding(dicSort);
            }
        }

        #endregion
        #region ICustomerService 成员

        /// <summary>
        /// Returns the int produced by Insert. blnPrint is forwarded as a plain flag, and this
        /// layer does no printing of its own.
        /// </summary>
        public int CustomerService_Insert(Model.EntityCustomerService objEntityCustomerService, bool blnPrint) {
            using(BLL.BCustomerService objBLLBCustomerService=new BLL.BCustomerService()){
                return objBLLBCustomerService.Insert(objEntityCustomerService,blnPrint);
            }
        }

        /// <summary>
        /// Fetch by customer-service ID. Compare CustomerService_GetViewCustomerServiceDetail,
        /// which returns a view type for the same ID.
        /// </summary>
        public Model.EntityCustomerService CustomerService_GetByID(int intCustomerServiceID) {
            using (BLL.BCustomerService objBLLBCustomerService = new BLL.BCustomerService()) {
                return objBLLBCustomerService.GetByID(intCustomerServiceID);
            }
        }

        /// <summary>
        /// Nine filters pass through in the same order. Each nullable date, type or status, and
        /// each string or list, reaches GetViewCustomerServiceList as given, so null filters are
        /// interpreted entirely by the BLL.
        /// </summary>
        public List<Model.ViewCustomerService> CustomerService_GetViewCustomerServiceList(int intApartmentInfoID, Nullable<DateTime> dtmRegistStartDate, Nullable<DateTime> dtmRegistEndDate, string strHouseCode, string strClientOrAreaName, List<int> listBuildingID, Nullable<int> intServiceType, string strPrintSn, Nullable<int> intStatus) {
            using (BLL.BCustomerService objBLLBCustomerService = new BLL.BCustomerService()) {
                return objBLLBCustomerService.GetViewCustomerServiceList(intApartmentInfoID, dtmRegistStartDate, dtmRegistEndDate, strHouseCode, strClientOrAreaName, listBuildingID, intServiceType, strPrintSn, intStatus);
            }
        }

        /// <summary>
        /// Returns the detail view rather than the entity that CustomerService_GetByID returns.
        /// </summary>
        public Model.ViewCustomerServiceDetail CustomerService_GetViewCustomerServiceDetail(int intCustomerServiceID) {
            using (BLL.BCustomerService objBLLBCustomerService = new BLL.BCustomerService()) {
                return objBLLBCustomerService.GetViewCustomerServiceDetail(intCustomerServiceID);
            }
        }

        /// <summary>
        /// Update mirrors Insert, with the same blnPrint flag, but returns nothing.
        /// </summary>
        public void CustomerService_Update(Model.EntityCustomerService objEntityCustomerService, bool blnPrint) {
            using (BLL.BCustomerService objBLLBCustomerService = new BLL.BCustomerService()) {
                objBLLBCustomerService.Update(objEntityCustomerService, blnPrint);
            }
        }

        /// <summary>
        /// Clears service records for one apartment. The operator name is forwarded with it.
        /// </summary>
        public void CustomerService_ClearService(string strOperateman, int intApartmentInfoID) {
            using (BLL.BCustomerService objBLLBCustomerService = new BLL.BCustomerService()) {
                objBLLBCustomerService.ClearService(strOperateman, intApartmentInfoID);
            }
        }
        #endregion
        #region ITextValueConfig 成员

        /// <summary>
        /// Inserts one config entry. No result or ID is returned to the caller.
        /// </summary>
        public void TextValueConfig_Insert(Model.EntityTextValueConfig objEntityTextValueConfig)
        {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig())
            {
                objBLLTextValueConfig.InsertTextValueConfig(objEntityTextValueConfig);
            }
        }

        /// <summary>
        /// The apartment ID is nullable here, unlike most apartment-scoped calls. Null is passed on
        /// to GetByConfigTypeList unchanged.
        /// </summary>
        public List<Model.EntityTextValueConfig> TextValueConfig_GetListByConfigType(Model.EntityTextValueConfig.EnumConfigType enumConfigType,Nullable<int> intApartmentInfoID)
        {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig())
            {
                return objBLLTextValueConfig.GetByConfigTypeList(enumConfigType, intApartmentInfoID);
            }
        }

        /// <summary>
        /// Calls the same BLL method as TextValueConfig_DeleteByTextValueConfigID but discards the
        /// string it returns, so any message in that string is lost here.
        /// </summary>
        public void TextValueConfig_DeleteByID(int intTextValueConfigID)
        {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig())
            {
                objBLLTextValueConfig.DeleteByTextValueConfigID(intTextValueConfigID);
            }
        }

        /// <summary>
        /// Lookup by config entry ID. Compare TextValueConfig_GetByTextValueID, which calls a
        /// different BLL method.
        /// </summary>
        public Model.EntityTextValueConfig TextValueConfig_GetByID(int intTextValueConfigID)
        {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig())
            {
                return objBLLTextValueConfig.GetByTextValueConfigID(intTextValueConfigID);
            }
        }

        /// <summary>
        /// Single-entity update through the UpdateTextValueConfig overload that takes one entity.
        /// </summary>
        public void TextValueConfig_Update(Model.EntityTextValueConfig objEntityTextValueConfig)
        {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig())
            {
                objBLLTextValueConfig.UpdateTextValueConfig(objEntityTextValueConfig);
            }
        }
        
        /// <summary>
        /// Reaches the other UpdateTextValueConfig overload, the one taking a list and an apartment
        /// ID. The overload is chosen by argument types at compile time.
        /// </summary>
        public void TextValueConfig_UpdateTextValueConfigList(List<Model.EntityTextValueConfig> listEntityTextValueConfig, int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                objBLLTextValueConfig.UpdateTextValueConfig(listEntityTextValueConfig, intApartmentInfoID);
            }
        }

        /// <summary>
        /// Reads the next print serial without storing it. Reading and then storing a serial
        /// therefore takes two service calls, and this class takes no lock between them.
        /// </summary>
        public string TextValueConfig_GetNextPrintSnWithoutUpdate(int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetNextPrintSnWithoutUpdate(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Stores a print serial for the apartment. It pairs with
        /// TextValueConfig_GetNextPrintSnWithoutUpdate when a caller first reads a serial and then
        /// commits one.
        /// </summary>
        public void TextValueConfig_UpdatePrintSn(int intApartmentInfoID, string strPrintSn) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                objBLLTextValueConfig.UpdatePrintSn(intApartmentInfoID, strPrintSn);
            }
        }
        
        /// <summary>
        /// Stores the service serial, kept apart from the print serial that
        /// TextValueConfig_UpdatePrintSn stores.
        /// </summary>
        public void TextValueConfig_UpdateServicePrintSn(int intApartmentInfoID, string strPrintSn) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                objBLLTextValueConfig.UpdateServicePrintSn(intApartmentInfoID, strPrintSn);
            }
        }
        
        /// <summary>
        /// Returns the apartment's money decimal count as an int, straight from GetMoneyDecimal.
        /// </summary>
        public int TextValueConfig_GetMoneyDecimal(int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetMoneyDecimal(intApartmentInfoID);
            }
        }
        
        /// <summary>
        /// intDecimal is not range-checked here. Any value, including negatives, reaches
        /// SetMoneyDecimal unchanged.
        /// </summary>
        public void TextValueConfig_SetMoneyDecimal(int intApartmentInfoID, int intDecimal) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                objBLLTextValueConfig.SetMoneyDecimal(intApartmentInfoID,intDecimal);
            }
        }
        /// <summary>
        /// The BLL method is spelled GetNextSerivceSnWithoutUpdate, the same spelling as this
        /// operation's name. Renaming either one means changing every caller of that name.
        /// </summary>
        public string TextValueConfig_GetNextSerivceSnWithoutUpdate(int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetNextSerivceSnWithoutUpdate(intApartmentInfoID);
            }
        }
        /// <summary>
        /// This variant reaches a separate BLL method, GetNextServiceSnWithUpdate. The two are
        /// distinguished only by which method is called.
        /// </summary>
        public string TextValueConfig_GetNextServiceSnWithUpdate(int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetNextServiceSnWithUpdate(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Get half of the contract prompt-days pair. The value is an int taken from the
        /// apartment's config.
        /// </summary>
        public int TextValueConfig_GetContractPromptDays(int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetContractPromptDays(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Get half of the uncharge prompt-days pair. It is stored apart from the contract prompt
        /// days.
        /// </summary>
        public int TextValueConfig_GetUnchargePromptDays(int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetUnchargePromptDays(intApartmentInfoID);
            }
        }

        /// <summary>
        /// The day count is not validated here. Zero or negative values reach SetContractPromptDays
        /// unchanged.
        /// </summary>
        public void TextValueConfig_SetContractPromptDays(int intApartmentInfoID, int intContractPromptDays) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                objBLLTextValueConfig.SetContractPromptDays(intApartmentInfoID, intContractPromptDays);
            }
        }

        /// <summary>
        /// Same as the contract setter, applied to uncharge prompt days. There is no range check in
        /// this layer.
        /// </summary>
        public void TextValueConfig_SetUnchargePromptDays(int intApartmentInfoID, int intUnchargePromptDays) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                objBLLTextValueConfig.SetUnchargePromptDays(intApartmentInfoID, intUnchargePromptDays);
            }
        }

        /// <summary>
        /// Looks up by a text value ID through GetByTextValueID, which is a different key and
        /// method from TextValueConfig_GetByID.
        /// </summary>
        public Model.EntityTextValueConfig TextValueConfig_GetByTextValueID(int intTextValueID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetByTextValueID(intTextValueID);
            }
        }

        /// <summary>
        /// This is the delete variant that keeps the string result from DeleteByTextValueConfigID
        /// and returns it to the client.
        /// </summary>
        public string TextValueConfig_DeleteByTextValueConfigID(int intTextValueConfigID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.DeleteByTextValueConfigID(intTextValueConfigID);
            }
        }

        /// <summary>
        /// Reads a per-apartment boolean setting. Client_ChargeBatch takes a blnSaveChange flag of
        /// the same name.
        /// </summary>
        public bool TextValueConfig_GetSaveChange(int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetSaveChange(intApartmentInfoID);
            }
        }

        /// <summary>
        /// The flag is stored per apartment. Calling it with an unchanged value still reaches the
        /// BLL.
        /// </summary>
        public void TextValueConfig_SetSaveChange(int intApartmentInfoID, bool blnSaveChange) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                objBLLTextValueConfig.SetSaveChange(intApartmentInfoID, blnSaveChange);
            }
        }

        /// <summary>
        /// Get half of a per-apartment boolean pair that is read and written through the BLL.
        /// </summary>
        public bool TextValueConfig_GetSnByDate(int intApartmentInfoID) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                return objBLLTextValueConfig.GetSnByDate(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Set half of the same pair. The boolean is forwarded unchanged.
        /// </summary>
        public void TextValueConfig_SetSnByDate(int intApartmentInfoID, bool blnSnByDate) {
            using (BLL.BTextValueConfig objBLLTextValueConfig = new BLL.BTextValueConfig()) {
                objBLLTextValueConfig.SetSnByDate(intApartmentInfoID, blnSnByDate);
            }
        }
        #endregion

        #region ISystemSetting 成员

        /// <summary>
        /// Returns the file list from GetBackedFile as view objects. Nothing in the request narrows
        /// it.
        /// </summary>
        public List<Model.ViewFileInfo> SystemSetting_GetBackedFile(){
            using (BLL.BSystemSetting objBLLSystemSetting = new BLL.BSystemSetting()) {
                return objBLLSystemSetting.GetBackedFile();
            }           
        }

        /// <summary>
        /// The file name reaches BackDataBase unchanged. Nothing is returned, so only a fault
        /// signals failure.
        /// </summary>
        public void SystemSetting_BackDataBase(string strFileName) {
            using (BLL.BSystemSetting objBLLSystemSetting = new BLL.BSystemSetting()) {
                objBLLSystemSetting.BackDataBase(strFileName);
            }  
        }

        /// <summary>
        /// The name is forwarded without any path check in this layer.
        /// </summary>
        public void SystemSetting_DeleteBakFile(string strDeleteFileName) {
            using (BLL.BSystemSetting objBLLSystemSetting = new BLL.BSystemSetting()) {
                objBLLSystemSetting.DeleteBakFile(strDeleteFileName);
            }
        }

        /// <summary>
        /// Returns the directory string from GetBakDirectory. Clients can pair it with the file
        /// names from SystemSetting_GetBackedFile.
        /// </summary>
        public string SystemSetting_GetBakDirectory() {
            using (BLL.BSystemSetting objBLLSystemSetting = new BLL.BSystemSetting()) {
                return objBLLSystemSetting.GetBakDirectory();
            }
        }
        
        /// <summary>
        /// The user name and password are forwarded to QueryBalance, and its string result is
        /// returned unchanged.
        /// </summary>
        public string SystemSetting_QueryBalance(string strUserName, string strPwd) {
            using (BLL.BSystemSetting objBLLSystemSetting = new BLL.BSystemSetting()) {
                return objBLLSystemSetting.QueryBalance(strUserName,strPwd);
            }
        }
        
        /// <summary>
        /// The SQL text goes unchanged to GetTableBySql. The DataSet that comes back is returned
        /// directly, and WCF serializes it as a DataSet.
        /// </summary>
        public DataSet SystemSetting_GetTableBySql(string strSql) {
            using (BLL.BSystemSetting objBLLSystemSetting = new BLL.BSystemSetting()) {
                return objBLLSystemSetting.GetTableBySql(strSql);
            }
        }

        /// <summary>
        /// The SQL text goes unchanged to ExeSql, and the int it returns is passed back as-is.
        /// </summary>
        public int SystemSetting_ExeSql(string strSql) {
            using (BLL.BSystemSetting objBLLSystemSetting = new BLL.BSystemSetting()) {
                return objBLLSystemSetting.ExeSql(strSql);
            }
        }
        #endregion

        #region IOperateLog 成员

        /// <summary>
        /// Clears the operation log for one apartment. Unlike most clear calls here, it takes no
        /// operator name.
        /// </summary>
        public void OperateLog_ClearOperateLog(int intApartmentInfoID) {
            using (BLL.BOperateLog objBLLBOperateLog = new BLL.BOperateLog()) {
                objBLLBOperateLog.ClearOperateLog(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Both dates are nullable and the three strings may be null. All six filters reach
        /// GetOperateLogList in the same order.
        /// </summary>
        public List<Model.ViewOperateLog> OperateLog_GetOperateLogList(int intApartmentInfoID, Nullable<DateTime> dtmStartDate, Nullable<DateTime> dtmEndDate, string strOperateType, string strOperateMan, string strKeyWord) {
            using (BLL.BOperateLog objBLLBOperateLog = new BLL.BOperateLog()) {
                return objBLLBOperateLog.GetOperateLogList(intApartmentInfoID, dtmStartDate, dtmEndDate, strOperateType, strOperateMan, strKeyWord);
            }
        }

        /// <summary>
        /// Deletes several log entries by ID. The list is not checked for null, empty or duplicate
        /// IDs here.
        /// </summary>
        public void OperateLog_DeleteByIDs(List<int> listOperateLogIDs) {
            using (BLL.BOperateLog objBLLBOperateLog = new BLL.BOperateLog()) {
                objBLLBOperateLog.DeleteByIDs(listOperateLogIDs);
            }
        }

        /// <summary>
        /// Lets clients write a log entry directly. The type, operator, content and apartment ID
        /// are stored exactly as sent.
        /// </summary>
        public void OperateLog_InsertOperateLog(string strOperateType, string strOperateMan, string strContent,int intApartmentInfoID) {
            using (BLL.BOperateLog objBLLBOperateLog = new BLL.BOperateLog()) {
                objBLLBOperateLog.InsertOperateLog(strOperateType, strOperateMan, strContent, intApartmentInfoID);
            }
        }
        #endregion

        #region IUserInfo 成员

        /// <summary>
        /// The login name and password go to ValidateUser, and the user entity it returns is passed
        /// back. This layer adds no check on whether that entity is null.
        /// </summary>
        public Model.EntityUserInfo UserInfo_Validate(string strLoginName, string strPwd) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                return objBLLBUserInfo.ValidateUser(strLoginName, strPwd);
            }
        }

        /// <summary>
        /// Returns whether the login name exists, as decided by IsLoginNameExist, with no trimming
        /// or case handling here.
        /// </summary>
        public bool UserInfo_IsLoginNameExist(string strLoginName) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                return objBLLBUserInfo.IsLoginNameExist(strLoginName);
            }
        }

        /// <summary>
        /// The apartment ID is nullable. Null is forwarded unchanged, and GetViewUserInfo decides
        /// what a null filter means.
        /// </summary>
        public List<Model.ViewUserInfo> UserInfo_GetViewUserInfo(Nullable<int> intApartmentInfo) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                return objBLLBUserInfo.GetViewUserInfo(intApartmentInfo);
            }
        }

        /// <summary>
        /// Plain entity insert, without the apartment and permission lists that UserInfo_AddUser
        /// takes.
        /// </summary>
        public void UserInfo_InsertUserInfo(Model.EntityUserInfo objEntityUserInfo) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                objBLLBUserInfo.InsertUserInfo(objEntityUserInfo);
            }
        }

        /// <summary>
        /// The service name ends in Id while the BLL method is DeleteUserInfoById. The ID is passed
        /// unchanged.
        /// </summary>
        public void UserInfo_DeleteByUserInfoId(int intUserInfoID) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                objBLLBUserInfo.DeleteUserInfoById(intUserInfoID);
            }
        }

        /// <summary>
        /// The new user, the apartment ID list and the permission ID list are forwarded together to
        /// AddUser, and its int result is returned unchanged.
        /// </summary>
        public int UserInfo_AddUser(Model.EntityUserInfo objAddedUser, List<int> listApartmentInfoID, List<int> listAuthID) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                return objBLLBUserInfo.AddUser(objAddedUser, listApartmentInfoID, listAuthID);
            }
        }

        /// <summary>
        /// The parameter is named intUsrInfoID. It is passed to GetByUserInfoID unchanged.
        /// </summary>
        public Model.EntityUserInfo UserInfo_GetByUserInfoID(int intUsrInfoID) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                return objBLLBUserInfo.GetByUserInfoID(intUsrInfoID);
            }
        }

        /// <summary>
        /// Mirrors UserInfo_AddUser for edits and returns the int from EditUser.
        /// </summary>
        public int UserInfo_EditUser(Model.EntityUserInfo objEditedUser, List<int> listApartmentInfoID, List<int> listAuthID) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                return objBLLBUserInfo.EditUser(objEditedUser, listApartmentInfoID, listAuthID);
            }
        }

        /// <summary>
        /// The old and new passwords are forwarded with the user ID, and ChangePassword's int
        /// result is returned unchanged, so the caller reads the outcome from that int.
        /// </summary>
        public int UserInfo_ChangePassword(int intUserInfoID, string strOldPwd, string strNewPwd) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                return objBLLBUserInfo.ChangePassword(intUserInfoID, strOldPwd, strNewPwd);
            }
        }

        /// <summary>
        /// Three lists travel together: users, apartments and permissions. How they combine is
        /// decided by BatchEditUserAuth, since nothing is merged here.
        /// </summary>
        public void UserInfo_BatchEditUserAuth(List<int> listUserInfoID, List<int> listApartmentInfoID, List<int> listAuthID) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                objBLLBUserInfo.BatchEditUserAuth(listUserInfoID, listApartmentInfoID, listAuthID);
            }
        }

        /// <summary>
        /// One source user ID and a list of destination user IDs. The source is not removed from
        /// the list, so it can also appear among the destinations.
        /// </summary>
        public void UserInfo_CopyRightsFromUser(int intSrcUserID, List<int> listDstUserInfoID) {
            using (BLL.BUserInfo objBLLBUserInfo = new BLL.BUserInfo()) {
                objBLLBUserInfo.CopyRightsFromUser(intSrcUserID, listDstUserInfoID);
            }
        }

        #endregion

        #region IMeter 成员

        /// <summary>
        /// intYearMonth is a plain int. No date format is enforced here, so any int reaches
        /// GetMeterInputList together with the building and setting filters.
        /// </summary>
        public List<Model.ViewMeterInput> Meter_GetMeterInputList(int intApartmentInfoID, int intYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode) {
            using (BLL.BMeter objBLLBMeter = new BLL.BMeter()) {
                return objBLLBMeter.GetMeterInputList(intApartmentInfoID,intYearMonth,listChargeSettingID,listBuildingID,strHouseCode);
            }
        }

        /// <summary>
        /// Saves one meter row for the given month and returns SaveMeterData's int.
        /// </summary>
        public int Meter_SaveMeterData(Model.ViewMeterInput objViewMeterInput, int intYearMonth) {
            using (BLL.BMeter objBLLBMeter = new BLL.BMeter()) {
                return objBLLBMeter.SaveMeterData(objViewMeterInput,intYearMonth);
            } 
        }

        /// <summary>
        /// Moves the listed meter rows to intNewYearMonth. The List&lt;string&gt; that comes back
        /// is produced by MoveDataToMonth and returned as-is.
        /// </summary>
        public List<string> Meter_MoveDataToMonth(List<int> listMeterID, int intNewYearMonth) {
            using (BLL.BMeter objBLLBMeter = new BLL.BMeter()) {
                return objBLLBMeter.MoveDataToMonth(listMeterID, intNewYearMonth);
            }
        }

        /// <summary>
        /// Empties the data of the listed meter IDs. No result is returned to the caller.
        /// </summary>
        public void Meter_EmptyData(List<int> listMeterID) {
            using (BLL.BMeter objBLLBMeter = new BLL.BMeter()) {
                objBLLBMeter.EmptyData(listMeterID);
            }
        }

        /// <summary>
        /// Single meter entity by ID.
        /// </summary>
        public Model.EntityMeter Meter_GetByMeterID(int intMeterID) {
            using (BLL.BMeter objBLLBMeter = new BLL.BMeter()) {
                return objBLLBMeter.GetByMeterID(intMeterID);
            }
        }

        //根据从Excel导入的表格，修改客户的动态数据
        public Dictionary<int, string> Meter_ImportMeterDataFromExcel(int intApartmentInfoID, int intMeterYearMonth, bool blnReplaceData, List<Model.ViewImportMeter> listViewImportMeterInfo) {
            // Four arguments reach ImportMeterDataFromExcel unchanged, blnReplaceData among them.
            // The Dictionary<int, string> it returns is handed straight back to the client.
            using (BLL.BMeter objBLLBMeter = new BLL.BMeter()) {
                return objBLLBMeter.ImportMeterDataFromExcel(intApartmentInfoID, intMeterYearMonth, blnReplaceData, listViewImportMeterInfo);
            }
        }

        /// <summary>
        /// A query over a range from intBeginYearMonth to intEndYearMonth. This layer does not
        /// check that begin is before end.
        /// </summary>
        public List<Model.ViewMeterInput> Meter_GetMeterQueryList(int intApartmentInfoID, int intBeginYearMonth, int intEndYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode) {
            using (BLL.BMeter objBLLBMeter = new BLL.BMeter()) {
                return objBLLBMeter.GetMeterQueryList(intApartmentInfoID, intBeginYearMonth, intEndYearMonth, listChargeSettingID, listBuildingID, strHouseCode);
            }
        }
        #endregion

        #region IClientAccount 成员

        /// <summary>
        /// Inserts an account entity. No ID is returned, so the caller cannot learn the new key
        /// from this call.
        /// </summary>
        public void ClientAccount_Insert(Model.EntityClientAccount objEntityClientAccount) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                objBLLClientAccount.InsertClientAccount(objEntityClientAccount);
            }
        }

        /// <summary>
        /// Returns all client accounts, not filtered by client or apartment.
        /// </summary>
        public List<Model.EntityClientAccount> ClientAccount_GetList() {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                return objBLLClientAccount.GetAll();
            }
        }

        /// <summary>
        /// Deletes by account ID. Nothing is returned.
        /// </summary>
        public void ClientAccount_DeleteByID(int intClientAccountID) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                objBLLClientAccount.DeleteByClientAccountID(intClientAccountID);
            }
        }

        /// <summary>
        /// Single account by its own ID, not by client ID.
        /// </summary>
        public Model.EntityClientAccount ClientAccount_GetByID(int intClientAccountID) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                return objBLLClientAccount.GetByClientAccountID(intClientAccountID);
            }
        }

        /// <summary>
        /// Update forwards the whole entity to UpdateClientAccount.
        /// </summary>
        public void ClientAccount_Update(Model.EntityClientAccount objEntityClientAccount) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                objBLLClientAccount.UpdateClientAccount(objEntityClientAccount);
            }
        }
        /// <summary>
        /// Lists the accounts of one client. Compare ClientAccount_GetTotalAccountByClientID, which
        /// returns one decimal for the same client.
        /// </summary>
        public List<Model.EntityClientAccount> ClientAccount_GetByClientID(int intClientID) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                return objBLLClientAccount.GetByClientID(intClientID);
            }
        }

        /// <summary>
        /// Returns a decimal total computed by GetTotalAccountByClientID. No rounding is applied in
        /// this layer, so TextValueConfig_GetMoneyDecimal plays no part here.
        /// </summary>
        public decimal ClientAccount_GetTotalAccountByClientID(int intClientID) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                return objBLLClientAccount.GetTotalAccountByClientID(intClientID);
            }
        }
        
        /// <summary>
        /// Clears accounts for one apartment, passing the operator name first.
        /// </summary>
        public void ClientAccount_ClearAccount(string strOperateman, int intApartmentInfoID) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                objBLLClientAccount.ClearAccount(strOperateman,intApartmentInfoID);
            }
        }
        #region 从Excel导入客户账户余额
        /// <summary>
        /// The import rows and the apartment ID go to ImportAccountFromExcel, and its
        /// Dictionary&lt;int, string&gt; result is returned unchanged.
        /// </summary>
        public Dictionary<int, string> ClientAccount_ImportAccountFromExcel(int intApartmentInfoID, List<Model.ViewImportClientAccount> listViewImportClientAccount) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                return objBLLClientAccount.ImportAccountFromExcel(intApartmentInfoID, listViewImportClientAccount);
            }
        }
        #endregion
        #region IClientAccount 成员

        /// <summary>
        /// View version of the per-client account list, built by GetViewClientAccount.
        /// </summary>
        public List<Model.ViewClientAccount> ClientAccount_GetViewClientAccount(int intClientID) {
            using(BLL.BClientAccount objBLLClientAccount=new BLL.BClientAccount()){
                return objBLLClientAccount.GetViewClientAccount(intClientID);
            }
        }

        /// <summary>
        /// dicNewAccount maps int keys to decimal amounts. Being a Dictionary it holds each key
        /// once, and it reaches Reassign unchanged with the client ID.
        /// </summary>
        public void ClientAccount_Reassign(int intClientID, Dictionary<int, decimal> dicNewAccount) {
            using (BLL.BClientAccount objBLLClientAccount = new BLL.BClientAccount()) {
                objBLLClientAccount.Reassign(intClientID, dicNewAccount);                
            }
        }


        #endregion
        #endregion

        #region IGenChargeItem 成员

        /// <summary>
        /// Unlike the other methods, this one reports problems through the strError out parameter
        /// as well as through faults. The list and the error text come from the same BLL instance,
        /// so they describe the same run.
        /// </summary>
        public List<Model.ViewChargeItem> GenChargeItem_GetChargeItem(int intApartmentInfoID, List<int> listClientID, DateTime dtmStartDate, Nullable<DateTime> dtmEndDate, List<int> listChargeSettingID, bool blnIgnoreUnchargeDate, out string strError) {
            // The apartment ID goes to the BLL constructor here, not to the method, so this BLL
            // object is bound to one apartment for its whole short life.
            using (BLL.BGenChargeItem objBLLBGenChargeItem = new BLL.BGenChargeItem(intApartmentInfoID)) {
                // Two flags are fixed to false by this service method and never exposed to the
                // client. Only blnIgnoreUnchargeDate and the filters come from the request.
                List<Model.ViewChargeItem> listChargeItem = objBLLBGenChargeItem.GetChargeItem(listClientID, dtmStartDate, dtmEndDate, listChargeSettingID, false, false, blnIgnoreUnchargeDate);
                // m_strError is read after GetChargeItem and before the using block disposes the
                // object, so it reflects messages collected during that call.
                strError = objBLLBGenChargeItem.m_strError.ToString();
                return listChargeItem;
            }
        }

        /// <summary>
        /// The apartment ID is passed twice: to the constructor and again as the first argument of
        /// GetAutopayItem. Changing one without the other would give the BLL two different
        /// apartments.
        /// </summary>
        public List<Model.ViewChargeItem> GenChargeItem_GetAutopayItem(int intApartmentInfoID, string strHouseCode, Nullable<int> intBuildingID, int intAutopayYearMonth, List<int> listChargeSettingID) {
            using (BLL.BGenChargeItem objBLLBGenChargeItem = new BLL.BGenChargeItem(intApartmentInfoID)) {
                return objBLLBGenChargeItem.GetAutopayItem(intApartmentInfoID,strHouseCode,intBuildingID,intAutopayYearMonth,listChargeSettingID);
            }
        }
        #endregion

        #region IDealCustomerService 成员

        /// <summary>
        /// Fetches the handling record linked to a customer-service ID, not looked up by a
        /// handling-record ID.
        /// </summary>
        public Model.EntityDealCustomerService DealCustomerService_GetByCustomerServiceID(int intCustomerServiceID) {
            using (BLL.BDealCustomerService objBLLBDealCustomerService = new BLL.BDealCustomerService()) {
                return objBLLBDealCustomerService.GetByCustomerServiceID(intCustomerServiceID);
            }
        }

        /// <summary>
        /// Updates the handling record. There is no result, so only a fault reports a problem.
        /// </summary>
        public void DealCustomerService_Update(Model.EntityDealCustomerService objEntityDealCustomerService) {
            using (BLL.BDealCustomerService objBLLBDealCustomerService = new BLL.BDealCustomerService()) {
                objBLLBDealCustomerService.Update(objEntityDealCustomerService);
            }
        }
        #endregion
        #region IClient 成员

        //添加客户
        public void Client_Insert(Model.EntityClient objEntityClient) {
            // Inserts the client entity alone. Client_AddHouseAndClient handles a house, client,
            // family members and charge relations in one call.
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.InsertClient(objEntityClient);
            }
        }

        /// <summary>
        /// Returns all clients, with no apartment filter.
        /// </summary>
        public List<Model.EntityClient> Client_GetList() {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetAll();
            }
        }

        /// <summary>
        /// The operator name travels with the client ID to DeleteByClientID.
        /// </summary>
        public void Client_DeleteByID(string strOperateman, int intClientID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.DeleteByClientID(strOperateman, intClientID);
            }
        }

        /// <summary>
        /// Single client entity by ID.
        /// </summary>
        public Model.EntityClient Client_GetByID(int intClientID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetByClientID(intClientID);
            }
        }

        /// <summary>
        /// Update without an operator name, unlike Client_EditHouseAndClient, which takes one.
        /// </summary>
        public void Client_Update(Model.EntityClient objEntityClient) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.UpdateClient(objEntityClient);
            }
        }
        #region 返回查询的客户
        public List<Model.ViewClient> Client_GetViewList(int intApartmentInfoID,List<int> listBuildingID, string strClientName, string strHouseCode, Nullable<int> intFloor, Nullable<decimal> decFloorArea, List<int> listBuildingStatus, Nullable<int> intCompanyID, Nullable<bool> blnIsLiving, Nullable<int> intClientID, Nullable<DateTime> dtmContractEndDate, string strClientMemo, string strCustomText1, string strCustomText2, List<int> listChargeSettingID) {
            // Fifteen filters, nullable or list-valued, pass straight through in the same order. A
            // null value reaches GetViewClientList as null, and no filter is defaulted here.
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetViewClientList(intApartmentInfoID, listBuildingID, strClientName, strHouseCode, intFloor, decFloorArea, listBuildingStatus, intCompanyID, blnIsLiving, intClientID, dtmContractEndDate, strClientMemo, strCustomText1, strCustomText2,listChargeSettingID);
            }
        }


        #endregion
        /// <summary>
        /// The house, client, family members and charge-setting relations are all handed to one
        /// AddHouseAndClient call. Whether they are stored together or partly is decided by that
        /// BLL method.
        /// </summary>
        public void Client_AddHouseAndClient(string strOperateman, Model.EntityHouse AddedHouse, Model.EntityClient Addedclient, List<Model.EntityFamilyMember> listFamilyMember, List<Model.EntityClientChargeSettingRelation> listClientChargeSettingRelation) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.AddHouseAndClient(strOperateman, AddedHouse, Addedclient, listFamilyMember, listClientChargeSettingRelation);
            }
        }

        /// <summary>
        /// Returns the current client for a house. Which client counts as current is decided by
        /// GetCurrentClientByHouseID; Client_SetCurrentLiving changes that state.
        /// </summary>
        public Model.EntityClient Client_GetCurrentClientByHouseID(int intHouseID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetCurrentClientByHouseID(intHouseID);
            }
        }

        /// <summary>
        /// Edit counterpart of Client_AddHouseAndClient, with the same five arguments in the same
        /// order.
        /// </summary>
        public void Client_EditHouseAndClient(string strOperateman, Model.EntityHouse EditedHouse, Model.EntityClient Editedclient, List<Model.EntityFamilyMember> listFamilyMember, List<Model.EntityClientChargeSettingRelation> listClientChargeSettingRelation) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.EditHouseAndClient(strOperateman, EditedHouse, Editedclient, listFamilyMember, listClientChargeSettingRelation);
            }
        }

        
        /// <summary>
        /// Matches clients by house code within one apartment. blnIsLiving is forwarded as a filter
        /// flag.
        /// </summary>
        public List<Model.EntityClient> Client_GetByHouseCode(string strHouseCode, int intApartmentInfoID, bool blnIsLiving) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetByHouseCode(strHouseCode, intApartmentInfoID, blnIsLiving);
            }
        }

        /// <summary>
        /// Applies the relation list to every client ID in listClientID, with blnLeaveOldSetting
        /// controlling what happens to existing settings inside AddSettingDetail.
        /// </summary>
        public void Client_AddSettingDetail(string strOperateman, List<int> listClientID, List<Model.EntityClientChargeSettingRelation> listClientChargeSettingRelation, bool blnLeaveOldSetting) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.AddSettingDetail(strOperateman, listClientID, listClientChargeSettingRelation, blnLeaveOldSetting);
            }
        }

        /// <summary>
        /// Saves one client's charge data and returns SaveChargeClientData's int unchanged.
        /// </summary>
        public int Client_SaveChargeClientData(Model.ViewChargeClientData objViewChargeClientData) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.SaveChargeClientData(objViewChargeClientData);
            }
        }

        //获得缴费通知单
        public List<Model.ViewAutopayReport> Client_SaveAutopayData(List<Model.ViewChargeClientData> listViewChargeClientData) {
            // The list of client charge data goes in, and the report rows built by SaveAutopayData
            // come back in the same call.
            using(BLL.BClient objBLLBClient=new BLL.BClient()){
                return objBLLBClient.SaveAutopayData(listViewChargeClientData);
            }
        }

        /// <summary>
        /// Returns the detail view for one client.
        /// </summary>
        public Model.ViewClientDetail Client_GetViewClientDetail(int intClientID) {
            using(BLL.BClient objBLLBClient=new BLL.BClient()){
                return objBLLBClient.GetViewClientDetail(intClientID);
            }
        }

        /// <summary>
        /// Lists every client linked to one house, not only the current one returned by
        /// Client_GetCurrentClientByHouseID.
        /// </summary>
        public List<Model.EntityClient> Client_GetListByHouseID(int intHouseID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetListByHouseID(intHouseID);
            }
        }

        /// <summary>
        /// Marks the given client as current living. Later calls to
        /// Client_GetCurrentClientByHouseID see the result through the BLL.
        /// </summary>
        public void Client_SetCurrentLiving(int intClientID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.SetCurrentLiving(intClientID);
            }
        }

        /// <summary>
        /// Writes one memo string to every client ID in the list. A null memo is forwarded as null.
        /// </summary>
        public void Client_SetBatchClientMemo(List<int> listClientID, string strClientMemo) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.SetBatchClientMemo(listClientID, strClientMemo);
            }
        }

        /// <summary>
        /// Both charge-start-day bounds and the setting and detail IDs are nullable. All nine
        /// filters reach GetViewClientAndSetting in the same order.
        /// </summary>
        public List<Model.ViewClientAndSetting> Client_GetViewClientAndSetting(int intApartmentInfoID, Nullable<DateTime> dtmMinChargeStartDay, Nullable<DateTime> dtmMaxChargeStartDay, List<int> listBuildingID, 
            Nullable<int> intChargeSettingID, Nullable<int> intChargeSettingDetailID, string strHouseCode, string strClientName, List<int> listBuildingStatus) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetViewClientAndSetting(intApartmentInfoID, dtmMinChargeStartDay, dtmMaxChargeStartDay, listBuildingID,
                    intChargeSettingID, intChargeSettingDetailID, strHouseCode, strClientName, listBuildingStatus);
            }
        }

        /// <summary>
        /// Clears client information for one apartment, with the operator name passed first.
        /// </summary>
        public void Client_ClearClientInfo(string strOperateman, int intApartmentInfoID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.ClearClientInfo(strOperateman, intApartmentInfoID);
            }
        }

        /// <summary>
        /// Returns sortable client rows filtered by name and house code. Its output pairs with
        /// Client_SortHouse.
        /// </summary>
        public List<Model.ViewSortClient> Client_GetSortClient(int intApartmentInfoID, string strClientName, string strHouseCode) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetSortClient(intApartmentInfoID, strClientName, strHouseCode);
            }
        }

        /// <summary>
        /// dicSort goes to SortHouse unchanged, one value per key.
        /// </summary>
        public void Client_SortHouse(Dictionary<int, int> dicSort) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                objBLLBClient.SortHouse(dicSort);
            }
        }

        /// <summary>
        /// Charges the given items as one batch and returns ChargeBatch's List&lt;int&gt;. The pay
        /// way, ticket type, memo, operator and blnSaveChange are all forwarded in the order the
        /// BLL expects.
        /// </summary>
        public List<int> Client_ChargeBatch(List<Model.ViewChargeItem> listChargeItem, int intApartmentInfoID, int intPayWay, int intTicketType, string strBatchMemo, string strOperateMan, bool blnSaveChange) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.ChargeBatch(listChargeItem, intApartmentInfoID, intPayWay,intTicketType, strBatchMemo, strOperateMan, blnSaveChange);
            }
        }

        /// <summary>
        /// The sender name, apartment, client list and message text go to SendCommonMsg, and its
        /// string result is returned as the outcome.
        /// </summary>
        public string Client_SendCommonMsg(string strSenderName, int intApartmentInfoID, List<int> listClientID, string strMsgContent) {
            using(BLL.BClient objBLLBClient=new BLL.BClient()){
                return objBLLBClient.SendCommonMsg(strSenderName, intApartmentInfoID, listClientID, strMsgContent);
            }
        }

        /// <summary>
        /// Works on a whole apartment at once and returns the int from CopyPhoneToSmsPhone.
        /// </summary>
        public int Client_CopyPhoneToSmsPhone(int intApartmentInfoID) {
            using(BLL.BClient objBLLBClient=new BLL.BClient()){
                return objBLLBClient.CopyPhoneToSmsPhone(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Count of clients for the contract prompt. TextValueConfig_GetContractPromptDays reads
        /// the day setting with the same "contract prompt" name.
        /// </summary>
        public int Client_GetContractPromptCount(int intApartmentInfoID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetContractPromptCount(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Returns GetHaveUnchargeClientCount's int for the apartment.
        /// </summary>
        public int Client_GetHaveUnchargeClientCount(int intApartmentInfoID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetHaveUnchargeClientCount(intApartmentInfoID);
            }
        }

        
        /// <summary>
        /// Returns GetWillUnchargeClientCount's int. It is a separate BLL call from
        /// Client_GetHaveUnchargeClientCount.
        /// </summary>
        public int Client_GetWillUnchargeClientCount(int intApartmentInfoID) {
            using (BLL.BClient objBLLBClient = new BLL.BClient()) {
                return objBLLBClient.GetWillUnchargeClientCount(intApartmentInfoID);
            }
        }
        #endregion
        #region IParkUser 成员

        /// <summary>
        /// Inserts one car-park user entity. No ID is returned.
        /// </summary>
        public void ParkUser_Insert(Model.EntityParkUser objEntityParkUser) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                objBLLParkUser.InsertParkUser(objEntityParkUser);
            }
        }

        /// <summary>
        /// Returns all park users, with no apartment filter.
        /// </summary>
        public List<Model.EntityParkUser> ParkUser_GetList() {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                return objBLLParkUser.GetAll();
            }
        }

        /// <summary>
        /// Deletes by park-user ID. Unlike several other deletes, no operator name is passed.
        /// </summary>
        public void ParkUser_DeleteByID(int intParkUserID) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                objBLLParkUser.DeleteByParkUserID(intParkUserID);
            }
        }

        /// <summary>
        /// Single park user by ID.
        /// </summary>
        public Model.EntityParkUser ParkUser_GetByID(int intParkUserID) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                return objBLLParkUser.GetByParkUserID(intParkUserID);
            }
        }

        /// <summary>
        /// Forwards the whole entity to UpdateParkUser.
        /// </summary>
        public void ParkUser_Update(Model.EntityParkUser objEntityParkUser) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                objBLLParkUser.UpdateParkUser(objEntityParkUser);
            }
        }

        /// <summary>
        /// Eight filters, some nullable, reach GetViewParkUserList unchanged and in the same order.
        /// </summary>
        public List<Model.ViewParkUser> ParkUser_GetViewParkUserList(int intApartmentInfoID, Nullable<int> intParkAreaID, string strParkCode, string strHouseCode, string strCarOwnerName, string strCarMemo, Nullable<int> intParkStatus, string strCarLicence) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                return objBLLParkUser.GetViewParkUserList(intApartmentInfoID,intParkAreaID,strParkCode,strHouseCode,strCarOwnerName,strCarMemo,intParkStatus,strCarLicence);
            }
        }

        /// <summary>
        /// The park info and park user are added in one call, located by apartment and house code.
        /// The string returned by AddParkInfoAndUser is the result the client gets.
        /// </summary>
        public string ParkUser_AddParkInfoAndUser(int intApartmentInfoID, string strHouseCode, Model.EntityParkInfo AddedParkInfo, Model.EntityParkUser AddedParkUser) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                return objBLLParkUser.AddParkInfoAndUser(intApartmentInfoID, strHouseCode, AddedParkInfo, AddedParkUser);
            }
        }

        /// <summary>
        /// Lists all users of one parking space.
        /// </summary>
        public List<Model.EntityParkUser> ParkUser_GetListByParkInfoID(int intParkInfoID) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                return objBLLParkUser.GetListByParkInfoID(intParkInfoID);
            }
        }

        /// <summary>
        /// Edit counterpart of ParkUser_AddParkInfoAndUser, with the same arguments and a string
        /// result.
        /// </summary>
        public string ParkUser_EditParkInfoAndUser(int intApartmentInfoID, string strHouseCode, Model.EntityParkInfo EditedParkInfo, Model.EntityParkUser EditedParkUser) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                return objBLLParkUser.EditParkInfoAndUser(intApartmentInfoID, strHouseCode, EditedParkInfo, EditedParkUser);
            }
        }

        /// <summary>
        /// Marks the park user as current, mirroring Client_SetCurrentLiving for clients.
        /// </summary>
        public void ParkUser_SetCurrentLiving(int intParkUserID) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                objBLLParkUser.SetCurrentLiving(intParkUserID);
            }
        }

        //为区域内的车位排序
        public List<Model.ViewSortParkUser> ParkUser_GetSortParkUser(int intApartmentInfoID) {
            // Returns sortable rows for the apartment. The caller sends the chosen order back
            // through ParkUser_SortParkInfo.
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                return objBLLParkUser.GetSortParkUser(intApartmentInfoID);
            }
        }

        /// <summary>
        /// dicSort goes to SortParkInfo unchanged.
        /// </summary>
        public void ParkUser_SortParkInfo(Dictionary<int, int> dicSort) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                objBLLParkUser.SortParkInfo(dicSort);
            }
        }

        /// <summary>
        /// Sets one begin date on every park user ID in the list. The list is not checked for null
        /// or duplicates here.
        /// </summary>
        public void ParkUser_SetBatchBeginDate(List<int> listParkUserID, DateTime dtmBeginDate) {
            using (BLL.BParkUser objBLLParkUser = new BLL.BParkUser()) {
                objBLLParkUser.SetBatchBeginDate(listParkUserID,dtmBeginDate);
            }
        }

        /// <summary>
        /// Same shape as the begin-date batch, but sets the end date through SetBatchEndDate.
        /// </summary>
        public void ParkUser_SetBatchEndDate(List<int> listParkUserID, DateTime dtmEndDate) {
            using (BLL.BParkUser objBLLPark = new BLL.BParkUser()) {
                objBLLPark.SetBatchEndDate(listParkUserID, dtmEndDate);
            }
        }

        #endregion

        #region IChargeBatch 成员

        /// <summary>
        /// Clears charge batch data for one apartment, passing the operator name along.
        /// </summary>
        public void ChargeBatch_ClearChargeBatchData(string strOperateman, int intApartmentInfoID) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                objBLLChargeBatch.ClearChargeBatchData(strOperateman, intApartmentInfoID);
            }
        }

        /// <summary>
        /// Returns one batch together with its detail rows, as a single view object.
        /// </summary>
        public Model.ViewChargeBatchAndDetail ChargeBatch_GetChargeBatchAndDetail(int intChargeBatchID) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                return objBLLChargeBatch.GetChargeBatchAndDetail(intChargeBatchID);
            }
        }

        /// <summary>
        /// Two ID lists select which batch details and prepay details to undo from the old batch.
        /// dtmOperateDate is nullable and forwarded as-is, and UndoCharge's int is returned.
        /// </summary>
        public int ChargeBatch_UndoCharge(int intOldChargeBatchID, List<int> listChargeBatchDetailID, List<int> listChargePrepayDetailID, string strOperateMan, Nullable<DateTime> dtmOperateDate, string strReturnReason) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                return objBLLChargeBatch.UndoCharge(intOldChargeBatchID, listChargeBatchDetailID, listChargePrepayDetailID, strOperateMan, dtmOperateDate, strReturnReason);
            }
        }

        /// <summary>
        /// The rows and the apartment ID go to ImportChargedInfoFromExcel, and its
        /// Dictionary&lt;int, string&gt; result is returned unchanged.
        /// </summary>
        public Dictionary<int, string> ChargeBatch_ImportChargedInfoFromExcel(int intApartmentInfoID, List<Model.ViewImportChargedInfo> listViewImportChargedInfo) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                return objBLLChargeBatch.ImportChargedInfoFromExcel(intApartmentInfoID, listViewImportChargedInfo);
            }
        }

        /// <summary>
        /// Overwrites the batch's date, pay way, ticket type, serial, memo and operator through one
        /// EditChargeBatch call. No result is returned.
        /// </summary>
        public void ChargeBatch_EditChargeBatch(int intChargeBatchID, DateTime dtmOperateDate, int intPayWay, int intTicketType, string strPrintSn, string strBatchMemo, string strOperateMan) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                objBLLChargeBatch.EditChargeBatch(intChargeBatchID, dtmOperateDate, intPayWay, intTicketType, strPrintSn, strBatchMemo, strOperateMan);
            }
        }

        /// <summary>
        /// Submits the listed batches for audit. ChargeBatch_CancelSubmit undoes this step.
        /// </summary>
        public void ChargeBatch_SubmitAudit(List<int> listChargeBatchID) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                objBLLChargeBatch.SubmitAudit(listChargeBatchID);
            }
        }

        /// <summary>
        /// Withdraws the listed batches from audit through CancelSubmit.
        /// </summary>
        public void ChargeBatch_CancelSubmit(List<int> listChargeBatchID) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                objBLLChargeBatch.CancelSubmit(listChargeBatchID);
            }
        }

        /// <summary>
        /// Passes the audit for the listed batches, recording the memo and audit code.
        /// Report_GetViewAuditByCode later looks batches up by that code.
        /// </summary>
        public void ChargeBatch_AuditPass(List<int> listChargeBatchID, string strAuditMemo, string strAuditCode) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                objBLLChargeBatch.AuditPass(listChargeBatchID, strAuditMemo, strAuditCode);
            }
        }

        /// <summary>
        /// Returns the listed batches from audit with a memo. Unlike ChargeBatch_AuditPass, no
        /// audit code is taken.
        /// </summary>
        public void ChargeBatch_AuditReturned(List<int> listChargeBatchID, string strAuditMemo) {
            using (BLL.BChargeBatch objBLLChargeBatch = new BLL.BChargeBatch()) {
                objBLLChargeBatch.AuditReturned(listChargeBatchID, strAuditMemo);
            }
        }

        /// <summary>
        /// Records a charge for one client up to dtmChargeEndDate, together with an external
        /// transaction_id string. No result is returned, so failure shows only as a fault.
        /// </summary>
        public void ChargeBatch_DoEllavioCharge(int intClientID, DateTime dtmChargeEndDate, string transaction_id) {
            using(BLL.BChargeBatch objBLLChargeBatch=new BLL.BChargeBatch()){
                objBLLChargeBatch.DoEllavioCharge(intClientID, dtmChargeEndDate, transaction_id);
            }
        }

        #endregion

        #region ISystemVariable 成员

        /// <summary>
        /// Single system variable by ID.
        /// </summary>
        public Model.EntitySystemVariable SystemVariable_GetBySystemVariableID(int intSystemVariableID) {
            using (BLL.BSystemVariable objBLLSystemVariable = new BLL.BSystemVariable()) {
                return objBLLSystemVariable.GetBySystemVariableID(intSystemVariableID);
            }
        }

        /// <summary>
        /// Forwards the entity to UpdateSystemVariable.
        /// </summary>
        public void SystemVariable_Update(Model.EntitySystemVariable objEntitySystemVariable) {
            using (BLL.BSystemVariable objBLLSystemVariable = new BLL.BSystemVariable()) {
                objBLLSystemVariable.UpdateSystemVariable(objEntitySystemVariable);
            }
        }
        #endregion

        #region IParkInfo 成员

        /// <summary>
        /// Inserts one parking space entity.
        /// </summary>
        public void ParkInfo_Insert(Model.EntityParkInfo objEntityParkInfo) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                objBLLParkInfo.InsertParkInfo(objEntityParkInfo);
            }
        }

        /// <summary>
        /// Returns all parking spaces, with no apartment filter.
        /// </summary>
        public List<Model.EntityParkInfo> ParkInfo_GetList() {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                return objBLLParkInfo.GetAll();
            }
        }

        /// <summary>
        /// Calls the same BLL method, DeleteByParkInfoID, as ParkInfo_DeleteByParkInfoID, so the
        /// two operations behave the same.
        /// </summary>
        public void ParkInfo_DeleteByID(int intParkInfoID) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                objBLLParkInfo.DeleteByParkInfoID(intParkInfoID);
            }
        }

        /// <summary>
        /// Single parking space by ID.
        /// </summary>
        public Model.EntityParkInfo ParkInfo_GetByID(int intParkInfoID) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                return objBLLParkInfo.GetByParkInfoID(intParkInfoID);
            }
        }

        /// <summary>
        /// Forwards the whole entity to UpdateParkInfo.
        /// </summary>
        public void ParkInfo_Update(Model.EntityParkInfo objEntityParkInfo) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                objBLLParkInfo.UpdateParkInfo(objEntityParkInfo);
            }
        }

        /// <summary>
        /// Same BLL call as ParkInfo_DeleteByID, exposed under a second operation name.
        /// </summary>
        public void ParkInfo_DeleteByParkInfoID(int intParkInfoID) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                objBLLParkInfo.DeleteByParkInfoID(intParkInfoID);
            }
        }
        
        /// <summary>
        /// List form of the delete, which calls DeleteByParkInfoIDs once instead of once per ID.
        /// </summary>
        public void ParkInfo_DeleteByParkInfoIDs(List<int> listParkInfoID) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                objBLLParkInfo.DeleteByParkInfoIDs(listParkInfoID);
            }
        }

        /// <summary>
        /// Applies one decFloorArea to every listed space. No range check happens here.
        /// </summary>
        public void ParkInfo_SetBatchFloorArea(List<int> listParkInfoID, decimal decFloorArea) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                objBLLParkInfo.SetBatchFloorArea(listParkInfoID, decFloorArea);
            }
        }

        /// <summary>
        /// Sets one status int on every listed space. The int is not mapped or checked here.
        /// </summary>
        public void ParkInfo_SetBatchParkInfoStatus(List<int> listParkInfoID, int intParkStatus) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                objBLLParkInfo.SetBatchParkInfoStatus(listParkInfoID, intParkStatus);
            }
        }

        /// <summary>
        /// Moves every listed space into the given park area.
        /// </summary>
        public void ParkInfo_SetBatchAreaID(List<int> listParkInfoID, int intParkAreaID) {
            using (BLL.BParkInfo objBLLParkInfo = new BLL.BParkInfo()) {
                objBLLParkInfo.SetBatchAreaID(listParkInfoID, intParkAreaID);
            }
        }

        #region 导入车位
        /// <summary>
        /// Returns the existing parking codes for the apartment, which ParkInfo_ImportPark's
        /// callers can compare against before importing.
        /// </summary>
        public List<string> ParkInfo_GetParkCodes(int intApartmentInfoID) {
            using (BLL.BParkInfo objBLLPark = new BLL.BParkInfo()) {
                return objBLLPark.GetParkCodes(intApartmentInfoID);                
            }
        }
        /// <summary>
        /// Hands the import rows and the apartment ID to ImportPark. Nothing is returned, so
        /// per-row outcomes are not reported back by this call.
        /// </summary>
        public void ParkInfo_ImportPark(List<Model.ViewParkImport> listParkImport, int intApartmentInfoID) {
            using (BLL.BParkInfo objBLLPark = new BLL.BParkInfo()) {
                objBLLPark.ImportPark(listParkImport, intApartmentInfoID);
            }
        }

        #endregion
        #endregion

        #region IHouse 成员

        /// <summary>
        /// Inserts one house entity.
        /// </summary>
        public void House_Insert(Model.EntityHouse objEntityHouse) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.InsertHouse(objEntityHouse);
            } 
        }

        /// <summary>
        /// Returns all houses, with no apartment filter.
        /// </summary>
        public List<Model.EntityHouse> House_GetList() {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                return objBLLHouse.GetAll();
            }
        }

        /// <summary>
        /// The operator name goes with the house ID to DeleteByHouseID.
        /// </summary>
        public void House_DeleteByID(string strOperateman, int intHouseID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.DeleteByHouseID(strOperateman, intHouseID);
            }
        }

        /// <summary>
        /// Single house by ID.
        /// </summary>
        public Model.EntityHouse House_GetByID(int intHouseID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                return objBLLHouse.GetByHouseID(intHouseID);
            }
        }

        /// <summary>
        /// Update without an operator name, unlike the batch area setters below.
        /// </summary>
        public void House_Update(Model.EntityHouse objEntityHouse) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.UpdateHouse(objEntityHouse);
            }
        }

        /// <summary>
        /// Returns the existing house codes for one apartment.
        /// </summary>
        public List<string> House_GetCodes(int intApartmentInfoID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                return objBLLHouse.GetHouseCodes(intApartmentInfoID);
            }
        }
        
        /// <summary>
        /// Count over all houses, with no apartment filter, returned unchanged from GetTotalCount.
        /// </summary>
        public int House_GetTotalCount() {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                return objBLLHouse.GetTotalCount();
            }
        }

        /// <summary>
        /// Imports clients for one apartment from the given rows, with the operator name first. No
        /// per-row result is returned.
        /// </summary>
        public void House_ImportClient(string strOperateman, List<Model.ViewClientImport> listClientImport, int intApartmentInfoID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.ImportClient(strOperateman, listClientImport, intApartmentInfoID);
            }
        }

        /// <summary>
        /// List form of the house delete, with the operator name passed along.
        /// </summary>
        public void House_DeleteByHouseIDs(string strOperateman, List<int> listHouseID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.DeleteByHouseIDs(strOperateman, listHouseID);
            }
        }

        /// <summary>
        /// intExcludeHouseID may be null or hold an ID. Either way it reaches IsExistHousecode
        /// unchanged with the code and the apartment.
        /// </summary>
        public bool House_IsExistHousecode(string strHouseCode, int intApartmentInfoID, Nullable<int> intExcludeHouseID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                return objBLLHouse.IsExistHousecode(strHouseCode, intApartmentInfoID, intExcludeHouseID);
            }
        }

        /// <summary>
        /// Finds the house belonging to a client, the reverse of Client_GetListByHouseID.
        /// </summary>
        public Model.EntityHouse House_GetHouseByClientID(int intClientID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                return objBLLHouse.GetHouseByClientID(intClientID);
            }
        }

        /// <summary>
        /// Sets one building status on every listed house. No operator name is taken.
        /// </summary>
        public void House_SetBatchBuildingStatus(List<int> listHouseID, int intBuildingStatus) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.SetBatchBuildingStatus(listHouseID, intBuildingStatus);
            }
        }


        /// <summary>
        /// Applies one floor area to every listed house, with the operator name passed first.
        /// </summary>
        public void House_SetBatchFloorArea(string strOperateman, List<int> listHouseID, decimal decFloorArea) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.SetBatchFloorArea(strOperateman, listHouseID, decFloorArea);
            }
        }

        /// <summary>
        /// Same shape as the floor-area setter, but writes the inside area.
        /// </summary>
        public void House_SetBatchInsideArea(string strOperateman, List<int> listHouseID, decimal decInsideArea) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.SetBatchInsideArea(strOperateman, listHouseID, decInsideArea);
            }
        }

        /// <summary>
        /// Same shape again, writing the shared area through SetBatchSharedArea.
        /// </summary>
        public void House_SetBatchSharedArea(string strOperateman, List<int> listHouseID, decimal decSharedArea) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.SetBatchSharedArea(strOperateman, listHouseID, decSharedArea);
            }
        }

        /// <summary>
        /// Returns the building status list for the apartment.
        /// </summary>
        public List<Model.ViewBuildingStatus> House_GetBuildingStatusList(int intApartmentInfoID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                return objBLLHouse.GetBuildingStatusList(intApartmentInfoID);
            }
        }

        /// <summary>
        /// Moves every listed house into the given building.
        /// </summary>
        public void House_SetBatchBuildingID(List<int> listHouseID, int intBuildingID) {
            using (BLL.BHouse objBLLHouse = new BLL.BHouse()) {
                objBLLHouse.SetBatchBuildingID(listHouseID, intBuildingID);
            }
        }
        #endregion

        #region IFileManage 成员

        /// <summary>
        /// There is no using block here: GetStream is a static BLL method, so no BLL instance is
        /// created or disposed.
        /// </summary>
        public Stream FileManage_GetStream(string strFileName) {
            // The stream is returned open. Disposing it here would close it before WCF reads it
            // into the response; by default WCF disposes returned objects after sending.
            return BLL.BFileManage.GetStream(strFileName);
        }

        #endregion

        #region IClientEllavioRelated 成员

        /// <summary>
        /// Looks up by a resident ID string together with an address IDs string. Both are forwarded
        /// without parsing.
        /// </summary>
        public Model.EntityClientEllavioRelated ClientEllavioRelated_GetByResidentID(string strResidentId, string strAddressIds) {
            using (BLL.BClientEllavioRelated objBLLClientEllavioRelated = new BLL.BClientEllavioRelated()) {
                return objBLLClientEllavioRelated.GetByResidentID(strResidentId,strAddressIds);
            }
        }

        /// <summary>
        /// Binds a resident to a house code within an apartment and returns the string result of
        /// the BLL call unchanged.
        /// </summary>
        public string ClientEllavioRelated_BindResidentToGalderix(int intApartmentInfoID, string strResidentId, string strHouseCode, string strAddressIds) {
            using (BLL.BClientEllavioRelated objBLLClientEllavioRelated = new BLL.BClientEllavioRelated()) {
                return objBLLClientEllavioRelated.BindResidentToGalderix(intApartmentInfoID, strResidentId, strHouseCode, strAddressIds);
            }
        }

        /// <summary>
        /// Reverse of the bind operation. It takes the same resident and address strings, but no
        /// apartment or house code.
        /// </summary>
        public string ClientEllavioRelated_UnbindResidentFromGalderix(string strResidentId, string strAddressIds) {
            using (BLL.BClientEllavioRelated objBLLClientEllavioRelated = new BLL.BClientEllavioRelated()) {
                return objBLLClientEllavioRelated.UnbindResidentFromGalderix(strResidentId,strAddressIds);
            }
        }

        /// <summary>
        /// Returns the bound house codes for a list of resident IDs, as built by GetBindHouseCode.
        /// </summary>
        public List<string> ClientEllavioRelated_GetBindHouseCode(List<string> listResidentId) {
            using (BLL.BClientEllavioRelated objBLLClientEllavioRelated = new BLL.BClientEllavioRelated()) {
                return objBLLClientEllavioRelated.GetBindHouseCode(listResidentId);
            }
        }

        /// <summary>
        /// Lists every relation entity for one resident ID string.
        /// </summary>
        public List<Model.EntityClientEllavioRelated> ClientEllavioRelated_GetClientListByResidentID(string strResidentId) {
            using (BLL.BClientEllavioRelated objBLLClientEllavioRelated = new BLL.BClientEllavioRelated()) {
                return objBLLClientEllavioRelated.GetClientListByResidentID(strResidentId);
            }
        }

        #endregion

        #region IParkArea 成员

        /// <summary>
        /// Inserts one park area entity.
        /// </summary>
        public void ParkArea_Insert(Model.EntityParkArea objEntityParkArea) {
            using (BLL.BParkArea objBLLParkArea = new BLL.BParkArea()) {
                objBLLParkArea.InsertParkArea(objEntityParkArea);
            }
        }

        /// <summary>
        /// Returns all park areas, with no apartment filter. Compare
        /// ParkArea_GetParkAreaByApartmentInfoID.
        /// </summary>
        public List<Model.EntityParkArea> ParkArea_GetList() {
            using (BLL.BParkArea objBLLParkArea = new BLL.BParkArea()) {
                return objBLLParkArea.GetAll();
            }
        }

        /// <summary>
        /// The operator name goes with the area ID to DeleteByParkAreaID.
        /// </summary>
        public void ParkArea_DeleteByID(string strOperateman, int intParkAreaID) {
            using (BLL.BParkArea objBLLParkArea = new BLL.BParkArea()) {
                objBLLParkArea.DeleteByParkAreaID(strOperateman, intParkAreaID);
            }
        }

        /// <summary>
        /// Single park area by ID.
        /// </summary>
        public Model.EntityParkArea ParkArea_GetByID(int intParkAreaID) {
            using (BLL.BParkArea objBLLParkArea = new BLL.BParkArea()) {
                return objBLLParkArea.GetByParkAreaID(intParkAreaID);
            }
        }

        /// <summary>
        /// Forwards the entity to UpdateParkArea.
        /// </summary>
        public void ParkArea_Update(Model.EntityParkArea objEntityParkArea) {
            using (BLL.BParkArea objBLLParkArea = new BLL.BParkArea()) {
                objBLLParkArea.UpdateParkArea(objEntityParkArea);
            }
        }
        /// <summary>
        /// Apartment-scoped version of the park area list.
        /// </summary>
        public List<Model.EntityParkArea> ParkArea_GetParkAreaByApartmentInfoID(int intApartmentInfoID) {
            using (BLL.BParkArea objBLLParkArea = new BLL.BParkArea()) {
                return objBLLParkArea.GetParkAreaByApartmentInfoID(intApartmentInfoID);
            }
        }

        /// <summary>
        /// dicSort goes to SortParkArea unchanged.
        /// </summary>
        public void ParkArea_SortParkArea(Dictionary<int, int> dicSort) {
            using (BLL.BParkArea objBLLParkArea = new BLL.BParkArea()) {
                objBLLParkArea.SortParkArea(dicSort);
            }
        }

        /// <summary>
        /// Clears parking information for the apartment through the park-area BLL class, without an
        /// operator name.
        /// </summary>
        public void ParkArea_ClearParkInfo(int intApartmentInfoID) {
            using (BLL.BParkArea objBLLParkArea = new BLL.BParkArea()) {
                objBLLParkArea.ClearParkInfo(intApartmentInfoID);
            }
        }

        #endregion

        #region IClientChargeSettingRelation 成员

        /// <summary>
        /// Inserts one client-to-charge-setting relation.
        /// </summary>
        public void ClientChargeSettingRelation_Insert(Model.EntityClientChargeSettingRelation objEntityClientChargeSettingRelation) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                objBLL.InsertClientChargeSettingRelation(objEntityClientChargeSettingRelation);
            }
        }

        /// <summary>
        /// Returns all relations, with no client or apartment filter.
        /// </summary>
        public List<Model.EntityClientChargeSettingRelation> ClientChargeSettingRelation_GetList() {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                return objBLL.GetAll();
            }
        }

        /// <summary>
        /// The third argument, true, is fixed here and cannot be changed by the client. Every
        /// delete through this operation passes that value to
        /// DeleteByClientChargeSettingRelationID.
        /// </summary>
        public void ClientChargeSettingRelation_DeleteByID(string strOperateman, int intClientChargeSettingRelationID) {
            using(BLL.BClientChargeSettingRelation objBLL=new BLL.BClientChargeSettingRelation()){
                objBLL.DeleteByClientChargeSettingRelationID(strOperateman, intClientChargeSettingRelationID, true);
            }
        }

        /// <summary>
        /// Single relation by ID.
        /// </summary>
        public Model.EntityClientChargeSettingRelation ClientChargeSettingRelation_GetByID(int intClientChargeSettingRelationID) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                return objBLL.GetByClientChargeSettingRelationID(intClientChargeSettingRelationID);
            }
        }

        /// <summary>
        /// Forwards the entity to UpdateClientChargeSettingRelation.
        /// </summary>
        public void ClientChargeSettingRelation_Update(Model.EntityClientChargeSettingRelation objEntityClientChargeSettingRelation) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                objBLL.UpdateClientChargeSettingRelation(objEntityClientChargeSettingRelation);
            }
        }

        /// <summary>
        /// Returns the extended relation type for one client, built by GetRelationExtByClientID.
        /// </summary>
        public List<Model.EntityClientChargeSettingRelationExt> ClientChargeSettingRelation_GetByClientID(int intClientID) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                return objBLL.GetRelationExtByClientID(intClientID);
            }
        }

        /// <summary>
        /// List form of the relation delete, calling DeleteByRelationIDs. It does not take the
        /// fixed flag that the single delete passes.
        /// </summary>
        public void ClientChargeSettingRelation_DeleteByRelationIDs(string strOperateman, List<int> listClientChargeSettingRelationID) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                objBLL.DeleteByRelationIDs(strOperateman, listClientChargeSettingRelationID);
            }
        }

        /// <summary>
        /// Sets one charge start day on every listed relation.
        /// </summary>
        public void ClientChargeSettingRelation_BatchEditChargeStartDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime dtmChargeStartDay) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                objBLL.BatchEditChargeStartDay(strOperateman, listClientChargeSettingRelationID, dtmChargeStartDay);
            }
        }

        /// <summary>
        /// The end day is nullable. Null is forwarded unchanged to BatchEditChargeEndDay.
        /// </summary>
        public void ClientChargeSettingRelation_BatchEditChargeEndDay(string strOperateman, List<int> listClientChargeSettingRelationID, Nullable<DateTime> dtmChargeEndDay) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                objBLL.BatchEditChargeEndDay(strOperateman, listClientChargeSettingRelationID, dtmChargeEndDay);
            }
        }

        #region 从Excel导入不记账时间段
        /// <summary>
        /// The rows and the apartment go to ImportRelationFromExcel, and its Dictionary&lt;int,
        /// string&gt; result is returned unchanged.
        /// </summary>
        public Dictionary<int, string> ClientChargeSettingRelation_ImportRelationFromExcel(int intApartmentInfoID, List<Model.ViewImportUnChargeByDate> listViewImportUnCharge) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                return objBLL.ImportRelationFromExcel(intApartmentInfoID, listViewImportUnCharge);
            }
        }

        #endregion

        #endregion

        #region IClientChargeSettingRelation 成员

        /// <summary>
        /// Points every listed relation at one new charge setting detail ID.
        /// </summary>
        public void ClientChargeSettingRelation_BatchEditChargeSettingDetailID(string strOperateman, List<int> listClientChargeSettingRelationID, int intNewChargeSettingDetailID) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                objBLL.BatchEditChargeSettingDetailID(strOperateman, listClientChargeSettingRelationID, intNewChargeSettingDetailID);
            }
        }

        /// <summary>
        /// Old and new detail IDs are both int and are forwarded in that order, so swapping them
        /// compiles but reverses the change. The start date and the building list go along to
        /// AdjustChargeSettingDetai.
        /// </summary>
        public void ClientChargeSettingRelation_AdjustChargeSettingDetai(int intOldChargeSettingDetailID, int intNewChargeSettingDetailID, DateTime dtmStartDate, List<int> listBuildingIDs) {
            using (BLL.BClientChargeSettingRelation objBLL = new BLL.BClientChargeSettingRelation()) {
                objBLL.AdjustChargeSettingDetai(intOldChargeSettingDetailID, intNewChargeSettingDetailID, dtmStartDate, listBuildingIDs);
            }
        }

        #endregion

        #region IUncharge 成员
        /// <summary>
        /// Clears uncharge records for one apartment, with the operator name passed first.
        /// </summary>
        public void Uncharge_ClearUnCharge(string strOperateman, int intApartmentInfoID) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                objBLL.ClearUnCharge(strOperateman, intApartmentInfoID);
            }
        }

        /// <summary>
        /// Eight filters, several nullable, reach GetViewUnchargeList unchanged. The list parameter
        /// named ListChargeSettingID is passed in the third position.
        /// </summary>
        public List<Model.ViewUnCharge> Uncharge_GetViewUnchargeList(int intApartmentInfoID, List<int> listBuildingID, List<int> ListChargeSettingID, Nullable<int> intYearMonth, Nullable<int> intChargeType, string strHouseCode, Nullable<int> intUnChargeID, Nullable<DateTime> dtmInputDate) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                return objBLL.GetViewUnchargeList(intApartmentInfoID, listBuildingID, ListChargeSettingID, intYearMonth, intChargeType, strHouseCode, intUnChargeID, dtmInputDate);
            }
        }

        /// <summary>
        /// Thirteen arguments pass straight through to AddBatch. The unit price, count type,
        /// period, money and dates are nullable, and null values are forwarded as null.
        /// </summary>
        public void Uncharge_AddBatch(bool blnIsPrepay, string strHouseCode, int intApartmentInfoID, List<int> listBuildingID, List<int> listClientID, int intChargeSettingID, Nullable<decimal> decUnitPrice, Nullable<Model.EntityUnCharge.EnumCountType> enumCountType, Nullable<decimal> decPeriod, Nullable<decimal> decShouldMoney, Nullable<DateTime> dtmStartDate, Nullable<DateTime> dtmEndDate, string strMemo) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                objBLL.AddBatch(blnIsPrepay,strHouseCode,intApartmentInfoID,listBuildingID,listClientID,intChargeSettingID,decUnitPrice,enumCountType,decPeriod,decShouldMoney,dtmStartDate,dtmEndDate,strMemo);
            }
        }

        /// <summary>
        /// List form of the uncharge delete.
        /// </summary>
        public void Uncharge_DeleteByIDs(List<int> listUnChargeID) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                objBLL.DeleteByIDs(listUnChargeID);
            }
        }

        /// <summary>
        /// Single delete by uncharge ID.
        /// </summary>
        public void Uncharge_DeleteByUnChargeID(int intUnChargeID) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                objBLL.DeleteByUnChargeID(intUnChargeID);
            }
        }

        /// <summary>
        /// Update returns a view object produced by UpdateUnCharge instead of void, so the client
        /// gets the stored state back in the same call.
        /// </summary>
        public Model.ViewUnCharge Uncharge_UpdateUnCharge(Model.EntityUnCharge objEntityUnCharge) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                return objBLL.UpdateUnCharge(objEntityUnCharge);
            }
        }

        /// <summary>
        /// Single uncharge entity by ID.
        /// </summary>
        public Model.EntityUnCharge Uncharge_GetByUnChargeID(int intUnChargeID) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                return objBLL.GetByUnChargeID(intUnChargeID);
            }
        }

        #region 从Excel导入不记账金额
        /// <summary>
        /// The rows and the apartment go to ImportUnchargeFromExcel, and its Dictionary&lt;int,
        /// string&gt; result is returned unchanged.
        /// </summary>
        public Dictionary<int, string> Uncharge_ImportUnchargeFromExcel(int intApartmentInfoID, List<Model.ViewImportUnChargeByMoney> listViewImportUnCharge) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                return objBLL.ImportUnchargeFromExcel(intApartmentInfoID, listViewImportUnCharge);
            }
        }
        #endregion

        #region 清接口用的无需收费记录
        /// <summary>
        /// Adds one uncharge entity through AddUnCharge, as opposed to the multi-client
        /// Uncharge_AddBatch.
        /// </summary>
        public void Uncharge_AddUnCharge(Model.EntityUnCharge objEntityUnCharge) {
            using (BLL.BUnCharge objBLL = new BLL.BUnCharge()) {
                objBLL.AddUnCharge(objEntityUnCharge);
            }
        }
        #endregion
        #endregion

        #region IReport 成员

        public List<Model.ViewChargedHistory> Report_GetChargedHistory(int intApartmentInfoID, Nullable<DateTime> dtmOperateStartDate, Nullable<DateTime> dtmOperateEndDate, string strPrintSn,
            List<int> listBuildingID, List<int> listChargeSettingID, string strOperatorName, string strHouseCode, string strClientName, Nullable<int> intClientID, Nullable<int> intChargeStatus,
            string strOuterClientName, List<int> listPayWayID, Model.ViewChargedHistory.OrderyWay enumOrderWay, Nullable<int> intCompanyID, Nullable<int> intTicketType, List<int> listAuditStatus, Nullable<DateTime> dtmStartDateFrom, Nullable<DateTime> dtmStartDateTo, string strBatchMemo) {
            // Twenty filters pass through in the same order, including the enumOrderWay enum. Any
            // null or empty filter is interpreted by GetChargedHistory, since nothing is defaulted
            // here.
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetChargedHistory(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, strPrintSn, listBuildingID, listChargeSettingID, strOperatorName, strHouseCode, strClientName, intClientID, intChargeStatus,
                    strOuterClientName, listPayWayID, enumOrderWay, intCompanyID, intTicketType, listAuditStatus, dtmStartDateFrom, dtmStartDateTo, strBatchMemo);
            }
        }

        public List<Model.ViewSettingByMonth> Report_GetViewSettingByMonth(int intApartmentInfoID, List<int> listBuildingID, List<int> listChargeSettingID, int intStartYearMonth, int intEndYearMonth, Nullable<Model.ViewSettingByMonth.ChargeStatus> enumChargeStatus, DateTime dtmOperateEndDate) {
            // The start and end year-months are plain ints with no ordering check. The nullable
            // status enum and dtmOperateEndDate go to GetViewSettingByMonth unchanged.
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewSettingByMonth(intApartmentInfoID, listBuildingID, listChargeSettingID, intStartYearMonth, intEndYearMonth, enumChargeStatus, dtmOperateEndDate);
            }
        }

        public Model.ViewChargeSettingByMonthDetail Report_GetViewChargeSettingByMonthDetail(int intClientID, int intYearMonth, int intChargeSettingID) {
            // Detail for one client, one year-month and one charge setting.
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewChargeSettingByMonthDetail(intClientID, intYearMonth, intChargeSettingID);
            }
        }

        public List<Model.ViewMoneyByDay> Report_GetViewMoneyByDay(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, string strOperateMan, List<int> listAuditStatus, Model.ViewMoneyByDay.DisplayWay enumDisplayWay) {
            // The nine arguments, ending with the display-way enum, reach GetViewMoneyByDay
            // unchanged.
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewMoneyByDay(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayWayID, strOperateMan, listAuditStatus, enumDisplayWay);                
            }
        }

        /// <summary>
        /// Takes only the two dates and no apartment ID, so GetViewMoneyByDayAndApartment is not
        /// scoped to one apartment by this call.
        /// </summary>
        public List<Model.ViewMoneyByDay> Report_GetViewMoneyByDayAndApartment(DateTime dtmStartDay, DateTime dtmEndDay) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewMoneyByDayAndApartment(dtmStartDay, dtmEndDay);
            }
        }

        /// <summary>
        /// Per-building money over a date range. The three filter lists are forwarded unchanged.
        /// </summary>
        public List<Model.ViewMoneyByBuilding> Report_GetViewMoneyByBuilding(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewMoneyByBuilding(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayWayID);
            }
        }

        /// <summary>
        /// The memo string and the two nullable start-date bounds reach GetExemptDetail as given.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetExemptDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus, Nullable<DateTime> dtmStartDateFrom, Nullable<DateTime> dtmStartDateTo, string strExemptMemo) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetExemptDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, listPayID, listAuditStatus, dtmStartDateFrom, dtmStartDateTo, strExemptMemo);                
            }
        }

        #region 用差额记录报表
        /// <summary>
        /// The two nullable bounds sit between the required dates and the lists, matching the order
        /// of GetUseAccountDetail.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetUseAccountDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, Nullable<DateTime> dtmStartDateFrom, Nullable<DateTime> dtmStartDateTo, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listPayID, List<int> listAuditStatus) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetUseAccountDetail(intApartmentInfoID, dtmStart, dtmEnd, dtmStartDateFrom, dtmStartDateTo, listChargeSettingID, listBuildingID, strHouseCode, listPayID, listAuditStatus);
            }
        }
        #endregion
        /// <summary>
        /// Seven arguments reach GetLateFeeDetail in the same order.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetLateFeeDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetLateFeeDetail(intApartmentInfoID,dtmStart,dtmEnd,listChargeSettingID,listBuildingID,listPayID,listAuditStatus);
            }
        }

        /// <summary>
        /// A null is fixed in by this method as the argument before the out parameter, so clients
        /// can never supply that value. strError is assigned by GetUnChargeList and handed back as
        /// the out value.
        /// </summary>
        public List<Model.ViewChargeItem> Report_GetUnChargeList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listBuildingStatus, Nullable<int> intCompanyID, string strClientName, bool blnIgnorePeridType, out string strError) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetUnChargeList(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, strHouseCode, listBuildingStatus, intCompanyID, strClientName, blnIgnorePeridType,null,out strError);
            }
        }

        /// <summary>
        /// Paged query: the page index and size are forwarded unchecked, and intTotalResult is
        /// filled by the BLL through its own out parameter.
        /// </summary>
        public List<Model.ViewChargeItem> Report_GetUnChargeEllavioList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, int intOrderyWay, int intPageIndex, int intPageSzie, string strHouseCode, string strClientName, out int intTotalResult) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetUnChargeEllavioList(intApartmentInfoID, dtmStart, dtmEnd, intOrderyWay, intPageIndex, intPageSzie, strHouseCode, strClientName, out intTotalResult);
            }
        }

        /// <summary>
        /// Rates over a charge period, cut off by dtmOperateEndDate. The three lists are forwarded
        /// unchanged.
        /// </summary>
        public List<Model.ViewChargeRate> Report_GetViewChargeRate(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewChargeRate(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus);
            }
        }

        /// <summary>
        /// Date-only version with no apartment ID, forwarded to GetViewChargeRateByApartment.
        /// </summary>
        public List<Model.ViewChargeRate> Report_GetViewChargeRateByApartment(DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewChargeRateByApartment(dtmStartDate, dtmEndDate, dtmOperateEndDate);
            }
        }

        /// <summary>
        /// Two trailing nulls are fixed in by this method, so clients cannot supply those BLL
        /// arguments through this operation.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetChargeRate_Charged_Detail(int intApartmentInfoID, Nullable<DateTime> dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetChargeRate_Charged_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus, null,null);
            }
        }

        /// <summary>
        /// Like Report_GetChargeRate_Charged_Detail, with an added operate begin date and the same
        /// two trailing nulls fixed in.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetChargeRate_Charged_DetailByOperateSpan(int intApartmentInfoID, Nullable<DateTime> dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetChargeRate_Charged_DetailByOperateSpan(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateBeginDate,dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus,null,null);
            }
        }

        /// <summary>
        /// Prepay detail over a date range. The filters are forwarded as given.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetPrepayDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetPrepayDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID);
            }
        }

        /// <summary>
        /// The items to message, the text and the sender go to SendUnchargeSms, and its string
        /// result is returned.
        /// </summary>
        public string Report_SendUnchargeSms(string strSenderName, int intApartmentInfoID, List<Model.ViewChargeItem> listViewChargeItem, string strMsgContent) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.SendUnchargeSms(strSenderName, intApartmentInfoID, listViewChargeItem, strMsgContent);
            }
        }

        /// <summary>
        /// Two nullable send dates and three string filters reach GetMsgLogList unchanged.
        /// </summary>
        public List<Model.EntityMsgLog> Report_GetMsgLogList(int intApartmentInfoID, string strSenderName, string strReceiverName, Nullable<DateTime> dtmSendStartDate, Nullable<DateTime> dtmSendEndDate, string strContent) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetMsgLogList(intApartmentInfoID, strSenderName, strReceiverName, dtmSendStartDate, dtmSendEndDate, strContent);
            }
        }

        /// <summary>
        /// Deletes the listed message log IDs. No result is returned.
        /// </summary>
        public void Report_DeleteMsgLog(List<int> listMsgLogID) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                objBLL.DeleteMsgLog(listMsgLogID);
            }
        }

        /// <summary>
        /// intClientID is nullable and forwarded as-is, alongside the house code filter.
        /// </summary>
        public List<Model.ViewShouldCharge> Report_GetChargeRate_ShouldCharge_Detail(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, Nullable<int> intClientID, List<int> listBuildingStatus, string strHouseCode) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetChargeRate_ShouldCharge_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, intClientID, listBuildingStatus, strHouseCode);
            }
        }

        /// <summary>
        /// Per-apartment client account view list. It takes no client filter, unlike
        /// ClientAccount_GetViewClientAccount.
        /// </summary>
        public List<Model.ViewClientAccount> Report_GetViewClientAccountList(int intApartmentInfoID) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewClientAccountList(intApartmentInfoID);
            }
        }

        #region 用周期交费数查询
        /// <summary>
        /// Two separate date ranges, one for charges and one for periods, plus four lists, reach
        /// GetViewMoneyByPeriod unchanged.
        /// </summary>
        public List<Model.ViewMoneyByPeriod> Report_GetViewMoneyByPeriod(int intApartmentInfoID, DateTime dtmChargeStartDay, DateTime dtmChargeEndDay, DateTime dtmPeriodStartDay, DateTime dtmPeridEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewMoneyByPeriod(intApartmentInfoID, dtmChargeStartDay, dtmChargeEndDay, dtmPeriodStartDay, dtmPeridEndDay, listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus);
            }
        }

        /// <summary>
        /// Detail counterpart to Report_GetViewMoneyByPeriod, but here the period bounds are
        /// nullable.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetViewMoneyByPeriod_Detail(int intApartmentInfoID, DateTime dtmOperateStartDate, DateTime dtmOperateEndDate, Nullable<DateTime> dtmPeriodStartDay, Nullable<DateTime> dtmPeriodEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewMoneyByPeriod_Detail(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, dtmPeriodStartDay, dtmPeriodEndDay, listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus);
            }
        }
        #endregion
        #region 按住户分类的交费数查询
        /// <summary>
        /// Per-client money over a date range, returned as charged-history rows.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetViewMoneyByClient(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewMoneyByClient(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID);
            }
        }
        #endregion

        /// <summary>
        /// intMsgMaxCount is forwarded unchanged with the date range. This layer does not cap the
        /// result list itself.
        /// </summary>
        public List<Model.ViewMsgCount> Report_GetMsgCountBySender(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetMsgCountBySender(intApartmentInfoID,dtmOperateBeginDate,dtmOperateEndDate,intMsgMaxCount);
            }
        }

        /// <summary>
        /// Same inputs as the by-sender report, grouped by date through GetMsgCountByDate.
        /// </summary>
        public List<Model.ViewMsgCount> Report_GetMsgCountByDate(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetMsgCountByDate(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate, intMsgMaxCount);
            }
        }

        #region 返回审核码列表
        /// <summary>
        /// Lists the audit codes for an apartment over an audit date range.
        /// </summary>
        public List<Model.ViewAuditCode> Report_GetViewAuditList(int intApartmentInfoID, DateTime dtmAuditStartDate, DateTime dtmAuditEndDate) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewAuditList(intApartmentInfoID, dtmAuditStartDate, dtmAuditEndDate);
            }
        }
        #endregion

        #region 根据审核码返回交费记录
        /// <summary>
        /// Looks up records by the audit code string that ChargeBatch_AuditPass records.
        /// </summary>
        public List<Model.ViewAuditDetail> Report_GetViewAuditByCode(int intApartmentInfoID, string strAuditCode) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetViewAuditByCode(intApartmentInfoID, strAuditCode);
            }
        }
        #endregion

        /// <summary>
        /// Takes batch IDs directly instead of date ranges and filters.
        /// </summary>
        public List<Model.ViewChargedHistory> Report_GetUseAccountDetailByBatchIDs(List<int> listChargeBatchID) {
            using (BLL.BReport objBLL = new BLL.BReport()) {
                return objBLL.GetUseAccountDetailByBatchIDs(listChargeBatchID);
            }
        }

        #endregion

        #region IFamilyMember 成员

        /// <summary>
        /// Inserts one family member entity.
        /// </summary>
        public void FamilyMember_Insert(Model.EntityFamilyMember objEntityFamilyMember) {
            using (BLL.BFamilyMember objBLL = new BLL.BFamilyMember()) {
                objBLL.InsertFamilyMember(objEntityFamilyMember);
            }
        }
        
        /// <summary>
        /// Returns all family members, not filtered by client.
        /// </summary>
        public List<Model.EntityFamilyMember> FamilyMember_GetList() {
            using (BLL.BFamilyMember objBLL = new BLL.BFamilyMember()) {
                return objBLL.GetAll();
            }
        }

        /// <summary>
        /// Deletes by family member ID.
        /// </summary>
        public void FamilyMember_DeleteByID(int intFamilyMemberID) {
            using (BLL.BFamilyMember objBLL = new BLL.BFamilyMember()) {
                objBLL.DeleteByFamilyMemberID(intFamilyMemberID);
            }
        }

        /// <summary>
        /// Single family member by ID.
        /// </summary>
        public Model.EntityFamilyMember FamilyMember_GetByID(int intFamilyMemberID) {
            using (BLL.BFamilyMember objBLL = new BLL.BFamilyMember()) {
                return objBLL.GetByFamilyMemberID(intFamilyMemberID);
            }
        }

        /// <summary>
        /// Forwards the entity to UpdateFamilyMember.
        /// </summary>
        public void FamilyMember_Update(Model.EntityFamilyMember objEntityFamilyMember) {
            using (BLL.BFamilyMember objBLL = new BLL.BFamilyMember()) {
                objBLL.UpdateFamilyMember(objEntityFamilyMember);
            }
        }

        /// <summary>
        /// Lists the family members of one client.
        /// </summary>
        public List<Model.EntityFamilyMember> FamilyMember_GetByClientID(int intClientID) {
            using (BLL.BFamilyMember objBLL = new BLL.BFamilyMember()) {
                return objBLL.GetByClientID(intClientID);
            }
        }
        #endregion

        #region IChargeSettingDetail 成员

        /// <summary>
        /// Inserts a charge setting detail, with the operator name passed first.
        /// </summary>
        public void ChargeSettingDetail_Insert(string strOperateman, Model.EntityChargeSettingDetail objEntityChargeSettingDetail) {
            using (BLL.BChargeSettingDetail objBLL = new BLL.BChargeSettingDetail()) {
                objBLL.InsertChargeSettingDetail(strOperateman, objEntityChargeSettingDetail);
            }
        }

        //返回收费明细列表
        public List<Model.EntityChargeSettingDetail> ChargeSettingDetail_GetList(int intApartmentInfoID) {
            // Scoped by apartment ID, like ChargeSetting_GetList.
            using (BLL.BChargeSettingDetail objBLL = new BLL.BChargeSettingDetail()) {
                return objBLL.GetAll(intApartmentInfoID);
            }
        }

        /// <summary>
        /// The operator name goes with the detail ID to DeleteByChargeSettingDetailID.
        /// </summary>
        public void ChargeSettingDetail_DeleteByID(string strOperateman, int intChargeSettingDetailID) {
            using (BLL.BChargeSettingDetail objBLL = new BLL.BChargeSettingDetail()) {
                objBLL.DeleteByChargeSettingDetailID(strOperateman, intChargeSettingDetailID);
            }
        }

        /// <summary>
        /// Single detail by ID.
        /// </summary>
        public Model.EntityChargeSettingDetail ChargeSettingDetail_GetByID(int intChargeSettingDetailID) {
            using (BLL.BChargeSettingDetail objBLL = new BLL.BChargeSettingDetail()) {
                return objBLL.GetByChargeSettingDetailID(intChargeSettingDetailID);
            }
        }

        /// <summary>
        /// The operator name and the full entity go to UpdateChargeSettingDetail.
        /// </summary>
        public void ChargeSettingDetail_Update(string strOperateman, Model.EntityChargeSettingDetail objEntityChargeSettingDetail) {
            using (BLL.BChargeSettingDetail objBLL = new BLL.BChargeSettingDetail()) {
                objBLL.UpdateChargeSettingDetail(strOperateman, objEntityChargeSettingDetail);
            }
        }

        /// <summary>
        /// Lists the details that belong to one charge setting.
        /// </summary>
        public List<Model.EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingID(int intChargeSettingID) {
            using (BLL.BChargeSettingDetail objBLLBChargeSettingDetail = new BLL.BChargeSettingDetail()) {
                return objBLLBChargeSettingDetail.GetByChargeSettingID(intChargeSettingID);
            }
        }

        /// <summary>
        /// Moves one detail to another charge setting. Both IDs are int, so their order matters and
        /// the compiler cannot catch a swap.
        /// </summary>
        public void ChargeSettingDetail_SetChargeSettingID(int intChargeSettingDetailID, int intNewChargeSettingID) {
            using (BLL.BChargeSettingDetail objBLL = new BLL.BChargeSettingDetail()) {
                objBLL.SetChargeSettingID(intChargeSettingDetailID, intNewChargeSettingID);
            }
        }

        /// <summary>
        /// List form of ChargeSettingDetail_GetByChargeSettingID. The list is not checked for null
        /// or empty here.
        /// </summary>
        public List<Model.EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingIDs(List<int> listChargeSettingID) {
            using (BLL.BChargeSettingDetail objBLLBChargeSettingDetail = new BLL.BChargeSettingDetail()) {
                return objBLLBChargeSettingDetail.GetByChargeSettingIDs(listChargeSettingID);
            }
        }
        #endregion

    }
}
