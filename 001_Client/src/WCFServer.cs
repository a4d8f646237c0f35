/*
 * Forwards each data request of the client program to a remote service contract. Every method gets
 * a proxy for one interface from Gloabal.CreateClient and calls the operation of the same name on
 * it. The class has no fields, so calls share no state here and need no set order. List<T>
 * arguments are turned into arrays, almost always behind a null check that sends a null list as
 * null. Dictionary, nullable and scalar arguments pass through untouched. Sequence results are
 * copied into new List<T> objects, while single entities, strings, numbers, streams and DataSets
 * are returned as the proxy gives them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Data;
using Model;
using Client.ClientService;
using Client.新服务;

namespace Client
{
    /// <summary>
    /// Implements IServer with one-line members. A proxy is requested inside every call rather than
    /// kept in a field, so no proxy object carries over from one call to the next. No member
    /// catches anything, so an exception raised while creating the proxy or during the remote call
    /// reaches the caller unchanged.
    /// </summary>
    public class WCFServer : IServer
    {
        #region IApartmentInfo
        /// <summary>
        /// Takes no filter. ToList builds a fresh List from the returned sequence, so a caller can
        /// add or remove items without touching what the proxy returned. ToList needs a non-null
        /// sequence from the service.
        /// </summary>
        public List<EntityApartmentInfo> ApartmentInfo_GetList()
        {
            return Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_GetList().ToList();
        }

        /// <summary>
        /// Whatever the proxy yields for the ID, including null for an ID it does not find, goes to
        /// the caller with no check here.
        /// </summary>
        public EntityApartmentInfo ApartmentInfo_GetByID(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_GetByID(intApartmentInfoID);
        }

        /// <summary>
        /// Returns nothing. The only way a failed delete reaches the caller is as an exception,
        /// since nothing here inspects a result.
        /// </summary>
        public void ApartmentInfo_DeleteByID(int intApartmentInfoID)
        {
            Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_DeleteByID(intApartmentInfoID);
        }

        /// <summary>
        /// The string the service returns is passed back untouched. This layer gives it no meaning,
        /// so callers must read it by the service's contract.
        /// </summary>
        public string ApartmentInfo_Insert(EntityApartmentInfo objEntityApartmentInfo)
        {
            return Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_Insert(objEntityApartmentInfo);
        }

        /// <summary>
        /// The entity is sent as given. Any validation of its fields happens beyond this method.
        /// </summary>
        public void ApartmentInfo_Update(EntityApartmentInfo objEntityApartmentInfo)
        {
            Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_Update(objEntityApartmentInfo);
        }

        /// <summary>
        /// The Dictionary is forwarded as the same object type, with no conversion. Only List
        /// parameters in this class get turned into arrays. The meaning of keys and values is left
        /// to the service.
        /// </summary>
        public void ApartmentInfo_Sort(Dictionary<int, int> dicSort)
        {
            Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_Sort(dicSort);
        }

        /// <summary>
        /// Takes no arguments and hands back the RegistStatus value exactly as returned.
        /// </summary>
        public RegistStatus ApartmentInfo_IsRegisted()
        {
            return Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_IsRegisted();
        }

        /// <summary>
        /// Filters by a user ID, not an apartment ID. The result is copied into a new List like the
        /// other list reads.
        /// </summary>
        public List<EntityApartmentInfo> ApartmentInfo_GetAuthedApartmentInfo(int intUserInfoID)
        {
            return Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_GetAuthedApartmentInfo(intUserInfoID).ToList();
        }

        /// <summary>
        /// The type is written as Model.EntityDogInfo, which is the same Model namespace imported
        /// at the top. The object this returns has the type ApartmentInfo_SaveDogInfo accepts.
        /// </summary>
        public Model.EntityDogInfo ApartmentInfo_GetDogInfo()
        {
            return Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_GetDogInfo();
        }

        /// <summary>
        /// Sends the entity back through the same IApartmentInfo contract that
        /// ApartmentInfo_GetDogInfo reads from.
        /// </summary>
        public void ApartmentInfo_SaveDogInfo(Model.EntityDogInfo objEntityDogInfo)
        {
            Gloabal.CreateClient<IApartmentInfo>().ApartmentInfo_SaveDogInfo(objEntityDogInfo);
        }
        #endregion

        #region IAuth

        /// <summary>
        /// Returns every auth entry the service gives, with no user or apartment filter, copied
        /// into a new List.
        /// </summary>
        public List<EntityAuth> Auth_GetList()
        {
            return Gloabal.CreateClient<IAuth>().Auth_GetList().ToList();
        }

        /// <summary>
        /// Same result type as Auth_GetList, limited on the service side to the user ID passed in.
        /// </summary>
        public List<EntityAuth> Auth_GetByUserInfoID(int intUserInfoID)
        {
            return Gloabal.CreateClient<IAuth>().Auth_GetByUserInfoID(intUserInfoID).ToList();
        }
        #endregion

        #region IBuilding

        /// <summary>
        /// Buildings are read per apartment. The apartment ID is the only filter.
        /// </summary>
        public List<EntityBuilding> Building_GetByApartmentInfoID(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IBuilding>().Building_GetByApartmentInfoID(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// The operator name goes first, before the building ID. The Building insert, update and
        /// delete calls all use this order.
        /// </summary>
        public void Building_DeleteByID(String strOperateman, int intBuildingID)
        {
            Gloabal.CreateClient<IBuilding>().Building_DeleteByID(strOperateman, intBuildingID);
        }

        /// <summary>
        /// Returns the single building entity exactly as the proxy gives it.
        /// </summary>
        public EntityBuilding Building_GetByID(int intBuildingID)
        {
            return Gloabal.CreateClient<IBuilding>().Building_GetByID(intBuildingID);
        }

        /// <summary>
        /// Same operator-first order as Building_DeleteByID. The entity is forwarded whole.
        /// </summary>
        public void Building_Update(String strOperateman, EntityBuilding objEntityBuilding)
        {
            Gloabal.CreateClient<IBuilding>().Building_Update(strOperateman, objEntityBuilding);
        }

        /// <summary>
        /// Among the building writes in this class, this is the only one that takes no operator
        /// name. It carries only the sort dictionary.
        /// </summary>
        public void Building_Sort(Dictionary<int, int> dicSort)
        {
            Gloabal.CreateClient<IBuilding>().Building_Sort(dicSort);
        }

        /// <summary>
        /// Returns nothing, unlike ChargeSetting_Insert which returns an int. A caller needing the
        /// new ID must read it back another way.
        /// </summary>
        public void Building_Insert(String strOperateman, EntityBuilding objEntityBuilding)
        {
            Gloabal.CreateClient<IBuilding>().Building_Insert(strOperateman, objEntityBuilding);
        }
        #endregion

        #region IChargeBatch

        /// <summary>
        /// Acts on a whole apartment at once, identified by ID, with the operator name passed
        /// first.
        /// </summary>
        public void ChargeBatch_ClearChargeBatchData(string strOperateman, int intApartmentInfoID)
        {
            Gloabal.CreateClient<IChargeBatch>().ChargeBatch_ClearChargeBatchData(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// Returns one combined view object for the batch ID. No list conversion is involved.
        /// </summary>
        public ViewChargeBatchAndDetail ChargeBatch_GetChargeBatchAndDetail(int intChargeBatchID)
        {
            return Gloabal.CreateClient<IChargeBatch>().ChargeBatch_GetChargeBatchAndDetail(intChargeBatchID);
        }

        /// <summary>
        /// Each ID list gets its own null check, so either list can be null while the other is
        /// converted. A null list arrives at the service as null, not as an empty array. The
        /// nullable operate date is forwarded as is, and the int result is returned unchanged.
        /// </summary>
        public int ChargeBatch_UndoCharge(int intOldChargeBatchID, List<int> listChargeBatchDetailID, List<int> listChargePrepayDetailID, string strOperateMan, DateTime? dtmOperateDate, string strReturnReason)
        {
            return Gloabal.CreateClient<IChargeBatch>().ChargeBatch_UndoCharge(intOldChargeBatchID, listChargeBatchDetailID == null ? null : listChargeBatchDetailID.ToArray(), listChargePrepayDetailID == null ? null : listChargePrepayDetailID.ToArray(), strOperateMan, dtmOperateDate, strReturnReason);
        }

        /// <summary>
        /// The import rows become an array before sending. The Dictionary&lt;int, string&gt; result
        /// is returned as the same object, with no copy or check.
        /// </summary>
        public Dictionary<int, string> ChargeBatch_ImportChargedInfoFromExcel(int intApartmentInfoID, List<Model.ViewImportChargedInfo> listViewImportChargedInfo)
        {
            return Gloabal.CreateClient<IChargeBatch>().ChargeBatch_ImportChargedInfoFromExcel(intApartmentInfoID, listViewImportChargedInfo == null ? null : listViewImportChargedInfo.ToArray());
        }

        /// <summary>
        /// Every argument is a scalar or string, passed in the declared order. dtmOperateDate is
        /// not nullable here, unlike in ChargeBatch_UndoCharge.
        /// </summary>
        public void ChargeBatch_EditChargeBatch(int intChargeBatchID, DateTime dtmOperateDate, int intPayWay, int intTicketType, string strPrintSn, string strBatchMemo, string strOperateMan)
        {
            Gloabal.CreateClient<IChargeBatch>().ChargeBatch_EditChargeBatch(intChargeBatchID, dtmOperateDate, intPayWay, intTicketType, strPrintSn, strBatchMemo, strOperateMan);
        }

        /// <summary>
        /// Takes only batch IDs. A null list is forwarded as null after the guard.
        /// </summary>
        public void ChargeBatch_SubmitAudit(List<int> listChargeBatchID)
        {
            Gloabal.CreateClient<IChargeBatch>().ChargeBatch_SubmitAudit(listChargeBatchID == null ? null : listChargeBatchID.ToArray());
        }

        /// <summary>
        /// Adds an audit memo and an audit code to the batch ID array. Both strings pass through
        /// unchecked.
        /// </summary>
        public void ChargeBatch_AuditPass(List<int> listChargeBatchID, string strAuditMemo, string strAuditCode)
        {
            Gloabal.CreateClient<IChargeBatch>().ChargeBatch_AuditPass(listChargeBatchID == null ? null : listChargeBatchID.ToArray(), strAuditMemo, strAuditCode);
        }

        /// <summary>
        /// Like ChargeBatch_AuditPass but without an audit code, only the memo.
        /// </summary>
        public void ChargeBatch_AuditReturned(List<int> listChargeBatchID, string strAuditMemo)
        {
            Gloabal.CreateClient<IChargeBatch>().ChargeBatch_AuditReturned(listChargeBatchID == null ? null : listChargeBatchID.ToArray(), strAuditMemo);
        }

        /// <summary>
        /// Takes the same batch ID list shape as ChargeBatch_SubmitAudit and sends it the same way.
        /// </summary>
        public void ChargeBatch_CancelSubmit(List<int> listChargeBatchID)
        {
            Gloabal.CreateClient<IChargeBatch>().ChargeBatch_CancelSubmit(listChargeBatchID == null ? null : listChargeBatchID.ToArray());
        }

        /// <summary>
        /// transaction_id keeps its snake_case name and is forwarded with the client ID and the
        /// charge end date. None of the three is checked here.
        /// </summary>
        public void ChargeBatch_DoEllavioCharge(int intClientID, DateTime dtmChargeEndDate, string transaction_id)
        {
            Gloabal.CreateClient<IChargeBatch>().ChargeBatch_DoEllavioCharge(intClientID, dtmChargeEndDate, transaction_id);
        }
        #endregion

        #region IChargeSetting
        /// <summary>
        /// Settings are read per apartment ID and copied into a new List.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetList(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IChargeSetting>().ChargeSetting_GetList(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// Unlike Building_Insert, this insert returns an int from the service, passed back
        /// untouched.
        /// </summary>
        public int ChargeSetting_Insert(String strOperateman, EntityChargeSetting objEntityChargeSetting)
        {
            return Gloabal.CreateClient<IChargeSetting>().ChargeSetting_Insert(strOperateman, objEntityChargeSetting);
        }

        /// <summary>
        /// intExcludeSettingID stays nullable all the way through. A null is sent as null, so
        /// callers can query without excluding any setting.
        /// </summary>
        public bool ChargeSetting_IsNameExist(int intApartmentInfoID, string strChargeSettingName, int? intExcludeSettingID)
        {
            return Gloabal.CreateClient<IChargeSetting>().ChargeSetting_IsNameExist(intApartmentInfoID, strChargeSettingName, intExcludeSettingID);
        }

        /// <summary>
        /// Operator name first, then the setting ID, matching the other ChargeSetting writes that
        /// take an operator.
        /// </summary>
        public void ChargeSetting_DeleteByID(String strOperateman, int intChargeSettingID)
        {
            Gloabal.CreateClient<IChargeSetting>().ChargeSetting_DeleteByID(strOperateman, intChargeSettingID);
        }

        /// <summary>
        /// Single entity returned as the proxy gives it.
        /// </summary>
        public EntityChargeSetting ChargeSetting_GetByID(int intChargeSettingID)
        {
            return Gloabal.CreateClient<IChargeSetting>().ChargeSetting_GetByID(intChargeSettingID);
        }

        /// <summary>
        /// Sends the whole entity along with the operator name.
        /// </summary>
        public void ChargeSetting_Update(String strOperateman, EntityChargeSetting objEntityChargeSetting)
        {
            Gloabal.CreateClient<IChargeSetting>().ChargeSetting_Update(strOperateman, objEntityChargeSetting);
        }

        /// <summary>
        /// Like the other sort calls, this takes a Dictionary&lt;int, int&gt; passed through as is,
        /// with no operator name.
        /// </summary>
        public void ChargeSetting_Sort(Dictionary<int, int> dicSort)
        {
            Gloabal.CreateClient<IChargeSetting>().ChargeSetting_Sort(dicSort);
        }

        /// <summary>
        /// The enum comes before the apartment ID here, which is the reverse of most calls in this
        /// region. Callers must keep that order.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype enumChargeType, int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IChargeSetting>().ChargeSetting_GetByChargeType(enumChargeType, intApartmentInfoID).ToList();
        }

        /// <summary>
        /// The name list is converted with a null guard. An empty list becomes an empty array, not
        /// null.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetBySettingNames(int intApartmentInfoID, List<string> listSettingName)
        {
            return Gloabal.CreateClient<IChargeSetting>().ChargeSetting_GetBySettingNames(intApartmentInfoID, listSettingName == null ? null : listSettingName.ToArray()).ToList();
        }

        /// <summary>
        /// Takes only the apartment ID. What counts as temporary or gift settings is decided by the
        /// service.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetTempAndForgift(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IChargeSetting>().ChargeSetting_GetTempAndForgift(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// Returns the meter-type settings for the apartment, copied into a new List.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetMeter(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IChargeSetting>().ChargeSetting_GetMeter(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// Apartment-wide clear. The operator name goes first, as in
        /// ChargeBatch_ClearChargeBatchData.
        /// </summary>
        public void ChargeSetting_ClearChargeSetting(string strOperateman, int intApartmentInfoID)
        {
            Gloabal.CreateClient<IChargeSetting>().ChargeSetting_ClearChargeSetting(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// Both IDs are plain ints in source-then-destination order. Swapping them still compiles
        /// but sends the opposite pair.
        /// </summary>
        public void ChargeSetting_MergeChargeSetting(int intSrcChargeSettingID, int intDstChargeSettingID)
        {
            Gloabal.CreateClient<IChargeSetting>().ChargeSetting_MergeChargeSetting(intSrcChargeSettingID, intDstChargeSettingID);
        }
        #endregion

        #region IChargeSettingDetail
        /// <summary>
        /// Moves one detail row to another setting ID. Both arguments are plain ints and no
        /// operator name is sent.
        /// </summary>
        public void ChargeSettingDetail_SetChargeSettingID(int intChargeSettingDetailID, int intNewChargeSettingID)
        {
            Gloabal.CreateClient<IChargeSettingDetail>().ChargeSettingDetail_SetChargeSettingID(intChargeSettingDetailID, intNewChargeSettingID);
        }

        /// <summary>
        /// Reads details for a whole apartment, copied into a new List.
        /// </summary>
        public List<EntityChargeSettingDetail> ChargeSettingDetail_GetList(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IChargeSettingDetail>().ChargeSettingDetail_GetList(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// Operator-first delete by the detail ID.
        /// </summary>
        public void ChargeSettingDetail_DeleteByID(String strOperateman, int intChargeSettingDetailID)
        {
            Gloabal.CreateClient<IChargeSettingDetail>().ChargeSettingDetail_DeleteByID(strOperateman, intChargeSettingDetailID);
        }

        /// <summary>
        /// Returns nothing. Unlike ChargeSetting_Insert, no new ID comes back here.
        /// </summary>
        public void ChargeSettingDetail_Insert(String strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail)
        {
            Gloabal.CreateClient<IChargeSettingDetail>().ChargeSettingDetail_Insert(strOperateman, objEntityChargeSettingDetail);
        }

        /// <summary>
        /// The whole detail entity is forwarded with the operator name.
        /// </summary>
        public void ChargeSettingDetail_Update(String strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail)
        {
            Gloabal.CreateClient<IChargeSettingDetail>().ChargeSettingDetail_Update(strOperateman, objEntityChargeSettingDetail);
        }

        /// <summary>
        /// Lists the details of one setting, copied into a new List.
        /// </summary>
        public List<EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingID(int intChargeSettingID)
        {
            return Gloabal.CreateClient<IChargeSettingDetail>().ChargeSettingDetail_GetByChargeSettingID(intChargeSettingID).ToList();
        }

        /// <summary>
        /// Single detail returned unchanged.
        /// </summary>
        public EntityChargeSettingDetail ChargeSettingDetail_GetByID(int intChargeSettingDetailID)
        {
            return Gloabal.CreateClient<IChargeSettingDetail>().ChargeSettingDetail_GetByID(intChargeSettingDetailID);
        }

        /// <summary>
        /// Plural form of ChargeSettingDetail_GetByChargeSettingID. The ID list is converted to an
        /// array behind a null guard.
        /// </summary>
        public List<EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingIDs(List<int> listChargeSettingID)
        {
            return Gloabal.CreateClient<IChargeSettingDetail>().ChargeSettingDetail_GetByChargeSettingIDs(listChargeSettingID == null ? null : listChargeSettingID.ToArray()).ToList();
        }
        #endregion

        #region IClient
        /// <summary>
        /// Fifteen filters are forwarded by position. Three of them are lists (building IDs,
        /// building statuses and charge setting IDs) and become arrays with null guards. The
        /// nullable and string filters pass unchanged. strClientName and strHouseCode sit next to
        /// each other and share a type, so swapping them compiles but filters on the wrong field.
        /// </summary>
        public List<ViewClient> Client_GetViewList(int intApartmentInfoID, List<int> listBuildingID, string strClientName, string strHouseCode, int? intFloor, decimal? decFloorArea, List<int> listBuildingStatus, int? intCompanyID, bool? blnIsLiving, int? intClientID, DateTime? dtmContractEndDate, string strClientMemo, string strCustomText1, string strCustomText2, List<int> listChargeSettingID)
        {
            // Holds the copied list in a local only to return it. It adds no step beyond the call
            // and the copy.
            List<ViewClient> lstViewClients  = Gloabal.CreateClient<IClient>().Client_GetViewList(intApartmentInfoID, listBuildingID == null ? null : listBuildingID.ToArray(), strClientName, strHouseCode, intFloor, decFloorArea, listBuildingStatus == null ? null : listBuildingStatus.ToArray(), intCompanyID, blnIsLiving, intClientID, dtmContractEndDate, strClientMemo, strCustomText1, strCustomText2, listChargeSettingID == null ? null : listChargeSettingID.ToArray()).ToList();
            return lstViewClients;
        }

        /// <summary>
        /// The house and the client travel in one call together with their family members and
        /// setting relations. Both lists are null-guarded separately, so either can be sent as
        /// null.
        /// </summary>
        public void Client_AddHouseAndClient(String strOperateman, Model.EntityHouse AddedHouse, Model.EntityClient Addedclient, List<Model.EntityFamilyMember> listFamilyMember, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation)
        {
            Gloabal.CreateClient<IClient>().Client_AddHouseAndClient(strOperateman, AddedHouse, Addedclient, listFamilyMember == null ? null : listFamilyMember.ToArray(), listClientChargeSettingRelation == null ? null : listClientChargeSettingRelation.ToArray());
        }

        /// <summary>
        /// Looks up by house ID and returns one client entity, or whatever the proxy yields, with
        /// no check.
        /// </summary>
        public EntityClient Client_GetCurrentClientByHouseID(int intHouseID)
        {
            return Gloabal.CreateClient<IClient>().Client_GetCurrentClientByHouseID(intHouseID);
        }

        /// <summary>
        /// Same argument shape and null handling as Client_AddHouseAndClient, sent to the edit
        /// operation.
        /// </summary>
        public void Client_EditHouseAndClient(String strOperateman, Model.EntityHouse EditedHouse, Model.EntityClient Editedclient, List<Model.EntityFamilyMember> listFamilyMember, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation)
        {
            Gloabal.CreateClient<IClient>().Client_EditHouseAndClient(strOperateman, EditedHouse, Editedclient, listFamilyMember == null ? null : listFamilyMember.ToArray(), listClientChargeSettingRelation == null ? null : listClientChargeSettingRelation.ToArray());
        }

        /// <summary>
        /// blnIsLiving is a plain bool here, while Client_GetViewList takes it as bool?, so this
        /// call always sends a definite value.
        /// </summary>
        public List<EntityClient> Client_GetByHouseCode(string strHouseCode, int intApartmentInfoID, bool blnIsLiving)
        {
            return Gloabal.CreateClient<IClient>().Client_GetByHouseCode(strHouseCode, intApartmentInfoID, blnIsLiving).ToList();
        }

        /// <summary>
        /// Applies one relation list to many clients. Both lists are null-guarded, and
        /// blnLeaveOldSetting is passed straight through to the service.
        /// </summary>
        public void Client_AddSettingDetail(String strOperateman, List<int> listClientID, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation, bool blnLeaveOldSetting)
        {
            Gloabal.CreateClient<IClient>().Client_AddSettingDetail(strOperateman, listClientID == null ? null : listClientID.ToArray(), listClientChargeSettingRelation == null ? null : listClientChargeSettingRelation.ToArray(), blnLeaveOldSetting);
        }

        /// <summary>
        /// Single client entity by ID, returned unchanged.
        /// </summary>
        public EntityClient Client_GetByID(int intClientID)
        {
            return Gloabal.CreateClient<IClient>().Client_GetByID(intClientID);
        }

        /// <summary>
        /// Sends one view object and returns the service's int result unchanged.
        /// </summary>
        public int Client_SaveChargeClientData(ViewChargeClientData objViewChargeClientData)
        {
            return Gloabal.CreateClient<IClient>().Client_SaveChargeClientData(objViewChargeClientData);
        }

        /// <summary>
        /// List in and list out: the input rows become an array, and the ViewAutopayReport results
        /// are copied into a new List.
        /// </summary>
        public List<ViewAutopayReport> Client_SaveAutopayData(List<ViewChargeClientData> listViewChargeClientData)
        {
            return Gloabal.CreateClient<IClient>().Client_SaveAutopayData(listViewChargeClientData == null ? null : listViewChargeClientData.ToArray()).ToList();
        }

        /// <summary>
        /// Returns one detail view, not a list.
        /// </summary>
        public ViewClientDetail Client_GetViewClientDetail(int intClientID)
        {
            return Gloabal.CreateClient<IClient>().Client_GetViewClientDetail(intClientID);
        }

        /// <summary>
        /// All clients tied to one house ID, copied into a new List.
        /// </summary>
        public List<EntityClient> Client_GetListByHouseID(int intHouseID)
        {
            return Gloabal.CreateClient<IClient>().Client_GetListByHouseID(intHouseID).ToList();
        }

        /// <summary>
        /// Takes only a client ID and no operator name.
        /// </summary>
        public void Client_SetCurrentLiving(int intClientID)
        {
            Gloabal.CreateClient<IClient>().Client_SetCurrentLiving(intClientID);
        }

        /// <summary>
        /// Operator-first delete by client ID.
        /// </summary>
        public void Client_DeleteByID(String strOperateman, int intClientID)
        {
            Gloabal.CreateClient<IClient>().Client_DeleteByID(strOperateman, intClientID);
        }

        /// <summary>
        /// One memo string is applied to every client ID in the list. The list gets the usual null
        /// guard.
        /// </summary>
        public void Client_SetBatchClientMemo(List<int> listClientID, string strClientMemo)
        {
            Gloabal.CreateClient<IClient>().Client_SetBatchClientMemo(listClientID == null ? null : listClientID.ToArray(), strClientMemo);
        }

        /// <summary>
        /// Both start-day bounds are nullable and forwarded as is, so either end of the range can
        /// be left open. Two lists are converted, and the optional setting and detail IDs pass
        /// through.
        /// </summary>
        public List<ViewClientAndSetting> Client_GetViewClientAndSetting(int intApartmentInfoID, DateTime? dtmMinChargeStartDay, DateTime? dtmMaxChargeStartDay, List<int> listBuildingID, int? intChargeSettingID, int? intChargeSettingDetailID, string strHouseCode, string strClientName, List<int> listBuildingStatus)
        {
            return Gloabal.CreateClient<IClient>().Client_GetViewClientAndSetting(intApartmentInfoID, dtmMinChargeStartDay, dtmMaxChargeStartDay, listBuildingID == null ? null : listBuildingID.ToArray(), intChargeSettingID, intChargeSettingDetailID, strHouseCode, strClientName, listBuildingStatus == null ? null : listBuildingStatus.ToArray()).ToList();
        }

        /// <summary>
        /// Apartment-wide clear of client info, with the operator name first.
        /// </summary>
        public void Client_ClearClientInfo(string strOperateman, int intApartmentInfoID)
        {
            Gloabal.CreateClient<IClient>().Client_ClearClientInfo(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// Returns the rows used for ordering houses. The filters are the name and the house code,
        /// in that order.
        /// </summary>
        public List<ViewSortClient> Client_GetSortClient(int intApartmentInfoID, string strClientName, string strHouseCode)
        {
            return Gloabal.CreateClient<IClient>().Client_GetSortClient(intApartmentInfoID, strClientName, strHouseCode).ToList();
        }

        /// <summary>
        /// Sits in IClient although it orders houses. It sends a Dictionary&lt;int, int&gt; like
        /// the other sort calls.
        /// </summary>
        public void Client_SortHouse(Dictionary<int, int> dicSort)
        {
            Gloabal.CreateClient<IClient>().Client_SortHouse(dicSort);
        }

        /// <summary>
        /// The charge item list becomes an array. Pay way, ticket type, memo, operator and
        /// blnSaveChange follow in order. The service returns int IDs, copied into a new List.
        /// </summary>
        public List<int> Client_ChargeBatch(List<ViewChargeItem> listChargeItem, int intApartmentInfoID, int intPayWay, int intTicketType, string strBatchMemo, string strOperateMan, bool blnSaveChange)
        {
            return Gloabal.CreateClient<IClient>().Client_ChargeBatch(listChargeItem == null ? null : listChargeItem.ToArray(), intApartmentInfoID, intPayWay, intTicketType, strBatchMemo, strOperateMan, blnSaveChange).ToList();
        }

        /// <summary>
        /// Sends one message text to the listed client IDs. The string result is returned as given.
        /// </summary>
        public string Client_SendCommonMsg(string strSenderName, int intApartmentInfoID, List<int> listClientID, string strMsgContent)
        {
            return Gloabal.CreateClient<IClient>().Client_SendCommonMsg(strSenderName, intApartmentInfoID, listClientID == null ? null : listClientID.ToArray(), strMsgContent);
        }

        /// <summary>
        /// Takes only an apartment ID and returns the service's int count.
        /// </summary>
        public int Client_CopyPhoneToSmsPhone(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IClient>().Client_CopyPhoneToSmsPhone(intApartmentInfoID);
        }

        /// <summary>
        /// Int count per apartment. The number of days this count depends on is read elsewhere
        /// through TextValueConfig_GetContractPromptDays.
        /// </summary>
        public int Client_GetContractPromptCount(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IClient>().Client_GetContractPromptCount(intApartmentInfoID);
        }

        /// <summary>
        /// Another per-apartment int count, forwarded without change.
        /// </summary>
        public int Client_GetHaveUnchargeClientCount(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IClient>().Client_GetHaveUnchargeClientCount(intApartmentInfoID);
        }

        /// <summary>
        /// Same shape as Client_GetHaveUnchargeClientCount, calling the will-uncharge operation
        /// instead.
        /// </summary>
        public int Client_GetWillUnchargeClientCount(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IClient>().Client_GetWillUnchargeClientCount(intApartmentInfoID);
        }
        #endregion

        #region IClientAccount
        /// <summary>
        /// Account rows for one client, copied into a new List.
        /// </summary>
        public List<EntityClientAccount> ClientAccount_GetByClientID(int intClientID)
        {
            return Gloabal.CreateClient<IClientAccount>().ClientAccount_GetByClientID(intClientID).ToList();
        }

        /// <summary>
        /// Returns a single decimal for the client, as computed by the service.
        /// </summary>
        public decimal ClientAccount_GetTotalAccountByClientID(int intClientID)
        {
            return Gloabal.CreateClient<IClientAccount>().ClientAccount_GetTotalAccountByClientID(intClientID);
        }

        /// <summary>
        /// Apartment-wide account clear, operator name first.
        /// </summary>
        public void ClientAccount_ClearAccount(string strOperateman, int intApartmentInfoID)
        {
            Gloabal.CreateClient<IClientAccount>().ClientAccount_ClearAccount(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// Rows become an array. The Dictionary&lt;int, string&gt; result comes back as the same
        /// object.
        /// </summary>
        public Dictionary<int, string> ClientAccount_ImportAccountFromExcel(int intApartmentInfoID, List<ViewImportClientAccount> listViewImportClientAccount)
        {
            return Gloabal.CreateClient<IClientAccount>().ClientAccount_ImportAccountFromExcel(intApartmentInfoID, listViewImportClientAccount == null ? null : listViewImportClientAccount.ToArray());
        }

        /// <summary>
        /// Returns view rows rather than entity rows for the same client ID.
        /// </summary>
        public List<ViewClientAccount> ClientAccount_GetViewClientAccount(int intClientID)
        {
            return Gloabal.CreateClient<IClientAccount>().ClientAccount_GetViewClientAccount(intClientID).ToList();
        }

        /// <summary>
        /// The Dictionary&lt;int, decimal&gt; is forwarded whole with the client ID. Nothing here
        /// checks the amounts.
        /// </summary>
        public void ClientAccount_Reassign(int intClientID, Dictionary<int, decimal> dicNewAccount)
        {
            Gloabal.CreateClient<IClientAccount>().ClientAccount_Reassign(intClientID, dicNewAccount);
        }
        #endregion

        #region IClientChargeSettingRelation

        /// <summary>
        /// The element type is the Ext variant of the relation entity, not
        /// EntityClientChargeSettingRelation.
        /// </summary>
        public List<EntityClientChargeSettingRelationExt> ClientChargeSettingRelation_GetByClientID(int intClientID)
        {
            return Gloabal.CreateClient<IClientChargeSettingRelation>().ClientChargeSettingRelation_GetByClientID(intClientID).ToList();
        }

        /// <summary>
        /// Deletes one relation by ID, operator name first.
        /// </summary>
        public void ClientChargeSettingRelation_DeleteByID(String strOperateman, int intClientChargeSettingRelationID)
        {
            Gloabal.CreateClient<IClientChargeSettingRelation>().ClientChargeSettingRelation_DeleteByID(strOperateman, intClientChargeSettingRelationID);
        }

        /// <summary>
        /// Batch form of ClientChargeSettingRelation_DeleteByID. A null list is forwarded as null.
        /// </summary>
        public void ClientChargeSettingRelation_DeleteByRelationIDs(String strOperateman, List<int> listClientChargeSettingRelationID)
        {
            Gloabal.CreateClient<IClientChargeSettingRelation>().ClientChargeSettingRelation_DeleteByRelationIDs(strOperateman, listClientChargeSettingRelationID == null ? null : listClientChargeSettingRelationID.ToArray());
        }

        /// <summary>
        /// The new start day is a plain DateTime, so every listed relation gets a concrete date.
        /// </summary>
        public void ClientChargeSettingRelation_BatchEditChargeStartDay(String strOperateman, List<int> listClientChargeSettingRelationID, DateTime dtmChargeStartDay)
        {
            Gloabal.CreateClient<IClientChargeSettingRelation>().ClientChargeSettingRelation_BatchEditChargeStartDay(strOperateman, listClientChargeSettingRelationID == null ? null : listClientChargeSettingRelationID.ToArray(), dtmChargeStartDay);
        }

        /// <summary>
        /// The end day is DateTime?, so a null can be sent along with the relation IDs.
        /// </summary>
        public void ClientChargeSettingRelation_BatchEditChargeEndDay(String strOperateman, List<int> listClientChargeSettingRelationID, DateTime? dtmChargeEndDay)
        {
            Gloabal.CreateClient<IClientChargeSettingRelation>().ClientChargeSettingRelation_BatchEditChargeEndDay(strOperateman, listClientChargeSettingRelationID == null ? null : listClientChargeSettingRelationID.ToArray(), dtmChargeEndDay);
        }

        /// <summary>
        /// Import rows of type Model.ViewImportUnChargeByDate become an array. The result
        /// dictionary is returned unchanged.
        /// </summary>
        public Dictionary<int, string> ClientChargeSettingRelation_ImportRelationFromExcel(int intApartmentInfoID, List<Model.ViewImportUnChargeByDate> listViewImportUnCharge)
        {
            return Gloabal.CreateClient<IClientChargeSettingRelation>().ClientChargeSettingRelation_ImportRelationFromExcel(intApartmentInfoID, listViewImportUnCharge == null ? null : listViewImportUnCharge.ToArray());
        }

        /// <summary>
        /// Points every listed relation at one new detail ID, with the operator name first.
        /// </summary>
        public void ClientChargeSettingRelation_BatchEditChargeSettingDetailID(string strOperateman, List<int> listClientChargeSettingRelationID, int intNewChargeSettingDetailID)
        {
            Gloabal.CreateClient<IClientChargeSettingRelation>().ClientChargeSettingRelation_BatchEditChargeSettingDetailID(strOperateman, listClientChargeSettingRelationID == null ? null : listClientChargeSettingRelationID.ToArray(), intNewChargeSettingDetailID);
        }

        /// <summary>
        /// The method name ends in Detai and must match the proxy exactly. The building ID list is
        /// null-guarded, and the old and new detail IDs are plain ints in old-then-new order.
        /// </summary>
        public void ClientChargeSettingRelation_AdjustChargeSettingDetai(int intOldChargeSettingDetailID, int intNewChargeSettingDetailID, DateTime dtmStartDate, List<int> listBuildingIDs)
        {
            Gloabal.CreateClient<IClientChargeSettingRelation>().ClientChargeSettingRelation_AdjustChargeSettingDetai(intOldChargeSettingDetailID, intNewChargeSettingDetailID, dtmStartDate, listBuildingIDs == null ? null : listBuildingIDs.ToArray());
        }
        #endregion

        #region IClientRelated

        /// <summary>
        /// blnUpdateMoney is forwarded with the client and apartment IDs. Its effect is decided by
        /// the service.
        /// </summary>
        public List<ViewClientRelated> ClientRelated_GetByClientID(int intClientID, int intApartmentInfoID, bool blnUpdateMoney)
        {
            return Gloabal.CreateClient<IClientRelated>().ClientRelated_GetByClientID(intClientID, intApartmentInfoID, blnUpdateMoney).ToList();
        }

        /// <summary>
        /// Client IDs arrive as one string rather than a list, so no array conversion happens. The
        /// string's format is set by the caller.
        /// </summary>
        public void ClientRelated_UpdateClientRelated(string strClientIDs, int intApartmentInfoID)
        {
            Gloabal.CreateClient<IClientRelated>().ClientRelated_UpdateClientRelated(strClientIDs, intApartmentInfoID);
        }
        #endregion

        #region IClientEllavioRelated

        /// <summary>
        /// Both arguments are strings sent unchanged. A single entity comes back.
        /// </summary>
        public EntityClientEllavioRelated ClientEllavioRelated_GetByResidentID(string strResidentId, string strAddressIds)
        {
            return Gloabal.CreateClient<IClientEllavioRelated>().ClientEllavioRelated_GetByResidentID(strResidentId, strAddressIds);
        }

        /// <summary>
        /// Passes the apartment ID, resident ID, house code and address IDs in that order, and
        /// returns the service's string.
        /// </summary>
        public string ClientEllavioRelated_BindResidentToGalderix(int intApartmentInfoID, string strResidentId, string strHouseCode, string strAddressIds)
        {
            return Gloabal.CreateClient<IClientEllavioRelated>().ClientEllavioRelated_BindResidentToGalderix(intApartmentInfoID,  strResidentId, strHouseCode, strAddressIds);
        }

        /// <summary>
        /// Mirror of ClientEllavioRelated_BindResidentToGalderix without the apartment ID or house
        /// code.
        /// </summary>
        public string ClientEllavioRelated_UnbindResidentFromGalderix(string strResidentId, string strAddressIds)
        {
            return Gloabal.CreateClient<IClientEllavioRelated>().ClientEllavioRelated_UnbindResidentFromGalderix(strResidentId, strAddressIds);
        }

        /// <summary>
        /// ToArray is called directly on listResidentId with no null guard, so the list must not be
        /// null. The result is copied into a List&lt;string&gt;.
        /// </summary>
        public List<string> ClientEllavioRelated_GetBindHouseCode(List<string> listResidentId)
        {
            return Gloabal.CreateClient<IClientEllavioRelated>().ClientEllavioRelated_GetBindHouseCode(listResidentId.ToArray()).ToList();
        }

        /// <summary>
        /// Returns every related entry for one resident ID, copied into a new List.
        /// </summary>
        public List<EntityClientEllavioRelated> ClientEllavioRelated_GetClientListByResidentID(string strResidentId)
        {
            return Gloabal.CreateClient<IClientEllavioRelated>().ClientEllavioRelated_GetClientListByResidentID(strResidentId).ToList();
        }
        
        #endregion

        #region ICustomerService

        /// <summary>
        /// blnPrint travels with the entity, and the int returned by the service is passed back.
        /// </summary>
        public int CustomerService_Insert(EntityCustomerService objEntityCustomerService,bool blnPrint)
        {
            return Gloabal.CreateClient<ICustomerService>().CustomerService_Insert(objEntityCustomerService,blnPrint);
        }

        /// <summary>
        /// Single entity by ID, unchanged.
        /// </summary>
        public EntityCustomerService CustomerService_GetByID(int intCustomerServiceID)
        {
            return Gloabal.CreateClient<ICustomerService>().CustomerService_GetByID(intCustomerServiceID);
        }

        /// <summary>
        /// Only listBuildingID needs conversion. The nullable dates, type and status are forwarded
        /// as is, so leaving them null sends no value.
        /// </summary>
        public List<ViewCustomerService> CustomerService_GetViewCustomerServiceList(int intApartmentInfoID, DateTime? dtmRegistStartDate, DateTime? dtmRegistEndDate, string strHouseCode, string strClientOrAreaName, List<int> listBuildingID, int? intServiceType, string strPrintSn, int? intStatus)
        {
            return Gloabal.CreateClient<ICustomerService>().CustomerService_GetViewCustomerServiceList(intApartmentInfoID, dtmRegistStartDate, dtmRegistEndDate, strHouseCode, strClientOrAreaName, listBuildingID == null ? null : listBuildingID.ToArray(), intServiceType, strPrintSn, intStatus).ToList();
        }

        /// <summary>
        /// Returns the detail view for one service ID.
        /// </summary>
        public ViewCustomerServiceDetail CustomerService_GetViewCustomerServiceDetail(int intCustomerServiceID)
        {
            return Gloabal.CreateClient<ICustomerService>().CustomerService_GetViewCustomerServiceDetail(intCustomerServiceID);
        }

        /// <summary>
        /// Same argument pair as CustomerService_Insert, but returns nothing.
        /// </summary>
        public void CustomerService_Update(EntityCustomerService objEntityCustomerService, bool blnPrint)
        {
            Gloabal.CreateClient<ICustomerService>().CustomerService_Update(objEntityCustomerService,blnPrint);
        }

        /// <summary>
        /// Apartment-wide clear, operator name first.
        /// </summary>
        public void CustomerService_ClearService(string strOperateman, int intApartmentInfoID)
        {
            Gloabal.CreateClient<ICustomerService>().CustomerService_ClearService(strOperateman, intApartmentInfoID);
        }
        #endregion

        #region IDealCustomerService
        /// <summary>
        /// Looks up the deal record by the customer service ID, not by its own ID.
        /// </summary>
        public EntityDealCustomerService DealCustomerService_GetByCustomerServiceID(int intCustomerServiceID)
        {
            return Gloabal.CreateClient<IDealCustomerService>().DealCustomerService_GetByCustomerServiceID(intCustomerServiceID);
        }

        /// <summary>
        /// The entity is forwarded whole. Nothing is returned.
        /// </summary>
        public void DealCustomerService_Update(EntityDealCustomerService objEntityDealCustomerService)
        {
            Gloabal.CreateClient<IDealCustomerService>().DealCustomerService_Update(objEntityDealCustomerService);
        }
        #endregion

        #region IFamilyMember
        /// <summary>
        /// Family members of one client, copied into a new List.
        /// </summary>
        public List<EntityFamilyMember> FamilyMember_GetByClientID(int intClientID)
        {
            return Gloabal.CreateClient<IFamilyMember>().FamilyMember_GetByClientID(intClientID).ToList();
        }
        #endregion

        #region IFileManage

        /// <summary>
        /// The Stream is handed to the caller without being read or disposed here, so closing it
        /// falls to the caller.
        /// </summary>
        public Stream FileManage_GetStream(string strFileName)
        {
            return Gloabal.CreateClient<IFileManage>().FileManage_GetStream(strFileName);
        }
        #endregion

        #region IGenChargeItem

        /// <summary>
        /// The proxy takes the out argument first, while this method lists it last. Passing
        /// strError as out to the proxy satisfies C# definite assignment, so no local default is
        /// needed. Both ID lists are null-guarded, and the nullable end date is forwarded as is.
        /// </summary>
        public List<ViewChargeItem> GenChargeItem_GetChargeItem(int intApartmentInfoID, List<int> listClientID, DateTime dtmGenStartDate, DateTime? dtmGenEndDate, List<int> listChargeSettingID, bool blnIgnoreUnchargeDate, out string strError)
        {
            return Gloabal.CreateClient<IGenChargeItem>().GenChargeItem_GetChargeItem(out strError, intApartmentInfoID, listClientID == null ? null : listClientID.ToArray(), dtmGenStartDate, dtmGenEndDate, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), blnIgnoreUnchargeDate).ToList();
        }

        /// <summary>
        /// The year-month is a single int, and the building ID is nullable. The setting list is the
        /// only argument converted.
        /// </summary>
        public List<ViewChargeItem> GenChargeItem_GetAutopayItem(int intApartmentInfoID, string strHouseCode, int? intBuildingID, int intAutopayYearMonth, List<int> listChargeSettingID)
        {
            return Gloabal.CreateClient<IGenChargeItem>().GenChargeItem_GetAutopayItem(intApartmentInfoID, strHouseCode, intBuildingID, intAutopayYearMonth, listChargeSettingID == null ? null : listChargeSettingID.ToArray()).ToList();
        }

        #endregion

        #region IHouse
        /// <summary>
        /// Returns the house code strings for an apartment, copied into a List&lt;string&gt;.
        /// </summary>
        public List<string> House_GetCodes(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IHouse>().House_GetCodes(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// The only house query here without an apartment ID. It returns one int.
        /// </summary>
        public int House_GetTotalCount()
        {
            return Gloabal.CreateClient<IHouse>().House_GetTotalCount();
        }

        /// <summary>
        /// Single house entity by ID, unchanged.
        /// </summary>
        public EntityHouse House_GetByID(int intHouseID)
        {
            return Gloabal.CreateClient<IHouse>().House_GetByID(intHouseID);
        }

        /// <summary>
        /// Operator name first, the import rows as an array, then the apartment ID last.
        /// </summary>
        public void House_ImportClient(String strOperateman, List<ViewClientImport> listClientImport, int intApartmentInfoID)
        {
            Gloabal.CreateClient<IHouse>().House_ImportClient(strOperateman, listClientImport == null ? null : listClientImport.ToArray(), intApartmentInfoID);
        }

        /// <summary>
        /// Deletes one house by ID, operator name first.
        /// </summary>
        public void House_DeleteByID(String strOperateman, int intHouseID)
        {
            Gloabal.CreateClient<IHouse>().House_DeleteByID(strOperateman, intHouseID);
        }

        /// <summary>
        /// Batch form of House_DeleteByID with a null-guarded ID list.
        /// </summary>
        public void House_DeleteByHouseIDs(String strOperateman, List<int> listHouseID)
        {
            Gloabal.CreateClient<IHouse>().House_DeleteByHouseIDs(strOperateman, listHouseID == null ? null : listHouseID.ToArray());
        }

        /// <summary>
        /// intExcludeHouseID is nullable and forwarded as is, so a null excludes no house from the
        /// check.
        /// </summary>
        public bool House_IsExistHousecode(string strHouseCode, int intApartmentInfoID, int? intExcludeHouseID)
        {
            return Gloabal.CreateClient<IHouse>().House_IsExistHousecode(strHouseCode, intApartmentInfoID, intExcludeHouseID);
        }

        /// <summary>
        /// Looks up a house through a client ID rather than a house ID.
        /// </summary>
        public EntityHouse House_GetHouseByClientID(int intClientID)
        {
            return Gloabal.CreateClient<IHouse>().House_GetHouseByClientID(intClientID);
        }

        /// <summary>
        /// Sends no operator name, unlike House_SetBatchFloorArea and the other area setters below.
        /// </summary>
        public void House_SetBatchBuildingStatus(List<int> listHouseID, int intBuildingStatus)
        {
            Gloabal.CreateClient<IHouse>().House_SetBatchBuildingStatus(listHouseID == null ? null : listHouseID.ToArray(), intBuildingStatus);
        }

        /// <summary>
        /// Operator first, then the house IDs, then one decimal applied to all of them.
        /// </summary>
        public void House_SetBatchFloorArea(string strOperateman, List<int> listHouseID, decimal decFloorArea)
        {
            Gloabal.CreateClient<IHouse>().House_SetBatchFloorArea(strOperateman, listHouseID == null ? null : listHouseID.ToArray(), decFloorArea);
        }

        /// <summary>
        /// Same shape as House_SetBatchFloorArea, calling the inside-area operation.
        /// </summary>
        public void House_SetBatchInsideArea(string strOperateman, List<int> listHouseID, decimal decInsideArea)
        {
            Gloabal.CreateClient<IHouse>().House_SetBatchInsideArea(strOperateman, listHouseID == null ? null : listHouseID.ToArray(), decInsideArea);
        }

        /// <summary>
        /// Same shape again, calling the shared-area operation.
        /// </summary>
        public void House_SetBatchSharedArea(string strOperateman, List<int> listHouseID, decimal decSharedArea)
        {
            Gloabal.CreateClient<IHouse>().House_SetBatchSharedArea(strOperateman, listHouseID == null ? null : listHouseID.ToArray(), decSharedArea);
        }

        /// <summary>
        /// Returns status view rows per apartment, copied into a new List.
        /// </summary>
        public List<ViewBuildingStatus> House_GetBuildingStatusList(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IHouse>().House_GetBuildingStatusList(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// Moves the listed houses to one building ID, with no operator name.
        /// </summary>
        public void House_SetBatchBuildingID(List<int> listHouseID, int intBuildingID)
        {
            Gloabal.CreateClient<IHouse>().House_SetBatchBuildingID(listHouseID == null ? null : listHouseID.ToArray(), intBuildingID);
        }
        #endregion

        #region IMeter

        /// <summary>
        /// One year-month int picks the month. Both ID lists are null-guarded, and the house code
        /// passes unchanged.
        /// </summary>
        public List<ViewMeterInput> Meter_GetMeterInputList(int intApartmentInfoID, int intYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode)
        {
            return Gloabal.CreateClient<IMeter>().Meter_GetMeterInputList(intApartmentInfoID, intYearMonth, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), strHouseCode).ToList();
        }

        /// <summary>
        /// Saves one input row for the given year-month and returns the service's int.
        /// </summary>
        public int Meter_SaveMeterData(ViewMeterInput objViewMeterInput, int intYearMonth)
        {
            return Gloabal.CreateClient<IMeter>().Meter_SaveMeterData(objViewMeterInput, intYearMonth);
        }

        /// <summary>
        /// Returns strings from the service, copied into a List&lt;string&gt;. Their content is
        /// defined by the service.
        /// </summary>
        public List<string> Meter_MoveDataToMonth(List<int> listMeterID, int intNewYearMonth)
        {
            return Gloabal.CreateClient<IMeter>().Meter_MoveDataToMonth(listMeterID == null ? null : listMeterID.ToArray(), intNewYearMonth).ToList();
        }

        /// <summary>
        /// Takes only meter IDs. Nothing else limits which data is cleared.
        /// </summary>
        public void Meter_EmptyData(List<int> listMeterID)
        {
            Gloabal.CreateClient<IMeter>().Meter_EmptyData(listMeterID == null ? null : listMeterID.ToArray());
        }

        /// <summary>
        /// Single meter entity by ID, unchanged.
        /// </summary>
        public EntityMeter Meter_GetByMeterID(int intMeterID)
        {
            return Gloabal.CreateClient<IMeter>().Meter_GetByMeterID(intMeterID);
        }

        /// <summary>
        /// blnReplaceData is sent with the month and the rows. The result dictionary is returned as
        /// the same object.
        /// </summary>
        public Dictionary<int, string> Meter_ImportMeterDataFromExcel(int intApartmentInfoID, int intMeterYearMonth, bool blnReplaceData, List<ViewImportMeter> listViewImportMeterInfo)
        {
            return Gloabal.CreateClient<IMeter>().Meter_ImportMeterDataFromExcel(intApartmentInfoID, intMeterYearMonth, blnReplaceData, listViewImportMeterInfo == null ? null : listViewImportMeterInfo.ToArray());
        }

        /// <summary>
        /// Range form of Meter_GetMeterInputList with a begin and end year-month instead of one
        /// month.
        /// </summary>
        public List<ViewMeterInput> Meter_GetMeterQueryList(int intApartmentInfoID, int intBeginYearMonth, int intEndYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode)
        {
            return Gloabal.CreateClient<IMeter>().Meter_GetMeterQueryList(intApartmentInfoID, intBeginYearMonth, intEndYearMonth, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), strHouseCode).ToList();
        }
        #endregion

        #region IOperateLog

        /// <summary>
        /// Takes only the apartment ID and no operator name.
        /// </summary>
        public void OperateLog_ClearOperateLog(int intApartmentInfoID)
        {
            Gloabal.CreateClient<IOperateLog>().OperateLog_ClearOperateLog( intApartmentInfoID);
        }

        /// <summary>
        /// Both dates are nullable, so either end of the range can be left open. The type, operator
        /// and keyword strings pass unchanged.
        /// </summary>
        public List<ViewOperateLog> OperateLog_GetOperateLogList(int intApartmentInfoID, DateTime? dtmStartDate, DateTime? dtmEndDate, string strOperateType, string strOperateMan, string strKeyWord)
        {
            return Gloabal.CreateClient<IOperateLog>().OperateLog_GetOperateLogList(intApartmentInfoID,dtmStartDate, dtmEndDate,  strOperateType,  strOperateMan, strKeyWord).ToList();
        }

        /// <summary>
        /// Deletes log rows by ID list, null-guarded.
        /// </summary>
        public void OperateLog_DeleteByIDs(List<int> listOperateLogIDs)
        {
            Gloabal.CreateClient<IOperateLog>().OperateLog_DeleteByIDs(listOperateLogIDs == null ? null : listOperateLogIDs.ToArray());
        }

        /// <summary>
        /// The apartment ID comes last here, after the type, operator and content strings.
        /// </summary>
        public void OperateLog_InsertOperateLog(string strOperateType, string strOperateMan, string strContent,int intApartmentInfoID)
        {
            Gloabal.CreateClient<IOperateLog>().OperateLog_InsertOperateLog(strOperateType, strOperateMan, strContent,intApartmentInfoID);
        }
        #endregion

        #region IParkArea

        /// <summary>
        /// Park areas for one apartment, copied into a new List.
        /// </summary>
        public List<EntityParkArea> ParkArea_GetParkAreaByApartmentInfoID(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IParkArea>().ParkArea_GetParkAreaByApartmentInfoID(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// The entity is forwarded with no operator name and no return value.
        /// </summary>
        public void ParkArea_Insert(EntityParkArea objEntityParkArea)
        {
            Gloabal.CreateClient<IParkArea>().ParkArea_Insert(objEntityParkArea);
        }

        /// <summary>
        /// Single area entity by ID.
        /// </summary>
        public EntityParkArea ParkArea_GetByID(int intParkAreaID)
        {
            return Gloabal.CreateClient<IParkArea>().ParkArea_GetByID(intParkAreaID);
        }

        /// <summary>
        /// Whole-entity update with no operator name.
        /// </summary>
        public void ParkArea_Update(EntityParkArea objEntityParkArea)
        {
            Gloabal.CreateClient<IParkArea>().ParkArea_Update(objEntityParkArea);
        }

        /// <summary>
        /// Dictionary forwarded as is, like the other sort calls.
        /// </summary>
        public void ParkArea_SortParkArea(Dictionary<int, int> dicSort)
        {
            Gloabal.CreateClient<IParkArea>().ParkArea_SortParkArea(dicSort);
        }

        /// <summary>
        /// Lives on IParkArea and takes no operator name, unlike most of the other clear calls
        /// here.
        /// </summary>
        public void ParkArea_ClearParkInfo(int intApartmentInfoID)
        {
            Gloabal.CreateClient<IParkArea>().ParkArea_ClearParkInfo(intApartmentInfoID);
        }

        /// <summary>
        /// In this region, only this call takes an operator name.
        /// </summary>
        public void ParkArea_DeleteByID(String strOperateman, int intParkAreaID)
        {
            Gloabal.CreateClient<IParkArea>().ParkArea_DeleteByID(strOperateman, intParkAreaID);
        }
        #endregion

        #region IParkInfo

        /// <summary>
        /// Deletes a park info row by ID with no operator name.
        /// </summary>
        public void ParkInfo_DeleteByParkInfoID(int intParkInfoID)
        {
            Gloabal.CreateClient<IParkInfo>().ParkInfo_DeleteByParkInfoID(intParkInfoID);
        }

        /// <summary>
        /// Single park info entity, unchanged.
        /// </summary>
        public EntityParkInfo ParkInfo_GetByID(int intParkInfoID)
        {
            return Gloabal.CreateClient<IParkInfo>().ParkInfo_GetByID(intParkInfoID);
        }

        /// <summary>
        /// Batch form of ParkInfo_DeleteByParkInfoID with a null-guarded list.
        /// </summary>
        public void ParkInfo_DeleteByParkInfoIDs(List<int> listParkInfoID)
        {
            Gloabal.CreateClient<IParkInfo>().ParkInfo_DeleteByParkInfoIDs(listParkInfoID == null ? null : listParkInfoID.ToArray());
        }

        /// <summary>
        /// One decimal area applied to every listed ID.
        /// </summary>
        public void ParkInfo_SetBatchFloorArea(List<int> listParkInfoID, decimal decFloorArea)
        {
            Gloabal.CreateClient<IParkInfo>().ParkInfo_SetBatchFloorArea(listParkInfoID == null ? null : listParkInfoID.ToArray(), decFloorArea);
        }

        /// <summary>
        /// One int status applied to every listed ID.
        /// </summary>
        public void ParkInfo_SetBatchParkInfoStatus(List<int> listParkInfoID, int intParkStatus)
        {
            Gloabal.CreateClient<IParkInfo>().ParkInfo_SetBatchParkInfoStatus(listParkInfoID == null ? null : listParkInfoID.ToArray(), intParkStatus);
        }

        /// <summary>
        /// Moves the listed park infos to one area ID.
        /// </summary>
        public void ParkInfo_SetBatchAreaID(List<int> listParkInfoID, int intParkAreaID)
        {
            Gloabal.CreateClient<IParkInfo>().ParkInfo_SetBatchAreaID(listParkInfoID == null ? null : listParkInfoID.ToArray(), intParkAreaID);
        }

        /// <summary>
        /// Returns the park code strings for an apartment.
        /// </summary>
        public List<string> ParkInfo_GetParkCodes(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IParkInfo>().ParkInfo_GetParkCodes(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// The import rows come first and the apartment ID last, which is the reverse of
        /// House_ImportClient's row-then-ID placement after the operator.
        /// </summary>
        public void ParkInfo_ImportPark(List<ViewParkImport> listParkImport,int intApartmentInfoID)
        {
            Gloabal.CreateClient<IParkInfo>().ParkInfo_ImportPark(listParkImport == null ? null : listParkImport.ToArray(), intApartmentInfoID);
        }
        #endregion

        #region IParkUser

        /// <summary>
        /// Eight filters are forwarded by position. The strings strParkCode, strHouseCode,
        /// strCarOwnerName and strCarMemo sit together, so their order must match the proxy
        /// exactly.
        /// </summary>
        public List<ViewParkUser> ParkUser_GetViewParkUserList(int intApartmentInfoID, int? intParkAreaID, string strParkCode, string strHouseCode, string strCarOwnerName, string strCarMemo, int? intParkStatus, string strCarLicence)
        {
            return Gloabal.CreateClient<IParkUser>().ParkUser_GetViewParkUserList(intApartmentInfoID, intParkAreaID, strParkCode, strHouseCode, strCarOwnerName, strCarMemo, intParkStatus, strCarLicence).ToList();
        }

        /// <summary>
        /// The park info and its user are sent together with the house code, and the string result
        /// is returned as given.
        /// </summary>
        public string ParkUser_AddParkInfoAndUser(int intApartmentInfoID, string strHouseCode, EntityParkInfo AddedParkInfo, EntityParkUser AddedParkUser)
        {
            return Gloabal.CreateClient<IParkUser>().ParkUser_AddParkInfoAndUser(intApartmentInfoID, strHouseCode, AddedParkInfo, AddedParkUser);
        }

        /// <summary>
        /// Users of one park info ID, copied into a new List.
        /// </summary>
        public List<EntityParkUser> ParkUser_GetListByParkInfoID(int intParkInfoID)
        {
            return Gloabal.CreateClient<IParkUser>().ParkUser_GetListByParkInfoID(intParkInfoID).ToList();
        }

        /// <summary>
        /// Same argument shape as ParkUser_AddParkInfoAndUser, calling the edit operation.
        /// </summary>
        public string ParkUser_EditParkInfoAndUser(int intApartmentInfoID, string strHouseCode, EntityParkInfo EditedParkInfo, EntityParkUser EditedParkUser)
        {
            return Gloabal.CreateClient<IParkUser>().ParkUser_EditParkInfoAndUser(intApartmentInfoID, strHouseCode, EditedParkInfo, EditedParkUser);
        }

        /// <summary>
        /// Deletes one park user by ID.
        /// </summary>
        public void ParkUser_DeleteByID(int intParkUserID)
        {
            Gloabal.CreateClient<IParkUser>().ParkUser_DeleteByID(intParkUserID);
        }

        /// <summary>
        /// Park counterpart of Client_SetCurrentLiving, taking only the park user ID.
        /// </summary>
        public void ParkUser_SetCurrentLiving(int intParkUserID)
        {
            Gloabal.CreateClient<IParkUser>().ParkUser_SetCurrentLiving(intParkUserID);
        }

        /// <summary>
        /// Returns the rows used for ordering park infos, filtered only by apartment.
        /// </summary>
        public List<ViewSortParkUser> ParkUser_GetSortParkUser(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IParkUser>().ParkUser_GetSortParkUser(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// Sends the sort dictionary for park infos through IParkUser.
        /// </summary>
        public void ParkUser_SortParkInfo(Dictionary<int, int> dicSort)
        {
            Gloabal.CreateClient<IParkUser>().ParkUser_SortParkInfo(dicSort);
        }

        /// <summary>
        /// The begin date is a plain DateTime applied to all listed users.
        /// </summary>
        public void ParkUser_SetBatchBeginDate(List<int> listParkUserID, DateTime dtmBeginDate)
        {
            Gloabal.CreateClient<IParkUser>().ParkUser_SetBatchBeginDate(listParkUserID == null ? null : listParkUserID.ToArray(), dtmBeginDate);
        }

        /// <summary>
        /// Same shape as ParkUser_SetBatchBeginDate, for the end date.
        /// </summary>
        public void ParkUser_SetBatchEndDate(List<int> listParkUserID, DateTime dtmEndDate)
        {
            Gloabal.CreateClient<IParkUser>().ParkUser_SetBatchEndDate(listParkUserID == null ? null : listParkUserID.ToArray(), dtmEndDate);
        }
        #endregion

        #region IPrintTemplate

        /// <summary>
        /// Returns every template entity, copied into a new List.
        /// </summary>
        public List<EntityPrintTemplate> PrintTemplate_GetList()
        {
            return Gloabal.CreateClient<IPrintTemplate>().PrintTemplate_GetList().ToList();
        }

        /// <summary>
        /// Returns the file's content as a string from the service.
        /// </summary>
        public string PrintTemplate_DownLoadFile(string strFileName)
        {
            return Gloabal.CreateClient<IPrintTemplate>().PrintTemplate_DownLoadFile(strFileName);
        }

        /// <summary>
        /// Counterpart of PrintTemplate_DownLoadFile: a file name and its string content are sent
        /// together.
        /// </summary>
        public void PrintTemplate_SaveFile(string strFileName, string strContent)
        {
            Gloabal.CreateClient<IPrintTemplate>().PrintTemplate_SaveFile(strFileName, strContent);
        }

        /// <summary>
        /// Sends the template entity with no return value.
        /// </summary>
        public void PrintTemplate_SaveTemplate(EntityPrintTemplate objEntityPrintTemplate)
        {
             Gloabal.CreateClient<IPrintTemplate>().PrintTemplate_SaveTemplate(objEntityPrintTemplate);
        }
        #endregion

        #region IReport

        /// <summary>
        /// Twenty arguments are forwarded by position. Four of them are lists that become arrays
        /// behind null guards. strOperatorName, strHouseCode and strClientName sit side by side, so
        /// their order must match the proxy. The enum sort order and the nullable filters pass
        /// through unchanged.
        /// </summary>
        public List<ViewChargedHistory> Report_GetChargedHistory(int intApartmentInfoID, DateTime? dtmOperateStartDate, DateTime? dtmOperateEndDate, string strPrintSn, List<int> listBuildingID, List<int> listChargeSettingID, string strOperatorName, string strHouseCode, string strClientName, int? intClientID, int? intChargeStatus, string strOuterClientName, List<int> listPayWayID, ViewChargedHistory.OrderyWay enumOrderWay, int? intCompanyID, int? intTicketType, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, string strBatchMemo)
        {
            return Gloabal.CreateClient<IReport>().Report_GetChargedHistory(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, strPrintSn, listBuildingID == null ? null : listBuildingID.ToArray(), listChargeSettingID == null ? null : listChargeSettingID.ToArray(), strOperatorName, strHouseCode, strClientName, intClientID, intChargeStatus, strOuterClientName, listPayWayID == null ? null : listPayWayID.ToArray(), enumOrderWay, intCompanyID, intTicketType, listAuditStatus == null ? null : listAuditStatus.ToArray(), dtmStartDateFrom, dtmStartDateTo, strBatchMemo).ToList();
        }

        /// <summary>
        /// enumChargeStatus is a nullable nested enum, so leaving it null sends no status filter.
        /// dtmOperateEndDate is required.
        /// </summary>
        public List<ViewSettingByMonth> Report_GetViewSettingByMonth(int intApartmentInfoID, List<int> listBuildingID, List<int> listChargeSettingID, int intStartYearMonth, int intEndYearMonth, ViewSettingByMonth.ChargeStatus? enumChargeStatus, DateTime dtmOperateEndDate)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewSettingByMonth(intApartmentInfoID, listBuildingID == null ? null : listBuildingID.ToArray(), listChargeSettingID == null ? null : listChargeSettingID.ToArray(), intStartYearMonth, intEndYearMonth, enumChargeStatus, dtmOperateEndDate).ToList();
        }

        /// <summary>
        /// Returns one detail view for a client, a year-month and a setting.
        /// </summary>
        public Model.ViewChargeSettingByMonthDetail Report_GetViewChargeSettingByMonthDetail(int intClientID, int intYearMonth, int intChargeSettingID)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewChargeSettingByMonthDetail(intClientID, intYearMonth, intChargeSettingID);
        }

        /// <summary>
        /// Four list filters are null-guarded separately. The DisplayWay enum goes last.
        /// </summary>
        public List<ViewMoneyByDay> Report_GetViewMoneyByDay(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, string strOperateMan, List<int> listAuditStatus, ViewMoneyByDay.DisplayWay enumDisplayWay)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewMoneyByDay(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listPayWayID == null ? null : listPayWayID.ToArray(), strOperateMan, listAuditStatus == null ? null : listAuditStatus.ToArray(), enumDisplayWay).ToList();
        }

        /// <summary>
        /// Takes only a date range and no apartment ID or filters.
        /// </summary>
        public List<ViewMoneyByDay> Report_GetViewMoneyByDayAndApartment(DateTime dtmStartDay, DateTime dtmEndDay)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewMoneyByDayAndApartment(dtmStartDay, dtmEndDay).ToList();
        }

        /// <summary>
        /// Three list filters, each converted behind its own null guard.
        /// </summary>
        public List<ViewMoneyByBuilding> Report_GetViewMoneyByBuilding(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewMoneyByBuilding(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listPayWayID == null ? null : listPayWayID.ToArray()).ToList();
        }

        /// <summary>
        /// Here the optional start-date bounds come after the lists, while
        /// Report_GetUseAccountDetail puts them before. Callers must follow each method's own
        /// order.
        /// </summary>
        public List<ViewChargedHistory> Report_GetExemptDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, string strExemptMemo)
        {
            return Gloabal.CreateClient<IReport>().Report_GetExemptDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listPayID == null ? null : listPayID.ToArray(), listAuditStatus == null ? null : listAuditStatus.ToArray(), dtmStartDateFrom, dtmStartDateTo, strExemptMemo).ToList();
        }

        /// <summary>
        /// The nullable start-date bounds precede the list filters, and strHouseCode sits between
        /// the building and pay ID lists.
        /// </summary>
        public List<ViewChargedHistory> Report_GetUseAccountDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listPayID, List<int> listAuditStatus)
        {
            return Gloabal.CreateClient<IReport>().Report_GetUseAccountDetail(intApartmentInfoID, dtmStart, dtmEnd, dtmStartDateFrom, dtmStartDateTo, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), strHouseCode, listPayID == null ? null : listPayID.ToArray(), listAuditStatus == null ? null : listAuditStatus.ToArray()).ToList();
        }

        /// <summary>
        /// Same list filters as Report_GetExemptDetail, without the start-date bounds or memo.
        /// </summary>
        public List<ViewChargedHistory> Report_GetLateFeeDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus)
        {
            return Gloabal.CreateClient<IReport>().Report_GetLateFeeDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listPayID == null ? null : listPayID.ToArray(), listAuditStatus == null ? null : listAuditStatus.ToArray()).ToList();
        }

        /// <summary>
        /// As in GenChargeItem_GetChargeItem, the out strError is moved to the proxy's first
        /// position and gets assigned by that call. Three lists are null-guarded, and
        /// blnIgnorePeridType keeps its spelling.
        /// </summary>
        public List<ViewChargeItem> Report_GetUnChargeList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listBuildingStatus, int? intCompanyID,string strClientName,bool blnIgnorePeridType, out string strError)
        {
            return Gloabal.CreateClient<IReport>().Report_GetUnChargeList(out strError, intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), strHouseCode, listBuildingStatus == null ? null : listBuildingStatus.ToArray(), intCompanyID,strClientName,blnIgnorePeridType).ToList();
        }

        /// <summary>
        /// A paged read: the out total is passed first to the proxy, then the page index and the
        /// size named intPageSzie. The returned list holds only what the service sends for that
        /// page.
        /// </summary>
        public List<ViewChargeItem> Report_GetUnChargeEllavioList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd,  int intOrderyWay, int intPageIndex, int intPageSzie,string strHouseCode,string strClientName, out int intTotalResult)
        {
            return Gloabal.CreateClient<IReport>().Report_GetUnChargeEllavioList(out intTotalResult, intApartmentInfoID, dtmStart, dtmEnd, intOrderyWay, intPageIndex, intPageSzie, strHouseCode, strClientName).ToList();
        }

        /// <summary>
        /// Takes three dates: the charge period start and end, and an operate end date. Three lists
        /// are null-guarded.
        /// </summary>
        public List<ViewChargeRate> Report_GetViewChargeRate(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewChargeRate(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listBuildingStatus == null ? null : listBuildingStatus.ToArray()).ToList();
        }

        /// <summary>
        /// Takes only the three dates, with no apartment ID or list filters.
        /// </summary>
        public List<ViewChargeRate> Report_GetViewChargeRateByApartment(DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewChargeRateByApartment(dtmStartDate, dtmEndDate, dtmOperateEndDate).ToList();
        }

        /// <summary>
        /// The period start is nullable here, while the end and operate end dates are required.
        /// </summary>
        public List<ViewChargedHistory> Report_GetChargeRate_Charged_Detail(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            return Gloabal.CreateClient<IReport>().Report_GetChargeRate_Charged_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listBuildingStatus == null ? null : listBuildingStatus.ToArray()).ToList();
        }

        /// <summary>
        /// Adds an operate begin date to Report_GetChargeRate_Charged_Detail's arguments, so the
        /// operate dates form a span.
        /// </summary>
        public List<ViewChargedHistory> Report_GetChargeRate_Charged_DetailByOperateSpan(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            return Gloabal.CreateClient<IReport>().Report_GetChargeRate_Charged_DetailByOperateSpan(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateBeginDate, dtmOperateEndDate, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listBuildingStatus == null ? null : listBuildingStatus.ToArray()).ToList();
        }

        /// <summary>
        /// Two list filters and a required date range.
        /// </summary>
        public List<ViewChargedHistory> Report_GetPrepayDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID)
        {
            return Gloabal.CreateClient<IReport>().Report_GetPrepayDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray()).ToList();
        }

        /// <summary>
        /// Takes ViewChargeItem rows, the element type that Report_GetUnChargeList returns. The
        /// string result is passed back.
        /// </summary>
        public string Report_SendUnchargeSms(string strSenderName, int intApartmentInfoID, List<ViewChargeItem> listViewChargeItem, string strMsgContent)
        {
            return Gloabal.CreateClient<IReport>().Report_SendUnchargeSms(strSenderName, intApartmentInfoID, listViewChargeItem == null ? null : listViewChargeItem.ToArray(), strMsgContent);
        }

        /// <summary>
        /// Both send dates are nullable. The sender, receiver and content strings pass unchanged.
        /// </summary>
        public List<EntityMsgLog> Report_GetMsgLogList(int intApartmentInfoID, string strSenderName, string strReceiverName, DateTime? dtmSendStartDate, DateTime? dtmSendEndDate, string strContent)
        {
            return Gloabal.CreateClient<IReport>().Report_GetMsgLogList(intApartmentInfoID, strSenderName, strReceiverName, dtmSendStartDate, dtmSendEndDate, strContent).ToList();
        }

        /// <summary>
        /// Deletes message log rows by a null-guarded ID list.
        /// </summary>
        public void Report_DeleteMsgLog(List<int> listMsgLogID)
        {
            Gloabal.CreateClient<IReport>().Report_DeleteMsgLog(listMsgLogID == null ? null : listMsgLogID.ToArray());
        }
        
        /// <summary>
        /// Unlike most report calls, this returns ViewShouldCharge rows. intClientID is nullable
        /// and strHouseCode goes last.
        /// </summary>
        public List<ViewShouldCharge> Report_GetChargeRate_ShouldCharge_Detail(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, int? intClientID, List<int> listBuildingStatus, string strHouseCode)
        {
            return Gloabal.CreateClient<IReport>().Report_GetChargeRate_ShouldCharge_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), intClientID, listBuildingStatus == null ? null : listBuildingStatus.ToArray(), strHouseCode).ToList();
        }
        
        /// <summary>
        /// Per-apartment account view rows, copied into a new List.
        /// </summary>
        public List<ViewClientAccount> Report_GetViewClientAccountList(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewClientAccountList(intApartmentInfoID).ToList();
        }

        /// <summary>
        /// Two required date ranges (charge days and period days) come before five null-guarded
        /// list filters. dtmPeridEndDay keeps its spelling.
        /// </summary>
        public List<ViewMoneyByPeriod> Report_GetViewMoneyByPeriod(int intApartmentInfoID, DateTime dtmChargeStartDay, DateTime dtmChargeEndDay, DateTime dtmPeriodStartDay, DateTime dtmPeridEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewMoneyByPeriod(intApartmentInfoID, dtmChargeStartDay, dtmChargeEndDay, dtmPeriodStartDay, dtmPeridEndDay, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listPayWayID == null ? null : listPayWayID.ToArray(), listAuditStatus == null ? null : listAuditStatus.ToArray(), listBuildingStatus == null ? null : listBuildingStatus.ToArray()).ToList();
        }

        /// <summary>
        /// The period bounds are nullable here, unlike in Report_GetViewMoneyByPeriod. The five
        /// lists are handled the same way.
        /// </summary>
        public List<ViewChargedHistory> Report_GetViewMoneyByPeriod_Detail(int intApartmentInfoID, DateTime dtmOperateStartDate, DateTime dtmOperateEndDate, DateTime? dtmPeriodStartDay, DateTime? dtmPeriodEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewMoneyByPeriod_Detail(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, dtmPeriodStartDay, dtmPeriodEndDay, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray(), listPayWayID == null ? null : listPayWayID.ToArray(), listAuditStatus == null ? null : listAuditStatus.ToArray(), listBuildingStatus == null ? null : listBuildingStatus.ToArray()).ToList();
        }

        /// <summary>
        /// Two list filters, both null-guarded, with a required date range.
        /// </summary>
        public List<ViewChargedHistory> Report_GetViewMoneyByClient(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewMoneyByClient(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID == null ? null : listChargeSettingID.ToArray(), listBuildingID == null ? null : listBuildingID.ToArray()).ToList();
        }

        /// <summary>
        /// intMsgMaxCount is forwarded as an int with the date span.
        /// </summary>
        public List<ViewMsgCount> Report_GetMsgCountBySender(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount)
        {
            return Gloabal.CreateClient<IReport>().Report_GetMsgCountBySender(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate, intMsgMaxCount).ToList();
        }

        /// <summary>
        /// Same arguments as Report_GetMsgCountBySender, calling the by-date operation.
        /// </summary>
        public List<ViewMsgCount> Report_GetMsgCountByDate(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount)
        {
            return Gloabal.CreateClient<IReport>().Report_GetMsgCountByDate(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate, intMsgMaxCount).ToList();
        }

        /// <summary>
        /// Returns audit code rows for an apartment within a required date range.
        /// </summary>
        public List<ViewAuditCode> Report_GetViewAuditList(int intApartmentInfoID, DateTime dtmAuditStartDate, DateTime dtmAuditEndDate)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewAuditList(intApartmentInfoID, dtmAuditStartDate, dtmAuditEndDate).ToList();
        }

        /// <summary>
        /// Reads the rows for one audit code string within an apartment.
        /// </summary>
        public List<ViewAuditDetail> Report_GetViewAuditByCode(int intApartmentInfoID, string strAuditCode)
        {
            return Gloabal.CreateClient<IReport>().Report_GetViewAuditByCode(intApartmentInfoID, strAuditCode).ToList();
        }

        /// <summary>
        /// ToArray is called on listChargeBatchID with no null guard, so a null list cannot be
        /// passed.
        /// </summary>
        public List<ViewChargedHistory> Report_GetUseAccountDetailByBatchIDs(List<int> listChargeBatchID)
        {
            return Gloabal.CreateClient<IReport>().Report_GetUseAccountDetailByBatchIDs(listChargeBatchID.ToArray()).ToList();
        }
        #endregion

        #region IReviewCustomerService
        /// <summary>
        /// Looks up the review record by the customer service ID.
        /// </summary>
        public EntityReviewCustomerService ReviewCustomerService_GetByCustomerServiceID(int intCustomerServiceID)
        {
            return Gloabal.CreateClient<IReviewCustomerService>().ReviewCustomerService_GetByCustomerServiceID(intCustomerServiceID);
        }

        /// <summary>
        /// Whole-entity update with no return value.
        /// </summary>
        public void ReviewCustomerService_Update(EntityReviewCustomerService objEntityReviewCustomerService)
        {
            Gloabal.CreateClient<IReviewCustomerService>().ReviewCustomerService_Update(objEntityReviewCustomerService);
        }
        #endregion

        #region ISystemVariable
        /// <summary>
        /// Single variable entity by its int ID.
        /// </summary>
        public EntitySystemVariable SystemVariable_GetBySystemVariableID(int intSystemVariableID)
        {
            return Gloabal.CreateClient<ISystemVariable>().SystemVariable_GetBySystemVariableID(intSystemVariableID);
        }

        /// <summary>
        /// Sends the entity back with no return value.
        /// </summary>
        public void SystemVariable_Update(EntitySystemVariable objEntitySystemVariable)
        {
            Gloabal.CreateClient<ISystemVariable>().SystemVariable_Update(objEntitySystemVariable);
        }
        #endregion

        #region ITextValueConfig
        /// <summary>
        /// The public name drops the List part: it calls TextValueConfig_GetListByConfigType on the
        /// proxy. The apartment ID is nullable and forwarded as is.
        /// </summary>
        public List<EntityTextValueConfig> TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType enumConfigType, int? intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetListByConfigType(enumConfigType, intApartmentInfoID).ToList();
        }

        /// <summary>
        /// Only reads the next serial string. TextValueConfig_UpdatePrintSn is a separate remote
        /// call, so nothing in this class ties the read and the update together.
        /// </summary>
        public string TextValueConfig_GetNextPrintSnWithoutUpdate(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetNextPrintSnWithoutUpdate(intApartmentInfoID);
        }

        /// <summary>
        /// Sends the serial string given by the caller for the apartment.
        /// </summary>
        public void TextValueConfig_UpdatePrintSn(int intApartmentInfoID, string strPrintSn)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_UpdatePrintSn(intApartmentInfoID, strPrintSn);
        }

        /// <summary>
        /// Returns the stored decimal-places setting as an int.
        /// </summary>
        public int TextValueConfig_GetMoneyDecimal(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetMoneyDecimal(intApartmentInfoID);
        }

        /// <summary>
        /// Sends the new decimal-places value with no range check here.
        /// </summary>
        public void TextValueConfig_SetMoneyDecimal(int intApartmentInfoID, int intDecimal)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_SetMoneyDecimal(intApartmentInfoID, intDecimal);
        }

        /// <summary>
        /// Whole-entity update with no return value.
        /// </summary>
        public void TextValueConfig_Update(EntityTextValueConfig objEntityTextValueConfig)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_Update(objEntityTextValueConfig);
        }

        /// <summary>
        /// Whole-entity insert, with no new ID returned.
        /// </summary>
        public void TextValueConfig_Insert(EntityTextValueConfig objEntityTextValueConfig)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_Insert(objEntityTextValueConfig);
        }


        /// <summary>
        /// The config list becomes an array behind a null guard, and the apartment ID follows it.
        /// </summary>
        public void TextValueConfig_UpdateTextValueConfigList(List<EntityTextValueConfig> listEntityTextValueConfig, int intApartmentInfoID)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_UpdateTextValueConfigList(listEntityTextValueConfig == null ? null : listEntityTextValueConfig.ToArray(), intApartmentInfoID);
        }


        /// <summary>
        /// Service-side counterpart of TextValueConfig_UpdatePrintSn.
        /// </summary>
        public void TextValueConfig_UpdateServicePrintSn(int intApartmentInfoID, string strPrintSn)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_UpdateServicePrintSn(intApartmentInfoID, strPrintSn);
        }

        /// <summary>
        /// The method name spells Serivce, and it must match the proxy exactly. It reads the next
        /// service serial string.
        /// </summary>
        public string TextValueConfig_GetNextSerivceSnWithoutUpdate(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetNextSerivceSnWithoutUpdate(intApartmentInfoID);
        }

        /// <summary>
        /// Unlike TextValueConfig_GetNextSerivceSnWithoutUpdate, this is a single call whose name
        /// says it also updates. The string result is returned as given.
        /// </summary>
        public string TextValueConfig_GetNextServiceSnWithUpdate(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetNextServiceSnWithUpdate(intApartmentInfoID);
        }

        /// <summary>
        /// Returns the stored day count as an int for the apartment.
        /// </summary>
        public int TextValueConfig_GetContractPromptDays(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetContractPromptDays(intApartmentInfoID);
        }

        /// <summary>
        /// Sends the new day count with no range check here.
        /// </summary>
        public void TextValueConfig_SetContractPromptDays(int intApartmentInfoID, int intContractPromptDays)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_SetContractPromptDays(intApartmentInfoID, intContractPromptDays);
        }

        /// <summary>
        /// Single config entity by its int ID.
        /// </summary>
        public EntityTextValueConfig TextValueConfig_GetByTextValueID(int intTextValueID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetByTextValueID(intTextValueID);
        }

        /// <summary>
        /// The delete returns a string, which is passed to the caller unchanged.
        /// </summary>
        public string TextValueConfig_DeleteByTextValueConfigID(int intTextValueConfigID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_DeleteByTextValueConfigID(intTextValueConfigID);
        }

        /// <summary>
        /// Per-apartment day count, read as an int.
        /// </summary>
        public int TextValueConfig_GetUnchargePromptDays(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetUnchargePromptDays(intApartmentInfoID);
        }

        /// <summary>
        /// Sends the new uncharge prompt day count unchanged.
        /// </summary>
        public void TextValueConfig_SetUnchargePromptDays(int intApartmentInfoID, int intUnchargePromptDays)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_SetUnchargePromptDays(intApartmentInfoID, intUnchargePromptDays);
        }

        /// <summary>
        /// Returns the stored bool, a value of the same kind as the blnSaveChange argument of
        /// Client_ChargeBatch.
        /// </summary>
        public bool TextValueConfig_GetSaveChange(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetSaveChange(intApartmentInfoID);
        }

        /// <summary>
        /// Stores the bool for the apartment.
        /// </summary>
        public void TextValueConfig_SetSaveChange(int intApartmentInfoID, bool blnSaveChange)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_SetSaveChange(intApartmentInfoID, blnSaveChange);
        }

        /// <summary>
        /// Returns the stored bool setting for the apartment.
        /// </summary>
        public bool TextValueConfig_GetSnByDate(int intApartmentInfoID)
        {
            return Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_GetSnByDate(intApartmentInfoID);
        }

        /// <summary>
        /// Stores the bool setting with no return value.
        /// </summary>
        public void TextValueConfig_SetSnByDate(int intApartmentInfoID, bool blnSnByDate)
        {
            Gloabal.CreateClient<ITextValueConfig>().TextValueConfig_SetSnByDate(intApartmentInfoID, blnSnByDate);
        }
        #endregion

        #region IUncharge
        /// <summary>
        /// Apartment-wide clear, with the operator name first.
        /// </summary>
        public void Uncharge_ClearUnCharge(string strOperateman, int intApartmentInfoID)
        {
            Gloabal.CreateClient<IUncharge>().Uncharge_ClearUnCharge(strOperateman, intApartmentInfoID);
        }
        /// <summary>
        /// ListChargeSettingID starts with a capital L but is handled like the other lists. The
        /// year-month, charge type, ID and input date are nullable and forwarded as is.
        /// </summary>
        public List<ViewUnCharge> Uncharge_GetViewUnchargeList(int intApartmentInfoID, List<int> listBuildingID, List<int> ListChargeSettingID, int? intYearMonth, int? intChargeType, string strHouseCode, int? intUnChargeID, DateTime? dtmInputDate)
        {
            return Gloabal.CreateClient<IUncharge>().Uncharge_GetViewUnchargeList(intApartmentInfoID, listBuildingID == null ? null : listBuildingID.ToArray(), ListChargeSettingID == null ? null : ListChargeSettingID.ToArray(), intYearMonth, intChargeType, strHouseCode, intUnChargeID, dtmInputDate).ToList();
            
        }

        /// <summary>
        /// Thirteen arguments are forwarded by position. The price, period and amount are all
        /// decimal? with the count type enum between them, so their order must match the proxy.
        /// Both lists are null-guarded, and the date bounds are nullable.
        /// </summary>
        public void Uncharge_AddBatch(bool blnIsPrepay, string strHouseCode, int intApartmentInfoID, List<int> listBuildingID, List<int> listClientID, int intChargeSettingID, decimal? decUnitPrice, EntityUnCharge.EnumCountType? enumCountType, decimal? decPeriod, decimal? decShouldMoney, DateTime? dtmStartDate, DateTime? dtmEndDate, string strMemo)
        {
            Gloabal.CreateClient<IUncharge>().Uncharge_AddBatch(blnIsPrepay, strHouseCode, intApartmentInfoID, listBuildingID == null ? null : listBuildingID.ToArray(), listClientID == null ? null : listClientID.ToArray(), intChargeSettingID, decUnitPrice, enumCountType, decPeriod, decShouldMoney, dtmStartDate, dtmEndDate, strMemo);
        }

        /// <summary>
        /// Batch delete by a null-guarded ID list.
        /// </summary>
        public void Uncharge_DeleteByIDs(List<int> listUnChargeID)
        {
            Gloabal.CreateClient<IUncharge>().Uncharge_DeleteByIDs(listUnChargeID == null ? null : listUnChargeID.ToArray());
        }

        /// <summary>
        /// Single delete by ID.
        /// </summary>
        public void Uncharge_DeleteByUnChargeID(int intUnChargeID)
        {
            Gloabal.CreateClient<IUncharge>().Uncharge_DeleteByUnChargeID(intUnChargeID);
        }

        /// <summary>
        /// Single entity by ID.
        /// </summary>
        public EntityUnCharge Uncharge_GetByUnChargeID(int intUnChargeID)
        {
            return Gloabal.CreateClient<IUncharge>().Uncharge_GetByUnChargeID(intUnChargeID);
        }

        /// <summary>
        /// Returns a view object after the update instead of nothing.
        /// </summary>
        public ViewUnCharge Uncharge_UpdateUnCharge(EntityUnCharge objEntityUnCharge)
        {
            return Gloabal.CreateClient<IUncharge>().Uncharge_UpdateUnCharge(objEntityUnCharge);
        }

        /// <summary>
        /// Import rows of type ViewImportUnChargeByMoney become an array, and the result dictionary
        /// is returned as given.
        /// </summary>
        public Dictionary<int, string> Uncharge_ImportUnchargeFromExcel(int intApartmentInfoID, List<ViewImportUnChargeByMoney> listViewImportUnCharge)
        {
           return Gloabal.CreateClient<IUncharge>().Uncharge_ImportUnchargeFromExcel(intApartmentInfoID, listViewImportUnCharge == null ? null : listViewImportUnCharge.ToArray());
        }

        /// <summary>
        /// Adds one entity with no return value.
        /// </summary>
        public void Uncharge_AddUnCharge(EntityUnCharge objEntityUnCharge)
        {
            Gloabal.CreateClient<IUncharge>().Uncharge_AddUnCharge(objEntityUnCharge);
        }
        #endregion

        #region IUserInfo

        /// <summary>
        /// Forwards both strings as given. Whatever entity or null the service returns is handed
        /// back with no check.
        /// </summary>
        public EntityUserInfo UserInfo_Validate(string strLoginName, string strPwd)
        {
            EntityUserInfo objEntityUserInfo;
            objEntityUserInfo = Gloabal.CreateClient<IUserInfo>().UserInfo_Validate(strLoginName, strPwd);
            return objEntityUserInfo;
        }

        /// <summary>
        /// The apartment argument is nullable and forwarded as is.
        /// </summary>
        public List<ViewUserInfo> UserInfo_GetViewUserInfo(int? intApartmentInfo)
        {
            return Gloabal.CreateClient<IUserInfo>().UserInfo_GetViewUserInfo(intApartmentInfo).ToList();
        }

        /// <summary>
        /// Inserts the entity alone, with no apartment or auth lists.
        /// </summary>
        public void UserInfo_InsertUserInfo(EntityUserInfo objEntityUserInfo)
        {
            Gloabal.CreateClient<IUserInfo>().UserInfo_InsertUserInfo(objEntityUserInfo);
        }

        /// <summary>
        /// Deletes by user ID.
        /// </summary>
        public void UserInfo_DeleteByUserInfoId(int intUserInfoID)
        {
            Gloabal.CreateClient<IUserInfo>().UserInfo_DeleteByUserInfoId(intUserInfoID);
        }

        /// <summary>
        /// Unlike UserInfo_InsertUserInfo, this sends the apartment ID and auth ID lists along with
        /// the entity and returns an int.
        /// </summary>
        public int UserInfo_AddUser(EntityUserInfo objAddedUser, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            return Gloabal.CreateClient<IUserInfo>().UserInfo_AddUser(objAddedUser, listApartmentInfoID == null ? null : listApartmentInfoID.ToArray(), listAuthID == null ? null : listAuthID.ToArray());
        }

        /// <summary>
        /// Single user entity by ID.
        /// </summary>
        public EntityUserInfo UserInfo_GetByUserInfoID(int intUsrInfoID)
        {
            return Gloabal.CreateClient<IUserInfo>().UserInfo_GetByUserInfoID(intUsrInfoID);
        }

        /// <summary>
        /// Same shape as UserInfo_AddUser, calling the edit operation.
        /// </summary>
        public int UserInfo_EditUser(EntityUserInfo objEditedUser, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            return Gloabal.CreateClient<IUserInfo>().UserInfo_EditUser(objEditedUser, listApartmentInfoID == null ? null : listApartmentInfoID.ToArray(), listAuthID == null ? null : listAuthID.ToArray());
        }

        /// <summary>
        /// Returns the service's int result for the change.
        /// </summary>
        public int UserInfo_ChangePassword(int intUserInfoID, string strOldPwd, string strNewPwd)
        {
           return Gloabal.CreateClient<IUserInfo>().UserInfo_ChangePassword(intUserInfoID, strOldPwd, strNewPwd);
        }

        /// <summary>
        /// Three ID lists, each null-guarded on its own, so any one can be sent as null.
        /// </summary>
        public void UserInfo_BatchEditUserAuth(List<int> listUserInfoID, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            Gloabal.CreateClient<IUserInfo>().UserInfo_BatchEditUserAuth(listUserInfoID == null ? null : listUserInfoID.ToArray(), listApartmentInfoID == null ? null : listApartmentInfoID.ToArray(), listAuthID == null ? null : listAuthID.ToArray());
        }

        /// <summary>
        /// One source user ID and a null-guarded list of target user IDs.
        /// </summary>
        public void UserInfo_CopyRightsFromUser(int intSrcUserID, List<int> listDstUserInfoID)
        {
            Gloabal.CreateClient<IUserInfo>().UserInfo_CopyRightsFromUser(intSrcUserID, listDstUserInfoID == null ? null : listDstUserInfoID.ToArray());
        }

        #endregion

        #region ISystemSetting

        /// <summary>
        /// Returns file info rows from the service, copied into a new List.
        /// </summary>
        public List<ViewFileInfo> SystemSetting_GetBackedFile()
        {
            return Gloabal.CreateClient<ISystemSetting>().SystemSetting_GetBackedFile().ToList();
        }
        /// <summary>
        /// Sends a file name with no return value.
        /// </summary>
        public void SystemSetting_BackDataBase(string strFileName)
        {
            Gloabal.CreateClient<ISystemSetting>().SystemSetting_BackDataBase(strFileName);
        }

        /// <summary>
        /// Sends the file name to delete.
        /// </summary>
        public void SystemSetting_DeleteBakFile(string strDeleteFileName)
        {
            Gloabal.CreateClient<ISystemSetting>().SystemSetting_DeleteBakFile(strDeleteFileName);
        }

        /// <summary>
        /// Returns the directory string reported by the service.
        /// </summary>
        public string SystemSetting_GetBakDirectory()
        {
            return Gloabal.CreateClient<ISystemSetting>().SystemSetting_GetBakDirectory();
        }

        /// <summary>
        /// Both credential strings are forwarded as given, and the string result is returned.
        /// </summary>
        public string SystemSetting_QueryBalance(string strUserName, string strPwd)
        {
            return Gloabal.CreateClient<ISystemSetting>().SystemSetting_QueryBalance(strUserName, strPwd);
        }
        /// <summary>
        /// The SQL text is sent as given. The DataSet returned by the service is handed back as is.
        /// </summary>
        public DataSet SystemSetting_GetTableBySql(string strSql)
        {
            return Gloabal.CreateClient<ISystemSetting>().SystemSetting_GetTableBySql(strSql);
        }

        /// <summary>
        /// Sends the SQL text and returns the int from the service.
        /// </summary>
        public int SystemSetting_ExeSql(string strSql)
        {
            return Gloabal.CreateClient<ISystemSetting>().SystemSetting_ExeSql(strSql);
        }
        #endregion
    }
}
