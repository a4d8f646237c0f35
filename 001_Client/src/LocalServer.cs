/*
 * Implements IServer by calling ApartmentFeeService directly in the same process, so a client can
 * use the service layer without any transport between them. Each method creates a new
 * ApartmentFeeService, passes its arguments through unchanged and in the same order, and returns
 * the service's result as is, including out parameters. LocalServer has no fields, so no state is
 * shared between calls on this side, and this class needs no particular order of calls. Any
 * ordering or shared state lives in the service. Exceptions thrown by the service are not caught
 * here and reach the caller directly.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;

using Model;
using DAL;

using Service;

namespace Client
{
    /// <summary>
    /// With no fields and no constructor logic, every instance behaves the same as any other.
    /// Callers typed against IServer can swap it for another implementation without this class
    /// changing. Regions group methods by the prefix of their names, but a few methods sit in a
    /// region whose prefix differs from their own, such as Client_AddHouseAndClient under
    /// TextValueConfig.
    /// </summary>
    public class LocalServer : IServer
    {
        #region ApartmentInfo
        /// <summary>
        /// Reads through on every call. Nothing is cached here, so two calls in a row each reach
        /// the service and can return different lists if the data changed between them. The list
        /// handed back is the same object the service produced.
        /// </summary>
        public List<EntityApartmentInfo> ApartmentInfo_GetList()
        {
            // LocalServer keeps no reference to this instance. Whatever state an
            // ApartmentFeeService object holds is dropped when the method returns and is not seen
            // by the next call.
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ApartmentInfo_GetList();
        }

        /// <summary>
        /// The id goes to the service unchanged. What comes back for an id with no match, whether
        /// null or an exception, is decided by the service and not by any check here.
        /// </summary>
        public EntityApartmentInfo ApartmentInfo_GetByID(int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ApartmentInfo_GetByID(intApartmentInfoID);
        }

        /// <summary>
        /// This is a void pass-through. Success shows only as a return without an exception,
        /// because LocalServer neither checks nor reports an outcome.
        /// </summary>
        public void ApartmentInfo_DeleteByID(int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ApartmentInfo_DeleteByID(intApartmentInfoID);
        }

        /// <summary>
        /// The returned string comes straight from the service. LocalServer does not inspect it, so
        /// any meaning it has for the caller is defined by ApartmentFeeService.
        /// </summary>
        public string ApartmentInfo_Insert(EntityApartmentInfo objEntityApartmentInfo)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ApartmentInfo_Insert(objEntityApartmentInfo);
        }

        /// <summary>
        /// The entity is passed by reference and LocalServer makes no copy. Any change the service
        /// makes to the object is visible to the caller afterwards.
        /// </summary>
        public void ApartmentInfo_Update(EntityApartmentInfo objEntityApartmentInfo)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ApartmentInfo_Update(objEntityApartmentInfo);
        }

        /// <summary>
        /// The same Dictionary instance is handed over, so each key appears at most once, as
        /// Dictionary requires. For example, a map built as {5→1, 7→2} reaches ApartmentInfo_Sort
        /// exactly as built, with nothing added, removed or reordered here.
        /// </summary>
        public void ApartmentInfo_Sort(Dictionary<int, int> dicSort)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ApartmentInfo_Sort(dicSort);
        }

        /// <summary>
        /// The RegistStatus value returned by the service is passed back untouched. No default is
        /// substituted if the service returns an unexpected value.
        /// </summary>
        public RegistStatus ApartmentInfo_IsRegisted()
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ApartmentInfo_IsRegisted();
        }

        /// <summary>
        /// This is the one-expression form of the same forwarding. Creating the service inline has
        /// the same effect as the two-line pattern above, because the instance is not needed after
        /// the call.
        /// </summary>
        public List<EntityApartmentInfo> ApartmentInfo_GetAuthedApartmentInfo(int intUserInfoID)
        {
            return new ApartmentFeeService().ApartmentInfo_GetAuthedApartmentInfo(intUserInfoID);
        }

        /// <summary>
        /// The object read here and the one written by ApartmentInfo_SaveDogInfo go through
        /// separate service instances, so nothing links them on this side. A caller that edits and
        /// saves must pass the edited object back itself.
        /// </summary>
        public EntityDogInfo ApartmentInfo_GetDogInfo()
        {
            return new ApartmentFeeService().ApartmentInfo_GetDogInfo();
        }

        public void ApartmentInfo_SaveDogInfo(EntityDogInfo objEntityDogInfo)
        {
            new ApartmentFeeService().ApartmentInfo_SaveDogInfo(objEntityDogInfo);
        }
        #endregion

        #region Auth
        /// <summary>
        /// Takes no filter and forwards to the service's parameterless list call.
        /// Auth_GetByUserInfoID, in the UserInfo region, narrows the same kind of data by user.
        /// </summary>
        public List<EntityAuth> Auth_GetList()
        {
            return new ApartmentFeeService().Auth_GetList();
        }
        #endregion

        #region Building
        /// <summary>
        /// Returns the buildings the service lists for one apartment id. An id with no buildings
        /// yields whatever the service returns for that case.
        /// </summary>
        public List<EntityBuilding> Building_GetByApartmentInfoID(int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.Building_GetByApartmentInfoID(intApartmentInfoID);
        }
        
        /// <summary>
        /// strOperateman is forwarded as the first argument, as the service signature expects.
        /// LocalServer does not fill it in, so the caller supplies the operator name on each write.
        /// </summary>
        public void Building_Insert(string strOperateman, EntityBuilding objEntityBuilding)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.Building_Insert(strOperateman, objEntityBuilding);
        }

        /// <summary>
        /// Uses the same operator-first order as Building_Insert. The caller passes the name, then
        /// the building id.
        /// </summary>
        public void Building_DeleteByID(string strOperateman, int intBuildingID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.Building_DeleteByID(strOperateman, intBuildingID);
        }
        
        public EntityBuilding Building_GetByID(int intBuildingID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.Building_GetByID(intBuildingID);
        }

        /// <summary>
        /// The whole entity goes to the service in one call. Which of its fields are written is
        /// decided there, not here.
        /// </summary>
        public void Building_Update(string strOperateman, EntityBuilding objEntityBuilding)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.Building_Update(strOperateman, objEntityBuilding);
        }

        /// <summary>
        /// Unlike the other Building writes, sort takes no operator name, so the service receives
        /// only the map. Keys are unique because dicSort is a Dictionary.
        /// </summary>
        public void Building_Sort(Dictionary<int, int> dicSort)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.Building_Sort(dicSort);
        }
        #endregion

        #region ChargeSetting
        /// <summary>
        /// Lists charge settings for one apartment id. The service applies any further filtering or
        /// ordering.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetList(int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSetting_GetList(intApartmentInfoID);
        }

        /// <summary>
        /// Unlike ApartmentInfo_Insert, which returns a string, this insert returns an int from the
        /// service. It is passed back without interpretation.
        /// </summary>
        public int ChargeSetting_Insert(string strOperateman, EntityChargeSetting objEntityChargeSetting)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSetting_Insert(strOperateman, objEntityChargeSetting);
        }

        /// <summary>
        /// intExcludeSettingID is a nullable int passed through as is. A null value reaches the
        /// service as null rather than being replaced by a default such as 0.
        /// </summary>
        public bool ChargeSetting_IsNameExist(int intApartmentInfoID, string strChargeSettingName, int? intExcludeSettingID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSetting_IsNameExist(intApartmentInfoID, strChargeSettingName, intExcludeSettingID);
        }

        public void ChargeSetting_DeleteByID(string strOperateman, int intChargeSettingID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ChargeSetting_DeleteByID(strOperateman, intChargeSettingID);
        }

        public EntityChargeSetting ChargeSetting_GetByID(int intChargeSettingID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSetting_GetByID(intChargeSettingID);
        }

        public void ChargeSetting_Update(string strOperateman, EntityChargeSetting objEntityChargeSetting)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ChargeSetting_Update(strOperateman, objEntityChargeSetting);
        }

        public void ChargeSetting_Sort(Dictionary<int, int> dicSort)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ChargeSetting_Sort(dicSort);
        }

        /// <summary>
        /// The enum is a nested type of EntityChargeSetting and is passed by value. The order here,
        /// charge type first and apartment id second, matches the service call.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype enumChargeType, int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSetting_GetByChargeType(enumChargeType, intApartmentInfoID);
        }

        /// <summary>
        /// The list of names is handed over as the same instance, with no copy, trimming or
        /// de-duplication in this class. Duplicates and empty strings reach the service as given.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetBySettingNames(int intApartmentInfoID, List<string> listSettingName)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSetting_GetBySettingNames(intApartmentInfoID, listSettingName);
        }

        /// <summary>
        /// A read keyed only by apartment id. Which settings count for the result is decided
        /// entirely inside the service.
        /// </summary>
        public List<EntityChargeSetting> ChargeSetting_GetTempAndForgift(int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSetting_GetTempAndForgift(intApartmentInfoID);
        }

        public List<EntityChargeSetting> ChargeSetting_GetMeter(int intApartmentInfoID)
        {
            return new ApartmentFeeService().ChargeSetting_GetMeter(intApartmentInfoID);
        }

        /// <summary>
        /// The clear request for one apartment is forwarded in a single call. It is not wrapped in
        /// any confirmation or retry here.
        /// </summary>
        public void ChargeSetting_ClearChargeSetting(string strOperateman, int intApartmentInfoID)
        {
            new ApartmentFeeService().ChargeSetting_ClearChargeSetting(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// Argument order matters here. The first id goes in the service's first position and the
        /// second id in its second, so swapping them at a call site would still compile.
        /// </summary>
        public void ChargeSetting_MergeChargeSetting(int intSrcChargeSettingID, int intDstChargeSettingID)
        {
            new ApartmentFeeService().ChargeSetting_MergeChargeSetting(intSrcChargeSettingID, intDstChargeSettingID);
        }
        #endregion

        #region ChargeSettingDetail
        /// <summary>
        /// Both this method and ChargeSettingDetail_GetByChargeSettingID return details. This one
        /// is keyed by apartment id, the other by charge setting id.
        /// </summary>
        public List<EntityChargeSettingDetail> ChargeSettingDetail_GetList(int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSettingDetail_GetList(intApartmentInfoID);
        }

        public EntityChargeSettingDetail ChargeSettingDetail_GetByID(int intChargeSettingDetailID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSettingDetail_GetByID(intChargeSettingDetailID);
        }

        /// <summary>
        /// Operator name first, then the detail id, matching the delete pattern used for buildings
        /// and charge settings.
        /// </summary>
        public void ChargeSettingDetail_DeleteByID(string strOperateman, int intChargeSettingDetailID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ChargeSettingDetail_DeleteByID(strOperateman, intChargeSettingDetailID);
        }

        /// <summary>
        /// Insert is void here, unlike ChargeSetting_Insert. The caller gets no new id back through
        /// this method.
        /// </summary>
        public void ChargeSettingDetail_Insert(string strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ChargeSettingDetail_Insert(strOperateman, objEntityChargeSettingDetail);
        }

        public void ChargeSettingDetail_Update(string strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ChargeSettingDetail_Update(strOperateman, objEntityChargeSettingDetail);
        }

        /// <summary>
        /// Returns the details under one charge setting. ChargeSettingDetail_GetByChargeSettingIDs
        /// does the same for many settings in one call.
        /// </summary>
        public List<EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingID(int intChargeSettingID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSettingDetail_GetByChargeSettingID(intChargeSettingID);
        }

        /// <summary>
        /// Both arguments are ints, the detail id first and the new setting id second. The compiler
        /// cannot catch a swap, so call sites must keep this order.
        /// </summary>
        public void ChargeSettingDetail_SetChargeSettingID(int intChargeSettingDetailID, int intNewChargeSettingID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.ChargeSettingDetail_SetChargeSettingID(intChargeSettingDetailID, intNewChargeSettingID);
        }

        /// <summary>
        /// The list of setting ids is passed as the same instance. An empty or duplicate-bearing
        /// list reaches the service unchanged.
        /// </summary>
        public List<EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingIDs(List<int> listChargeSettingID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ChargeSettingDetail_GetByChargeSettingIDs(listChargeSettingID);
        }
        #endregion

        #region Client
        /// <summary>
        /// The fifteen filter arguments are forwarded by position in declared order. Five of them
        /// are strings and three are int lists, so a reordering here would compile yet send values
        /// to the wrong filter. Nullable filters such as intFloor, decFloorArea or blnIsLiving
        /// arrive as null when unset, and the service decides what null means.
        /// </summary>
        public List<ViewClient> Client_GetViewList(int intApartmentInfoID,
            List<int> listBuildingID,
            string strClientName,
            string strHouseCode,
            int? intFloor,
            decimal? decFloorArea,
            List<int> listBuildingStatus,
            int? intCompanyID,
            bool? blnIsLiving,
            int? intClientID,
            DateTime? dtmContractEndDate,
            string strClientMemo,
            string strCustomText1,
            string strCustomText2,
            List<int> listChargeSettingID)
        {
            // As elsewhere, this service instance exists only for the single Client_GetViewList
            // call below.
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.Client_GetViewList(intApartmentInfoID,
                listBuildingID,
                strClientName,
                strHouseCode,
                intFloor,
                decFloorArea,
                listBuildingStatus,
                intCompanyID,
                blnIsLiving,
                intClientID,
                dtmContractEndDate,
                strClientMemo,
                strCustomText1,
                strCustomText2,
                listChargeSettingID);
        }

        /// <summary>
        /// Takes a house id and returns a single EntityClient. Client_GetListByHouseID returns
        /// every client the service holds for the same house.
        /// </summary>
        public EntityClient Client_GetCurrentClientByHouseID(int intHouseID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.Client_GetCurrentClientByHouseID(intHouseID);
        }

        /// <summary>
        /// House, client, family members and charge-setting relations travel together in one
        /// service call. Whatever the service does to keep them consistent happens within that
        /// call, not across several calls from here.
        /// </summary>
        public void Client_EditHouseAndClient(string strOperateman, 
            EntityHouse EditedHouse, 
            EntityClient Editedclient, 
            List<EntityFamilyMember> listFamilyMember, 
            List<EntityClientChargeSettingRelation> listClientChargeSettingRelation
            )
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.Client_EditHouseAndClient(strOperateman, 
                EditedHouse,
                Editedclient,
                listFamilyMember,
                listClientChargeSettingRelation
                );
        }

        /// <summary>
        /// Here blnIsLiving is a plain bool, unlike the nullable filter in Client_GetViewList.
        /// Through this method a caller must always choose one value and cannot leave it unset.
        /// </summary>
        public List<EntityClient> Client_GetByHouseCode(string strHouseCode, int intApartmentInfoID, bool blnIsLiving)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.Client_GetByHouseCode(strHouseCode, intApartmentInfoID, blnIsLiving);
        }

        /// <summary>
        /// The list of client ids, the relations and the blnLeaveOldSetting flag are forwarded
        /// together. Whether old settings are kept is decided by the flag the caller passes, not by
        /// any stored value.
        /// </summary>
        public void Client_AddSettingDetail(string strOperateman, List<int> listClientID, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation, bool blnLeaveOldSetting)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.Client_AddSettingDetail(strOperateman, listClientID, listClientChargeSettingRelation, blnLeaveOldSetting);
        }

        public EntityClient Client_GetByID(int intClientID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.Client_GetByID(intClientID);
        }

        /// <summary>
        /// Returns the service's int for one ViewChargeClientData. Client_SaveAutopayData below
        /// takes a list and returns report rows instead.
        /// </summary>
        public int Client_SaveChargeClientData(ViewChargeClientData objViewChargeClientData)
        {
            return new ApartmentFeeService().Client_SaveChargeClientData(objViewChargeClientData);
        }

        /// <summary>
        /// The list of client data goes in as one argument and a list of ViewAutopayReport comes
        /// back. The two lists are not matched up in this class.
        /// </summary>
        public List<ViewAutopayReport> Client_SaveAutopayData(List<ViewChargeClientData> listViewChargeClientData)
        {
            return new ApartmentFeeService().Client_SaveAutopayData(listViewChargeClientData);
        }

        public ViewClientDetail Client_GetViewClientDetail(int intClientID)
        {
            return new ApartmentFeeService().Client_GetViewClientDetail(intClientID);
        }

        public List<EntityClient> Client_GetListByHouseID(int intHouseID)
        {
            return new ApartmentFeeService().Client_GetListByHouseID(intHouseID);
        }

        /// <summary>
        /// Takes only a client id. Any effect on other clients of the same house is up to the
        /// service.
        /// </summary>
        public void Client_SetCurrentLiving(int intClientID)
        {
            new ApartmentFeeService().Client_SetCurrentLiving(intClientID);
        }

        public void Client_DeleteByID(string strOperateman, int intClientID)
        {
            new ApartmentFeeService().Client_DeleteByID(strOperateman, intClientID);
        }

        /// <summary>
        /// One memo string is forwarded with the whole list of client ids. The same text goes to
        /// every id in the list.
        /// </summary>
        public void Client_SetBatchClientMemo(List<int> listClientID, string strClientMemo)
        {
            new ApartmentFeeService().Client_SetBatchClientMemo(listClientID, strClientMemo);
        }

        /// <summary>
        /// Nine arguments are forwarded in order. The minimum and maximum charge start days are
        /// both nullable, so either bound can be left open by passing null. No check here ensures
        /// the minimum is not after the maximum.
        /// </summary>
        public List<ViewClientAndSetting> Client_GetViewClientAndSetting(int intApartmentInfoID, 
            DateTime? dtmMinChargeStartDay, 
            DateTime? dtmMaxChargeStartDay, 
            List<int> listBuildingID, 
            int? intChargeSettingID,
            int? intChargeSettingDetailID,
            string strHouseCode, 
            string strClientName, 
            List<int> listBuildingStatus)
        {
            return new ApartmentFeeService().Client_GetViewClientAndSetting(intApartmentInfoID,
                dtmMinChargeStartDay,
                dtmMaxChargeStartDay,
                listBuildingID,
                intChargeSettingID,
                intChargeSettingDetailID,
                strHouseCode,
                strClientName,
                listBuildingStatus); 
        }

        /// <summary>
        /// Clears client information for one apartment through a single service call, recording the
        /// operator name the caller passes.
        /// </summary>
        public void Client_ClearClientInfo(string strOperateman, int intApartmentInfoID)
        {
            new ApartmentFeeService().Client_ClearClientInfo(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// Returns rows for sorting filtered by name and house code. Client_SortHouse then takes a
        /// Dictionary for the reordering.
        /// </summary>
        public List<ViewSortClient> Client_GetSortClient(int intApartmentInfoID, string strClientName, string strHouseCode)
        {
            return new ApartmentFeeService().Client_GetSortClient(intApartmentInfoID, strClientName, strHouseCode);
        }

        public void Client_SortHouse(Dictionary<int, int> dicSort)
        {
            new ApartmentFeeService().Client_SortHouse(dicSort);
        }

        /// <summary>
        /// Seven arguments pass through in order, and the list of generated ids comes back.
        /// blnSaveChange is used as the caller gives it, because LocalServer does not look it up
        /// through TextValueConfig_GetSaveChange. A caller that wants the stored setting must fetch
        /// it first and pass it in.
        /// </summary>
        public List<int> Client_ChargeBatch(List<ViewChargeItem> listChargeItem, int intApartmentInfoID, int intPayWay, int intTicketType, string strBatchMemo, string strOperateMan, bool blnSaveChange)
        {
            return new ApartmentFeeService().Client_ChargeBatch(listChargeItem, intApartmentInfoID, intPayWay, intTicketType, strBatchMemo, strOperateMan, blnSaveChange);
        }

        /// <summary>
        /// The sender name, apartment id, client ids and message text are forwarded in that order.
        /// The returned string is the service's own result.
        /// </summary>
        public string Client_SendCommonMsg(string strSenderName, int intApartmentInfoID, List<int> listClientID, string strMsgContent)
        {
            return new ApartmentFeeService().Client_SendCommonMsg(strSenderName, intApartmentInfoID, listClientID, strMsgContent);
        }

        /// <summary>
        /// The int returned comes from the service and is not checked here.
        /// </summary>
        public int Client_CopyPhoneToSmsPhone(int intApartmentInfoID)
        {
            return new ApartmentFeeService().Client_CopyPhoneToSmsPhone(intApartmentInfoID);
        }

        /// <summary>
        /// Each of these three counts takes only an apartment id. Any prompt-day thresholds they
        /// depend on are not passed from this class.
        /// </summary>
        public int Client_GetContractPromptCount(int intApartmentInfoID)
        {
            return new ApartmentFeeService().Client_GetContractPromptCount(intApartmentInfoID);
        }

        public int Client_GetHaveUnchargeClientCount(int intApartmentInfoID)
        {
            return new ApartmentFeeService().Client_GetHaveUnchargeClientCount(intApartmentInfoID);
        }

        public int Client_GetWillUnchargeClientCount(int intApartmentInfoID)
        {
            return new ApartmentFeeService().Client_GetWillUnchargeClientCount(intApartmentInfoID);
        }
        #endregion

        #region ClientChargeSettingRelation
        /// <summary>
        /// Returns the Ext variant of the relation entity, which differs from the
        /// EntityClientChargeSettingRelation type accepted by the client add and edit methods.
        /// </summary>
        public List<EntityClientChargeSettingRelationExt> ClientChargeSettingRelation_GetByClientID(int intClientID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ClientChargeSettingRelation_GetByClientID(intClientID);
        }

        /// <summary>
        /// Single-id delete. ClientChargeSettingRelation_DeleteByRelationIDs below takes a list in
        /// one call.
        /// </summary>
        public void ClientChargeSettingRelation_DeleteByID(string strOperateman, int intClientChargeSettingRelationID)
        {
            new ApartmentFeeService().ClientChargeSettingRelation_DeleteByID(strOperateman, intClientChargeSettingRelationID);
        }

        public void ClientChargeSettingRelation_DeleteByRelationIDs(string strOperateman, List<int> listClientChargeSettingRelationID)
        {
            new ApartmentFeeService().ClientChargeSettingRelation_DeleteByRelationIDs(strOperateman, listClientChargeSettingRelationID);
        }

        /// <summary>
        /// The start day is a non-nullable DateTime, while the end-day edit below accepts null.
        /// Only the end day can be cleared to null through this interface.
        /// </summary>
        public void ClientChargeSettingRelation_BatchEditChargeStartDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime dtmChargeStartDay)
        {
            new ApartmentFeeService().ClientChargeSettingRelation_BatchEditChargeStartDay(strOperateman, listClientChargeSettingRelationID, dtmChargeStartDay);
        }

        public void ClientChargeSettingRelation_BatchEditChargeEndDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime? dtmChargeEndDay)
        {
            new ApartmentFeeService().ClientChargeSettingRelation_BatchEditChargeEndDay(strOperateman, listClientChargeSettingRelationID, dtmChargeEndDay);
        }

        /// <summary>
        /// Returns a Dictionary&lt;int, string&gt; produced by the service from the import rows.
        /// Its keys and values are not read or altered here.
        /// </summary>
        public Dictionary<int, string> ClientChargeSettingRelation_ImportRelationFromExcel(int intApartmentInfoID, List<ViewImportUnChargeByDate> listViewImportUnCharge)
        {
            return new ApartmentFeeService().ClientChargeSettingRelation_ImportRelationFromExcel(intApartmentInfoID, listViewImportUnCharge);
        }

        /// <summary>
        /// Operator name, the list of relation ids, then the new detail id, forwarded in that
        /// order.
        /// </summary>
        public void ClientChargeSettingRelation_BatchEditChargeSettingDetailID(string strOperateman, List<int> listClientChargeSettingRelationID, int intNewChargeSettingDetailID)
        {
            new ApartmentFeeService().ClientChargeSettingRelation_BatchEditChargeSettingDetailID(strOperateman, listClientChargeSettingRelationID, intNewChargeSettingDetailID);
        }

        /// <summary>
        /// Takes no operator name, unlike the batch edits above. The old detail id comes before the
        /// new one, and both are ints, so the order at call sites matters.
        /// </summary>
        public void ClientChargeSettingRelation_AdjustChargeSettingDetai(int intOldChargeSettingDetailID, int intNewChargeSettingDetailID, DateTime dtmStartDate, List<int> listBuildingIDs)
        {
            new ApartmentFeeService().ClientChargeSettingRelation_AdjustChargeSettingDetai(intOldChargeSettingDetailID, intNewChargeSettingDetailID, dtmStartDate, listBuildingIDs);

        }
        #endregion

        #region ClientAccount
        /// <summary>
        /// Returns the account entries for one client. ClientAccount_GetTotalAccountByClientID
        /// returns a single decimal for the same client.
        /// </summary>
        public List<EntityClientAccount> ClientAccount_GetByClientID(int intClientID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.ClientAccount_GetByClientID(intClientID);
        }

        public void ClientAccount_ClearAccount(string strOperateman, int intApartmentInfoID)
        {
            new ApartmentFeeService().ClientAccount_ClearAccount(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// The decimal total is computed by the service. LocalServer does no summing of its own.
        /// </summary>
        public decimal ClientAccount_GetTotalAccountByClientID(int intClientID)
        {
            return new ApartmentFeeService().ClientAccount_GetTotalAccountByClientID(intClientID);
        }

        public Dictionary<int, string> ClientAccount_ImportAccountFromExcel(int intApartmentInfoID, List<ViewImportClientAccount> listViewImportClientAccount)
        {
            return new ApartmentFeeService().ClientAccount_ImportAccountFromExcel(intApartmentInfoID, listViewImportClientAccount);
        }

        public List<ViewClientAccount> ClientAccount_GetViewClientAccount(int intClientID)
        {
            return new ApartmentFeeService().ClientAccount_GetViewClientAccount(intClientID);
        }

        /// <summary>
        /// Dictionary&lt;int, decimal&gt; keys are unique by type, so each key carries one amount.
        /// The map is forwarded as the same instance.
        /// </summary>
        public void ClientAccount_Reassign(int intClientID, Dictionary<int, decimal> dicNewAccount)
        {
            new ApartmentFeeService().ClientAccount_Reassign(intClientID, dicNewAccount);
        }
        #endregion

        #region ClientRelated
        /// <summary>
        /// blnUpdateMoney is forwarded as given. Whether this read also changes stored amounts is
        /// decided by the service according to that flag.
        /// </summary>
        public List<ViewClientRelated> ClientRelated_GetByClientID(int intClientID, int intApartmentInfoID, bool blnUpdateMoney)
        {
            return new ApartmentFeeService().ClientRelated_GetByClientID(intClientID, intApartmentInfoID, blnUpdateMoney);
        }

        /// <summary>
        /// Takes client ids packed in one string rather than a list. The string goes to the service
        /// unparsed.
        /// </summary>
        public void ClientRelated_UpdateClientRelated(string strClientIDs, int intApartmentInfoID)
        {
            new ApartmentFeeService().ClientRelated_UpdateClientRelated(strClientIDs, intApartmentInfoID);
        }
        #endregion

        #region ClientEllavioRelated
        /// <summary>
        /// The resident id and address ids are both passed as strings and not parsed here.
        /// </summary>
        public EntityClientEllavioRelated ClientEllavioRelated_GetByResidentID(string strResidentId, string strAddressIds)
        {
            return new ApartmentFeeService().ClientEllavioRelated_GetByResidentID(strResidentId, strAddressIds);
        }

        /// <summary>
        /// Binding and unbinding each return a string from the service. The bind also needs the
        /// apartment id and house code, while the unbind needs only the resident and address ids.
        /// </summary>
        public string ClientEllavioRelated_BindResidentToGalderix(int intApartmentInfoID, string strResidentId, string strHouseCode, string strAddressIds)
        {
            return new ApartmentFeeService().ClientEllavioRelated_BindResidentToGalderix(intApartmentInfoID, strResidentId, strHouseCode, strAddressIds);
        }

        public string ClientEllavioRelated_UnbindResidentFromGalderix(string strResidentId, string strAddressIds)
        {
            return new ApartmentFeeService().ClientEllavioRelated_UnbindResidentFromGalderix(strResidentId, strAddressIds);

        }

        /// <summary>
        /// Maps a list of resident ids to house codes in one call. The result list is whatever the
        /// service builds and is not aligned to the input here.
        /// </summary>
        public List<string> ClientEllavioRelated_GetBindHouseCode(List<string> listResidentId)
        {
            return new ApartmentFeeService().ClientEllavioRelated_GetBindHouseCode(listResidentId);
        }

        public List<EntityClientEllavioRelated> ClientEllavioRelated_GetClientListByResidentID(string strResidentId)
        {
            return new ApartmentFeeService().ClientEllavioRelated_GetClientListByResidentID(strResidentId);
        }
        #endregion

        #region CustomerService
        /// <summary>
        /// blnPrint is forwarded with the entity. The returned int comes from the service.
        /// </summary>
        public int CustomerService_Insert(EntityCustomerService objEntityCustomerService, bool blnPrint)
        {
            return new ApartmentFeeService().CustomerService_Insert(objEntityCustomerService, blnPrint);
        }

        public EntityCustomerService CustomerService_GetByID(int intCustomerServiceID)
        {
            return new ApartmentFeeService().CustomerService_GetByID(intCustomerServiceID);
        }

        /// <summary>
        /// Nine filters go through in order. The registration date bounds, service type and status
        /// are nullable and reach the service as null when unset.
        /// </summary>
        public List<ViewCustomerService> CustomerService_GetViewCustomerServiceList(int intApartmentInfoID,
            DateTime? dtmRegistStartDate,
            DateTime? dtmRegistEndDate,
            string strHouseCode,
            string strClientOrAreaName,
            List<int> listBuildingID,
            int? intServiceType,
            string strPrintSn,
            int? intStatus)
        {
            return new ApartmentFeeService().CustomerService_GetViewCustomerServiceList(
                intApartmentInfoID,
                dtmRegistStartDate,
                dtmRegistEndDate,
                strHouseCode,
                strClientOrAreaName,
                listBuildingID,
                intServiceType,
                strPrintSn,
                intStatus);
        }

        public ViewCustomerServiceDetail CustomerService_GetViewCustomerServiceDetail(int intCustomerServiceID)
        {
            return new ApartmentFeeService().CustomerService_GetViewCustomerServiceDetail(intCustomerServiceID);
        }

        /// <summary>
        /// Update mirrors insert, with the same blnPrint flag, but returns nothing.
        /// </summary>
        public void CustomerService_Update(EntityCustomerService objEntityCustomerService, bool blnPrint)
        {
            new ApartmentFeeService().CustomerService_Update(objEntityCustomerService, blnPrint);
        }

        public void CustomerService_ClearService(string strOperateman, int intApartmentInfoID)
        {
            new ApartmentFeeService().CustomerService_ClearService(strOperateman, intApartmentInfoID);
        }
        #endregion

        #region DealCustomerService
        /// <summary>
        /// Read and write for this entity go through separate service instances. An edited object
        /// must be passed back to DealCustomerService_Update by the caller.
        /// </summary>
        public EntityDealCustomerService DealCustomerService_GetByCustomerServiceID(int intCustomerServiceID)
        {
            return new ApartmentFeeService().DealCustomerService_GetByCustomerServiceID(intCustomerServiceID);
        }

        public void DealCustomerService_Update(EntityDealCustomerService objEntityDealCustomerService)
        {
            new ApartmentFeeService().DealCustomerService_Update(objEntityDealCustomerService);
        }
        #endregion

        #region ChargeBatch
        public void ChargeBatch_ClearChargeBatchData(string strOperateman, int intApartmentInfoID)
        {
            new ApartmentFeeService().ChargeBatch_ClearChargeBatchData(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// The batch and its details come back together as one ViewChargeBatchAndDetail from a
        /// single service call.
        /// </summary>
        public ViewChargeBatchAndDetail ChargeBatch_GetChargeBatchAndDetail(int intChargeBatchID)
        {
            return new ApartmentFeeService().ChargeBatch_GetChargeBatchAndDetail(intChargeBatchID);
        }

        /// <summary>
        /// The old batch id, the two lists of detail ids, the operator, an optional date and a
        /// reason are forwarded in that order. dtmOperateDate may be null and is not defaulted
        /// here. The int returned is the service's result.
        /// </summary>
        public int ChargeBatch_UndoCharge(
            int intOldChargeBatchID, 
            List<int> listChargeBatchDetailID, 
            List<int> listChargePrepayDetailID,
            string strOperateMan, 
            DateTime? dtmOperateDate,
            string strReturnReason)
        {
            return new ApartmentFeeService().ChargeBatch_UndoCharge(
                intOldChargeBatchID, 
                listChargeBatchDetailID, 
                listChargePrepayDetailID,
                strOperateMan, 
                dtmOperateDate,
                strReturnReason);
        }

        /// <summary>
        /// Import rows are handed to the service as one list. Per-row outcomes come back in the
        /// returned dictionary.
        /// </summary>
        public Dictionary<int, string> ChargeBatch_ImportChargedInfoFromExcel(int intApartmentInfoID, List<ViewImportChargedInfo> listViewImportChargedInfo)
        {
            return new ApartmentFeeService().ChargeBatch_ImportChargedInfoFromExcel(intApartmentInfoID, listViewImportChargedInfo);
        }

        /// <summary>
        /// Every field of the edit is passed separately, with the date non-nullable. The caller
        /// must always supply an operate date.
        /// </summary>
        public void ChargeBatch_EditChargeBatch(int intChargeBatchID, DateTime dtmOperateDate, int intPayWay, int intTicketType, string strPrintSn, string strBatchMemo, string strOperateMan)
        {
            new ApartmentFeeService().ChargeBatch_EditChargeBatch(intChargeBatchID, dtmOperateDate, intPayWay, intTicketType, strPrintSn, strBatchMemo, strOperateMan);
        }

        /// <summary>
        /// The four audit methods each forward a list of batch ids in one call. LocalServer does
        /// not check a batch's current audit state, so any rule about which step may follow which
        /// rests with the service.
        /// </summary>
        public void ChargeBatch_SubmitAudit(List<int> listChargeBatchID)
        {
            new ApartmentFeeService().ChargeBatch_SubmitAudit(listChargeBatchID);
        }

        public void ChargeBatch_CancelSubmit(List<int> listChargeBatchID)
        {
            new ApartmentFeeService().ChargeBatch_CancelSubmit(listChargeBatchID);
        }

        /// <summary>
        /// The audit memo and audit code are forwarded with the ids. AuditReturned below takes only
        /// a memo.
        /// </summary>
        public void ChargeBatch_AuditPass(List<int> listChargeBatchID, string strAuditMemo, string strAuditCode)
        {
            new ApartmentFeeService().ChargeBatch_AuditPass(listChargeBatchID, strAuditMemo, strAuditCode);
        }

        public void ChargeBatch_AuditReturned(List<int> listChargeBatchID, string strAuditMemo)
        {
            new ApartmentFeeService().ChargeBatch_AuditReturned(listChargeBatchID, strAuditMemo);
        }

        /// <summary>
        /// transaction_id is forwarded as received alongside the client id and end date.
        /// </summary>
        public void ChargeBatch_DoEllavioCharge(int intClientID, DateTime dtmChargeEndDate, string transaction_id)
        {
            new ApartmentFeeService().ChargeBatch_DoEllavioCharge(intClientID, dtmChargeEndDate, transaction_id);
        }
        #endregion

        #region FamilyMember
        public List<EntityFamilyMember> FamilyMember_GetByClientID(int intClientID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.FamilyMember_GetByClientID(intClientID);
        }
        #endregion

        #region FileManage
        /// <summary>
        /// The Stream is returned to the caller without being read or disposed here. Closing it is
        /// up to the code that receives it.
        /// </summary>
        public Stream FileManage_GetStream(string strFileName)
        {
            return new ApartmentFeeService().FileManage_GetStream(strFileName);
        }
        #endregion

        #region GenChargeItem
        /// <summary>
        /// strError is an out parameter, so the language requires the service to assign it before
        /// any normal return. Callers always get a value, possibly null, alongside the list.
        /// dtmGenEndDate is nullable while the start date is not.
        /// </summary>
        public List<ViewChargeItem> GenChargeItem_GetChargeItem(int intApartmentInfoID,
            List<int> listClientID,
            DateTime dtmGenStartDate,
            DateTime? dtmGenEndDate,
            List<int> listChargeSettingID,
            bool blnIgnoreUnchargeDate,
            out string strError)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.GenChargeItem_GetChargeItem(intApartmentInfoID,
                listClientID, dtmGenStartDate, dtmGenEndDate, listChargeSettingID, blnIgnoreUnchargeDate, out strError);
        }

        /// <summary>
        /// intBuildingID is nullable, so a null value reaches the service as null.
        /// intAutopayYearMonth is a plain int forwarded as given.
        /// </summary>
        public List<ViewChargeItem> GenChargeItem_GetAutopayItem(int intApartmentInfoID, string strHouseCode, int? intBuildingID, int intAutopayYearMonth, List<int> listChargeSettingID)
        {
            return new ApartmentFeeService().GenChargeItem_GetAutopayItem(intApartmentInfoID, strHouseCode, intBuildingID, intAutopayYearMonth, listChargeSettingID);
        }
        #endregion

        #region House
        /// <summary>
        /// Returns a list of house codes for one apartment. House_IsExistHousecode checks one code
        /// against the same apartment.
        /// </summary>
        public List<string> House_GetCodes(int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.House_GetCodes(intApartmentInfoID);
        }

        /// <summary>
        /// The only House read with no parameters. It returns a count from the service, not scoped
        /// by apartment here.
        /// </summary>
        public int House_GetTotalCount()
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.House_GetTotalCount();
        }
        public EntityHouse House_GetByID(int intHouseID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.House_GetByID(intHouseID);
        }

        /// <summary>
        /// The argument order here is operator, import list, then apartment id, which differs from
        /// ParkInfo_ImportPark where the apartment id comes after the list and no operator is
        /// passed.
        /// </summary>
        public void House_ImportClient(string strOperateman, List<ViewClientImport> listClientImport, int intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.House_ImportClient(strOperateman, listClientImport, intApartmentInfoID);
        }

        public void House_DeleteByID(string strOperateman, int intHouseID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.House_DeleteByID(strOperateman, intHouseID);
        }

        /// <summary>
        /// The list form of House_DeleteByID. Both take the operator name first.
        /// </summary>
        public void House_DeleteByHouseIDs(string strOperateman, List<int> listHouseID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.House_DeleteByHouseIDs(strOperateman, listHouseID);
        }

        /// <summary>
        /// intExcludeHouseID is nullable. A null means nothing is excluded by this class, and the
        /// service decides how to treat it.
        /// </summary>
        public bool House_IsExistHousecode(string strHouseCode, int intApartmentInfoID, int? intExcludeHouseID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.House_IsExistHousecode(strHouseCode, intApartmentInfoID, intExcludeHouseID);
        }

        public EntityHouse House_GetHouseByClientID(int intClientID)
        {
            return new ApartmentFeeService().House_GetHouseByClientID(intClientID);
        }

        /// <summary>
        /// Building status and building id batch setters take no operator name, while the three
        /// area setters below do.
        /// </summary>
        public void House_SetBatchBuildingStatus(List<int> listHouseID, int intBuildingStatus)
        {
            new ApartmentFeeService().House_SetBatchBuildingStatus(listHouseID, intBuildingStatus);
        }

        /// <summary>
        /// Each area setter applies one decimal value to every house id in the list through a
        /// single call.
        /// </summary>
        public void House_SetBatchFloorArea(string strOperateman, List<int> listHouseID, decimal decFloorArea)
        {
            new ApartmentFeeService().House_SetBatchFloorArea(strOperateman, listHouseID, decFloorArea);
        }

        public void House_SetBatchInsideArea(string strOperateman, List<int> listHouseID, decimal decInsideArea)
        {
            new ApartmentFeeService().House_SetBatchInsideArea(strOperateman, listHouseID, decInsideArea);
        }

        public void House_SetBatchSharedArea(string strOperateman, List<int> listHouseID, decimal decShareArea)
        {
            new ApartmentFeeService().House_SetBatchSharedArea(strOperateman, listHouseID, decShareArea);
        }

        /// <summary>
        /// A read for one apartment. The ViewBuildingStatus rows come from the service unchanged.
        /// </summary>
        public List<ViewBuildingStatus> House_GetBuildingStatusList(int intApartmentInfoID)
        {
            return new ApartmentFeeService().House_GetBuildingStatusList(intApartmentInfoID);
        }

        public void House_SetBatchBuildingID(List<int> listHouseID, int intBuildingID)
        {
            new ApartmentFeeService().House_SetBatchBuildingID(listHouseID, intBuildingID);
        }
        #endregion

        #region Meter
        /// <summary>
        /// The year-month is a plain int and the filters are forwarded in order. strHouseCode may
        /// be null and is passed as is.
        /// </summary>
        public List<ViewMeterInput> Meter_GetMeterInputList(int intApartmentInfoID, int intYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode)
        {
            return new ApartmentFeeService().Meter_GetMeterInputList(intApartmentInfoID, intYearMonth, listChargeSettingID, listBuildingID, strHouseCode);
        }

        /// <summary>
        /// Saves one input row for the given year-month. The int returned is the service's result.
        /// </summary>
        public int Meter_SaveMeterData(ViewMeterInput objViewMeterInput, int intYearMonth)
        {
            return new ApartmentFeeService().Meter_SaveMeterData(objViewMeterInput, intYearMonth);
        }

        /// <summary>
        /// Takes a list of meter ids and one target year-month. The list of strings returned is
        /// built by the service and passed back as is.
        /// </summary>
        public List<string> Meter_MoveDataToMonth(List<int> listMeterID, int intNewYearMonth)
        {
            return new ApartmentFeeService().Meter_MoveDataToMonth(listMeterID, intNewYearMonth);
        }

        public void Meter_EmptyData(List<int> listMeterID)
        {
            new ApartmentFeeService().Meter_EmptyData(listMeterID);
        }

        public EntityMeter Meter_GetByMeterID(int intMeterID)
        {
            return new ApartmentFeeService().Meter_GetByMeterID(intMeterID);
        }

        /// <summary>
        /// blnReplaceData is forwarded with the rows. Whether existing data for the month is
        /// replaced depends on that flag in the service.
        /// </summary>
        public Dictionary<int, string> Meter_ImportMeterDataFromExcel(int intApartmentInfoID, int intMeterYearMonth, bool blnReplaceData, List<ViewImportMeter> listViewImportMeterInfo)
        {
            return new ApartmentFeeService().Meter_ImportMeterDataFromExcel(intApartmentInfoID, intMeterYearMonth, blnReplaceData, listViewImportMeterInfo);
        }

        /// <summary>
        /// Unlike Meter_GetMeterInputList, this query takes a begin and end year-month. No check
        /// here enforces that the begin is not after the end.
        /// </summary>
        public List<ViewMeterInput> Meter_GetMeterQueryList(int intApartmentInfoID, int intBeginYearMonth, int intEndYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode)
        {
            return new ApartmentFeeService().Meter_GetMeterQueryList(intApartmentInfoID, intBeginYearMonth, intEndYearMonth, listChargeSettingID, listBuildingID, strHouseCode);
        }
        #endregion

        #region OperateLog
        /// <summary>
        /// Clears logs for one apartment and, unlike most clear methods, takes no operator name.
        /// </summary>
        public void OperateLog_ClearOperateLog(int intApartmentInfoID)
        {
            new ApartmentFeeService().OperateLog_ClearOperateLog(intApartmentInfoID);
        }

        /// <summary>
        /// The date bounds are nullable. Operate type, operator and keyword are strings forwarded
        /// unchanged.
        /// </summary>
        public List<ViewOperateLog> OperateLog_GetOperateLogList(int intApartmentInfoID, DateTime? dtmStartDate, DateTime? dtmEndDate, string strOperateType, string strOperateMan, string strKeyWord)
        {
            return new ApartmentFeeService().OperateLog_GetOperateLogList(intApartmentInfoID, dtmStartDate, dtmEndDate, strOperateType, strOperateMan, strKeyWord);
        }

        public void OperateLog_DeleteByIDs(List<int> listOperateLogIDs)
        {
            new ApartmentFeeService().OperateLog_DeleteByIDs(listOperateLogIDs);
        }

        /// <summary>
        /// The order is operate type, operator, content, then apartment id. Three of these are
        /// strings, so a swap at a call site would compile.
        /// </summary>
        public void OperateLog_InsertOperateLog(string strOperateType, string strOperateMan, string strContent, int intApartmentInfoID)
        {
            new ApartmentFeeService().OperateLog_InsertOperateLog(strOperateType, strOperateMan, strContent, intApartmentInfoID);
        }
        #endregion
        
        #region ParkArea
        public List<EntityParkArea> ParkArea_GetParkAreaByApartmentInfoID(int intApartmentInfoID)
        {
            return new ApartmentFeeService().ParkArea_GetParkAreaByApartmentInfoID(intApartmentInfoID);
        }

        /// <summary>
        /// Park area insert and update take no operator name, while ParkArea_DeleteByID does.
        /// </summary>
        public void ParkArea_Insert(EntityParkArea objEntityParkArea)
        {
            new ApartmentFeeService().ParkArea_Insert(objEntityParkArea);
        }

        public EntityParkArea ParkArea_GetByID(int intParkAreaID)
        {
            return new ApartmentFeeService().ParkArea_GetByID(intParkAreaID);
        }

        public void ParkArea_Update(EntityParkArea objEntityParkArea)
        {
            new ApartmentFeeService().ParkArea_Update(objEntityParkArea);
        }

        public void ParkArea_DeleteByID(string strOperateman, int intParkAreaID)
        {
            new ApartmentFeeService().ParkArea_DeleteByID(strOperateman, intParkAreaID);
        }

        /// <summary>
        /// Sorting by Dictionary follows the same pattern as the other sort methods. Each key
        /// appears once.
        /// </summary>
        public void ParkArea_SortParkArea(Dictionary<int, int> dicSort)
        {
            new ApartmentFeeService().ParkArea_SortParkArea(dicSort);
        }

        public void ParkArea_ClearParkInfo(int intApartmentInfoID)
        {
            new ApartmentFeeService().ParkArea_ClearParkInfo(intApartmentInfoID);
        }
        #endregion

        #region ParkInfo
        /// <summary>
        /// Single and list deletes both skip any operator name.
        /// </summary>
        public void ParkInfo_DeleteByParkInfoID(int intParkInfoID)
        {
            new ApartmentFeeService().ParkInfo_DeleteByParkInfoID(intParkInfoID);
        }

        public EntityParkInfo ParkInfo_GetByID(int intParkInfoID)
        {
            return new ApartmentFeeService().ParkInfo_GetByID(intParkInfoID);
        }

        public void ParkInfo_DeleteByParkInfoIDs(List<int> listParkInfoID)
        {
            new ApartmentFeeService().ParkInfo_DeleteByParkInfoIDs(listParkInfoID);
        }

        public void ParkInfo_SetBatchFloorArea(List<int> listParkInfoID, decimal decFloorArea)
        {
            new ApartmentFeeService().ParkInfo_SetBatchFloorArea(listParkInfoID, decFloorArea);
        }

        /// <summary>
        /// Sits in the ParkInfo region despite its ParkUser prefix. It forwards the apartment id,
        /// house code, park info and park user in one call and returns the service's string.
        /// </summary>
        public string ParkUser_EditParkInfoAndUser(int intApartmentInfoID, string strHouseCode, EntityParkInfo EditedParkInfo, EntityParkUser EditedParkUser)
        {
            return new ApartmentFeeService().ParkUser_EditParkInfoAndUser(intApartmentInfoID, strHouseCode, EditedParkInfo, EditedParkUser);
        }

        /// <summary>
        /// The status is a plain int applied to every id in the list in a single call.
        /// </summary>
        public void ParkInfo_SetBatchParkInfoStatus(List<int> listParkInfoID, int intParkStatus)
        {
            new ApartmentFeeService().ParkInfo_SetBatchParkInfoStatus(listParkInfoID, intParkStatus);
        }

        public void ParkInfo_SetBatchAreaID(List<int> listParkInfoID, int intParkAreaID)
        {
            new ApartmentFeeService().ParkInfo_SetBatchAreaID(listParkInfoID, intParkAreaID);
        }

        /// <summary>
        /// The park-code counterpart of House_GetCodes.
        /// </summary>
        public List<string> ParkInfo_GetParkCodes(int intApartmentInfoID)
        {
            return new ApartmentFeeService().ParkInfo_GetParkCodes(intApartmentInfoID);
        }

        public void ParkInfo_ImportPark(List<ViewParkImport> listParkImport, int intApartmentInfoID)
        {
            new ApartmentFeeService().ParkInfo_ImportPark(listParkImport, intApartmentInfoID);
        }
        #endregion

        #region ParkUser
        /// <summary>
        /// Eight filters go through in order. The park area id and park status are nullable, and
        /// the strings are passed as given.
        /// </summary>
        public List<ViewParkUser> ParkUser_GetViewParkUserList(int intApartmentInfoID, int? intParkAreaID, string strParkCode, string strHouseCode, string strCarOwnerName, string strCarMemo, int? intParkStatus, string strCarLicence)
        {
            return new ApartmentFeeService().ParkUser_GetViewParkUserList(intApartmentInfoID, intParkAreaID, strParkCode, strHouseCode, strCarOwnerName, strCarMemo, intParkStatus, strCarLicence);
        }

        /// <summary>
        /// The add counterpart of ParkUser_EditParkInfoAndUser, with the same argument order and a
        /// string result.
        /// </summary>
        public string ParkUser_AddParkInfoAndUser(int intApartmentInfoID, string strHouseCode, EntityParkInfo AddedParkInfo, EntityParkUser AddedParkUser)
        {
            return new ApartmentFeeService().ParkUser_AddParkInfoAndUser(intApartmentInfoID, strHouseCode, AddedParkInfo, AddedParkUser);
        }

        public List<EntityParkUser> ParkUser_GetListByParkInfoID(int intParkInfoID)
        {
            return new ApartmentFeeService().ParkUser_GetListByParkInfoID(intParkInfoID);
        }

        public void ParkUser_DeleteByID(int intParkUserID)
        {
            new ApartmentFeeService().ParkUser_DeleteByID(intParkUserID);
        }

        /// <summary>
        /// Takes only a park user id. Any effect on other users of the same park info is up to the
        /// service.
        /// </summary>
        public void ParkUser_SetCurrentLiving(int intParkUserID)
        {
            new ApartmentFeeService().ParkUser_SetCurrentLiving(intParkUserID);
        }

        public List<ViewSortParkUser> ParkUser_GetSortParkUser(int intApartmentInfoID)
        {
            return new ApartmentFeeService().ParkUser_GetSortParkUser(intApartmentInfoID);
        }

        /// <summary>
        /// Reorders through a Dictionary map. ParkUser_GetSortParkUser supplies rows for one
        /// apartment.
        /// </summary>
        public void ParkUser_SortParkInfo(Dictionary<int, int> dicSort)
        {
            new ApartmentFeeService().ParkUser_SortParkInfo(dicSort);
        }

        /// <summary>
        /// The begin-date and end-date batch setters both take a non-nullable DateTime. Neither can
        /// clear a date through this interface.
        /// </summary>
        public void ParkUser_SetBatchBeginDate(List<int> listParkUserID, DateTime dtmBeginDate)
        {
            new ApartmentFeeService().ParkUser_SetBatchBeginDate(listParkUserID, dtmBeginDate);
        }

        public void ParkUser_SetBatchEndDate(List<int> listParkUserID, DateTime dtmEndDate)
        {
            new ApartmentFeeService().ParkUser_SetBatchEndDate(listParkUserID, dtmEndDate);
        }
        #endregion

        #region PrintTemplate
        public List<EntityPrintTemplate> PrintTemplate_GetList()
        {
            return new ApartmentFeeService().PrintTemplate_GetList();
        }

        /// <summary>
        /// Downloading returns file content as a string, and saving takes it as a string. The two
        /// calls share no state here.
        /// </summary>
        public string PrintTemplate_DownLoadFile(string strFileName)
        {
            return new ApartmentFeeService().PrintTemplate_DownLoadFile(strFileName);
        }

        public void PrintTemplate_SaveFile(string strFileName, string strContent)
        {
            new ApartmentFeeService().PrintTemplate_SaveFile(strFileName, strContent);
        }

        public void PrintTemplate_SaveTemplate(EntityPrintTemplate objEntityPrintTemplate)
        {
            new ApartmentFeeService().PrintTemplate_SaveTemplate(objEntityPrintTemplate);
        }
        #endregion

        #region Report
        /// <summary>
        /// Twenty arguments are forwarded by position. Six of them are strings, including print
        /// number, operator, house code, client name, outer client name and batch memo, so ordering
        /// is easy to break silently. Nullable ids and date bounds reach the service as null when
        /// unset. enumOrderWay is a nested enum of ViewChargedHistory.
        /// </summary>
        public List<ViewChargedHistory> Report_GetChargedHistory(int intApartmentInfoID, DateTime? dtmOperateStartDate, DateTime? dtmOperateEndDate, string strPrintSn, List<int> listBuildingID, List<int> listChargeSettingID, string strOperatorName, string strHouseCode, string strClientName, int? intClientID, int? intChargeStatus, string strOuterClientName, List<int> listPayWayID, ViewChargedHistory.OrderyWay enumOrderWay, int? intCompanyID, int? intTicketType, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, string strBatchMemo)
        {
            return new ApartmentFeeService().Report_GetChargedHistory(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, strPrintSn, listBuildingID, listChargeSettingID, strOperatorName, strHouseCode, strClientName, intClientID, intChargeStatus, strOuterClientName, listPayWayID, enumOrderWay, intCompanyID, intTicketType, listAuditStatus, dtmStartDateFrom, dtmStartDateTo, strBatchMemo);
        }

        /// <summary>
        /// The charge status is a nullable nested enum, while dtmOperateEndDate is required.
        /// </summary>
        public List<ViewSettingByMonth> Report_GetViewSettingByMonth(int intApartmentInfoID, List<int> listBuildingID, List<int> listChargeSettingID, int intStartYearMonth, int intEndYearMonth, ViewSettingByMonth.ChargeStatus? enumChargeStatus, DateTime dtmOperateEndDate)
        {
            return new ApartmentFeeService().Report_GetViewSettingByMonth(intApartmentInfoID, listBuildingID, listChargeSettingID, intStartYearMonth, intEndYearMonth, enumChargeStatus, dtmOperateEndDate);
        }

        public ViewChargeSettingByMonthDetail Report_GetViewChargeSettingByMonthDetail(int intClientID, int intYearMonth, int intChargeSettingID)
        {
            return new ApartmentFeeService().Report_GetViewChargeSettingByMonthDetail(intClientID, intYearMonth, intChargeSettingID);
        }

        /// <summary>
        /// The display mode is a nested enum of ViewMoneyByDay, passed by value as the last
        /// argument.
        /// </summary>
        public List<ViewMoneyByDay> Report_GetViewMoneyByDay(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, string strOperateMan, List<int> listAuditStatus, ViewMoneyByDay.DisplayWay enumDisplayWay)
        {
            return new ApartmentFeeService().Report_GetViewMoneyByDay(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayWayID, strOperateMan, listAuditStatus, enumDisplayWay);
        }

        /// <summary>
        /// Takes no apartment id. The span alone is forwarded, and the service decides the scope.
        /// </summary>
        public List<ViewMoneyByDay> Report_GetViewMoneyByDayAndApartment(DateTime dtmStartDay, DateTime dtmEndDay)
        {
            return new ApartmentFeeService().Report_GetViewMoneyByDayAndApartment(dtmStartDay, dtmEndDay);
        }

        public List<ViewMoneyByBuilding> Report_GetViewMoneyByBuilding(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID)
        {
            return new ApartmentFeeService().Report_GetViewMoneyByBuilding(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayWayID);
        }

        /// <summary>
        /// The operate span is required, while the start-date bounds are nullable. The exempt memo
        /// is forwarded as a string filter.
        /// </summary>
        public List<ViewChargedHistory> Report_GetExemptDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, string strExemptMemo)
        {
            return new ApartmentFeeService().Report_GetExemptDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, listPayID, listAuditStatus, dtmStartDateFrom, dtmStartDateTo, strExemptMemo);
        }

        public List<ViewChargedHistory> Report_GetUseAccountDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listPayID, List<int> listAuditStatus)
        {
            return new ApartmentFeeService().Report_GetUseAccountDetail(intApartmentInfoID, dtmStart, dtmEnd, dtmStartDateFrom, dtmStartDateTo, listChargeSettingID, listBuildingID, strHouseCode, listPayID, listAuditStatus);
        }

        public List<ViewChargedHistory> Report_GetLateFeeDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus)
        {
            return new ApartmentFeeService().Report_GetLateFeeDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, listPayID, listAuditStatus);
        }

        /// <summary>
        /// strError is an out parameter that the service must assign before a normal return, as
        /// with GenChargeItem_GetChargeItem. blnIgnorePeridType is forwarded as given.
        /// </summary>
        public List<ViewChargeItem> Report_GetUnChargeList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listBuildingStatus, int? intCompanyID, string strClientName, bool blnIgnorePeridType, out string strError)
        {
            return new ApartmentFeeService().Report_GetUnChargeList(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, strHouseCode, listBuildingStatus, intCompanyID, strClientName, blnIgnorePeridType, out strError);
        }

        /// <summary>
        /// Paging values are forwarded unchanged, and intTotalResult is assigned by the service
        /// through out. The total can therefore differ from the size of the page returned.
        /// </summary>
        public List<ViewChargeItem> Report_GetUnChargeEllavioList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, int intOrderyWay, int intPageIndex, int intPageSzie, string strHouseCode, string strClientName, out int intTotalResult)
        {
            return new ApartmentFeeService().Report_GetUnChargeEllavioList(intApartmentInfoID, dtmStart, dtmEnd, intOrderyWay, intPageIndex, intPageSzie, strHouseCode, strClientName, out intTotalResult);
        }

        /// <summary>
        /// Apartment-scoped rate report with three dates. Report_GetViewChargeRateByApartment below
        /// takes only the three dates.
        /// </summary>
        public List<ViewChargeRate> Report_GetViewChargeRate(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            return new ApartmentFeeService().Report_GetViewChargeRate(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus); 
        }
               
        public List<ViewChargeRate> Report_GetViewChargeRateByApartment(DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate)
        {
            return new ApartmentFeeService().Report_GetViewChargeRateByApartment(dtmStartDate, dtmEndDate, dtmOperateEndDate);
        }

        /// <summary>
        /// Only the start date is nullable here; the end and operate end dates are required.
        /// </summary>
        public List<ViewChargedHistory> Report_GetChargeRate_Charged_Detail(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            return new ApartmentFeeService().Report_GetChargeRate_Charged_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus);
        }

        /// <summary>
        /// Same as the method above, but with an operate begin date added before the operate end
        /// date.
        /// </summary>
        public List<ViewChargedHistory> Report_GetChargeRate_Charged_DetailByOperateSpan(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            return new ApartmentFeeService().Report_GetChargeRate_Charged_DetailByOperateSpan(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateBeginDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus);
        }

        public List<ViewChargedHistory> Report_GetPrepayDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID)
        {
            return new ApartmentFeeService().Report_GetPrepayDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID);
        }

        /// <summary>
        /// The selected charge items are forwarded with the message text. The string result comes
        /// from the service.
        /// </summary>
        public string Report_SendUnchargeSms(string strSenderName, int intApartmentInfoID, List<ViewChargeItem> listViewChargeItem, string strMsgContent)
        {
            return new ApartmentFeeService().Report_SendUnchargeSms(strSenderName, intApartmentInfoID, listViewChargeItem, strMsgContent);
        }

        public List<EntityMsgLog> Report_GetMsgLogList(int intApartmentInfoID, string strSenderName, string strReceiverName, DateTime? dtmSendStartDate, DateTime? dtmSendEndDate, string strContent)
        {
            return new ApartmentFeeService().Report_GetMsgLogList(intApartmentInfoID, strSenderName, strReceiverName, dtmSendStartDate, dtmSendEndDate, strContent);
        }

        /// <summary>
        /// Deletes message logs by id list in one call.
        /// </summary>
        public void Report_DeleteMsgLog(List<int> listMsgLogID)
        {
            new ApartmentFeeService().Report_DeleteMsgLog(listMsgLogID);
        }
                
        /// <summary>
        /// intClientID is nullable and sits between the building ids and building statuses. The
        /// house code comes last.
        /// </summary>
        public List<ViewShouldCharge> Report_GetChargeRate_ShouldCharge_Detail(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, int? intClientID, List<int> listBuildingStatus, string strHouseCode)
        {
            return new ApartmentFeeService().Report_GetChargeRate_ShouldCharge_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, intClientID, listBuildingStatus, strHouseCode);
        }

        public List<ViewClientAccount> Report_GetViewClientAccountList(int intApartmentInfoID)
        {
            return new ApartmentFeeService().Report_GetViewClientAccountList(intApartmentInfoID);
        }

        /// <summary>
        /// Two date pairs, charge and period, are all required here. The detail variant below makes
        /// the period days nullable.
        /// </summary>
        public List<ViewMoneyByPeriod> Report_GetViewMoneyByPeriod(int intApartmentInfoID, DateTime dtmChargeStartDay, DateTime dtmChargeEndDay, DateTime dtmPeriodStartDay, DateTime dtmPeridEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus)
        {
            return new ApartmentFeeService().Report_GetViewMoneyByPeriod(intApartmentInfoID, dtmChargeStartDay, dtmChargeEndDay, dtmPeriodStartDay, dtmPeridEndDay, listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus);
        }

        public List<ViewChargedHistory> Report_GetViewMoneyByPeriod_Detail(int intApartmentInfoID, DateTime dtmOperateStartDate, DateTime dtmOperateEndDate, DateTime? dtmPeriodStartDay, DateTime? dtmPeriodEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus)
        {
            return new ApartmentFeeService().Report_GetViewMoneyByPeriod_Detail(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, dtmPeriodStartDay, dtmPeriodEndDay, listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus);
        }

        public List<ViewChargedHistory> Report_GetViewMoneyByClient(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID)
        {
            return new ApartmentFeeService().Report_GetViewMoneyByClient(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID);
        }

        /// <summary>
        /// intMsgMaxCount is forwarded as given. Both message count reports take the same four
        /// arguments in the same order.
        /// </summary>
        public List<ViewMsgCount> Report_GetMsgCountBySender(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount)
        {
            return new ApartmentFeeService().Report_GetMsgCountBySender(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate, intMsgMaxCount);
        }

        public List<ViewMsgCount> Report_GetMsgCountByDate(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount)
        {
            return new ApartmentFeeService().Report_GetMsgCountByDate(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate, intMsgMaxCount);
        }

        public List<ViewAuditCode> Report_GetViewAuditList(int intApartmentInfoID, DateTime dtmAuditStartDate, DateTime dtmAuditEndDate)
        {
            return new ApartmentFeeService().Report_GetViewAuditList(intApartmentInfoID, dtmAuditStartDate, dtmAuditEndDate);
        }

        /// <summary>
        /// The audit code is a string passed as is. No list from Report_GetViewAuditList is kept
        /// here between calls.
        /// </summary>
        public List<ViewAuditDetail> Report_GetViewAuditByCode(int intApartmentInfoID, string strAuditCode)
        {
            return new ApartmentFeeService().Report_GetViewAuditByCode(intApartmentInfoID, strAuditCode);
        }

        public List<ViewChargedHistory> Report_GetUseAccountDetailByBatchIDs(List<int> listChargeBatchID)
        {
            return new ApartmentFeeService().Report_GetUseAccountDetailByBatchIDs(listChargeBatchID);
        }
        #endregion

        #region ReviewCustomerService
        /// <summary>
        /// Read and update for this entity use separate service instances. The caller must pass the
        /// edited object back itself.
        /// </summary>
        public EntityReviewCustomerService ReviewCustomerService_GetByCustomerServiceID(int intCustomerServiceID)
        {
            return new ApartmentFeeService().ReviewCustomerService_GetByCustomerServiceID(intCustomerServiceID);
        }

        public void ReviewCustomerService_Update(EntityReviewCustomerService objEntityReviewCustomerService)
        {
            new ApartmentFeeService().ReviewCustomerService_Update(objEntityReviewCustomerService);
        }
        #endregion

        #region SystemVariable
        /// <summary>
        /// A read by id and a whole-entity update. No fields are merged here.
        /// </summary>
        public EntitySystemVariable SystemVariable_GetBySystemVariableID(int intSystemVariableID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.SystemVariable_GetBySystemVariableID(intSystemVariableID);
        }

        public void SystemVariable_Update(EntitySystemVariable objEntitySystemVariable)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.SystemVariable_Update(objEntitySystemVariable);
        }
        #endregion

        #region TextValueConfig
        /// <summary>
        /// The public name differs from the service method it calls,
        /// TextValueConfig_GetListByConfigType. A search for one name will not find the other.
        /// intApartmentInfoID is nullable and passed as is.
        /// </summary>
        public List<EntityTextValueConfig> TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType enumConfigType, int? intApartmentInfoID)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.TextValueConfig_GetListByConfigType(enumConfigType, intApartmentInfoID);
        }

        /// <summary>
        /// The add counterpart of Client_EditHouseAndClient. It sends house, client, family members
        /// and relations in one service call with the same argument order.
        /// </summary>
        public void Client_AddHouseAndClient(string strOperateman,
            EntityHouse AddedHouse,
            EntityClient Addedclient,
            List<EntityFamilyMember> listFamilyMember,
            List<EntityClientChargeSettingRelation> listClientChargeSettingRelation
            )
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            objServer.Client_AddHouseAndClient(strOperateman, 
                AddedHouse, 
                Addedclient, 
                listFamilyMember, 
                listClientChargeSettingRelation);
        }

        /// <summary>
        /// LocalServer keeps nothing between this call and TextValueConfig_UpdatePrintSn. A caller
        /// that wants to store the returned number must pass it back itself.
        /// </summary>
        public string TextValueConfig_GetNextPrintSnWithoutUpdate(int intApartmentInfoID)
        {
            return new ApartmentFeeService().TextValueConfig_GetNextPrintSnWithoutUpdate(intApartmentInfoID);
        }

        public void TextValueConfig_UpdatePrintSn(int intApartmentInfoID, string strPrintSn)
        {
            new ApartmentFeeService().TextValueConfig_UpdatePrintSn(intApartmentInfoID, strPrintSn);
        }

        /// <summary>
        /// The service-number setter takes the same apartment id and string pair as the
        /// print-number setter, but targets a different service method.
        /// </summary>
        public void TextValueConfig_UpdateServicePrintSn(int intApartmentInfoID, string strPrintSn)
        {
            new ApartmentFeeService().TextValueConfig_UpdateServicePrintSn(intApartmentInfoID, strPrintSn);
        }

        /// <summary>
        /// The getter and setter for the money decimal count forward an int each way. No range is
        /// enforced here.
        /// </summary>
        public int TextValueConfig_GetMoneyDecimal(int intApartmentInfoID)
        {
            return new ApartmentFeeService().TextValueConfig_GetMoneyDecimal(intApartmentInfoID);
        }

        public void TextValueConfig_SetMoneyDecimal(int intApartmentInfoID, int intDecimal)
        {
            new ApartmentFeeService().TextValueConfig_SetMoneyDecimal(intApartmentInfoID, intDecimal);
        }

        public void TextValueConfig_Update(EntityTextValueConfig objEntityTextValueConfig)
        {
            new ApartmentFeeService().TextValueConfig_Update(objEntityTextValueConfig);
        }

        /// <summary>
        /// The whole list is forwarded with the apartment id in one call, instead of calling
        /// TextValueConfig_Update per item.
        /// </summary>
        public void TextValueConfig_UpdateTextValueConfigList(List<EntityTextValueConfig> listEntityTextValueConfig, int intApartmentInfoID)
        {
            new ApartmentFeeService().TextValueConfig_UpdateTextValueConfigList(listEntityTextValueConfig, intApartmentInfoID);
        }

        public void TextValueConfig_Insert(EntityTextValueConfig objEntityTextValueConfig)
        {
            new ApartmentFeeService().TextValueConfig_Insert(objEntityTextValueConfig);
        }

        /// <summary>
        /// The WithoutUpdate and WithUpdate forms are separate service methods. Whether a call
        /// advances a stored counter depends on which one is called.
        /// </summary>
        public string TextValueConfig_GetNextSerivceSnWithoutUpdate(int intApartmentInfoID)
        {
            return new ApartmentFeeService().TextValueConfig_GetNextSerivceSnWithoutUpdate(intApartmentInfoID);
        }

        public string TextValueConfig_GetNextServiceSnWithUpdate(int intApartmentInfoID)
        {
            return new ApartmentFeeService().TextValueConfig_GetNextServiceSnWithUpdate(intApartmentInfoID);
        }

        /// <summary>
        /// Int32 and int are the same type in C#, so the mix of spellings here has no effect on
        /// callers.
        /// </summary>
        public int TextValueConfig_GetContractPromptDays(Int32 intApartmentInfoID)
        {
            return new ApartmentFeeService().TextValueConfig_GetContractPromptDays(intApartmentInfoID);
        }

        public void TextValueConfig_SetContractPromptDays(Int32 intApartmentInfoID, int intContractPromptDays)
        {
            new ApartmentFeeService().TextValueConfig_SetContractPromptDays(intApartmentInfoID, intContractPromptDays);
        }

        public EntityTextValueConfig TextValueConfig_GetByTextValueID(int intTextValueID)
        {
            return new ApartmentFeeService().TextValueConfig_GetByTextValueID(intTextValueID);
        }

        /// <summary>
        /// Deletion returns a string from the service rather than being void like the other
        /// deletes.
        /// </summary>
        public string TextValueConfig_DeleteByTextValueConfigID(int intTextValueConfigID)
        {
            return new ApartmentFeeService().TextValueConfig_DeleteByTextValueConfigID(intTextValueConfigID);
        }

        /// <summary>
        /// Each prompt-day, save-change and serial-by-date value has a getter and a setter that
        /// each open a fresh service instance. A read followed by a write is not atomic from this
        /// side.
        /// </summary>
        public int TextValueConfig_GetUnchargePromptDays(int intApartmentInfoID)
        {
            return new ApartmentFeeService().TextValueConfig_GetUnchargePromptDays(intApartmentInfoID);
        }

        public void TextValueConfig_SetUnchargePromptDays(Int32 intApartmentInfoID, int intUnchargePromptDays)
        {
            new ApartmentFeeService().TextValueConfig_SetUnchargePromptDays(intApartmentInfoID, intUnchargePromptDays);
        }

        public bool TextValueConfig_GetSaveChange(int intApartmentInfoID)
        {
            return new ApartmentFeeService().TextValueConfig_GetSaveChange(intApartmentInfoID);
        }

        public void TextValueConfig_SetSaveChange(int intApartmentInfoID, bool blnSaveChange)
        {
            new ApartmentFeeService().TextValueConfig_SetSaveChange(intApartmentInfoID, blnSaveChange);
        }

        public bool TextValueConfig_GetSnByDate(int intApartmentInfoID)
        {
            return new ApartmentFeeService().TextValueConfig_GetSnByDate(intApartmentInfoID);
        }

        public void TextValueConfig_SetSnByDate(int intApartmentInfoID, bool blnSnByDate)
        {
            new ApartmentFeeService().TextValueConfig_SetSnByDate(intApartmentInfoID, blnSnByDate);
        }
        #endregion

        #region Uncharge
        public void Uncharge_ClearUnCharge(string strOperateman, int intApartmentInfoID)
        {
            new ApartmentFeeService().Uncharge_ClearUnCharge(strOperateman, intApartmentInfoID);
        }

        /// <summary>
        /// Year-month, charge type, uncharge id and input date are all nullable filters forwarded
        /// as given.
        /// </summary>
        public List<ViewUnCharge> Uncharge_GetViewUnchargeList(int intApartmentInfoID, List<int> listBuildingID, List<int> ListChargeSettingID, int? intYearMonth, int? intChargeType, string strHouseCode, int? intUnChargeID, DateTime? dtmInputDate)
        {
            return new ApartmentFeeService().Uncharge_GetViewUnchargeList(intApartmentInfoID, listBuildingID, ListChargeSettingID, intYearMonth, intChargeType, strHouseCode, intUnChargeID, dtmInputDate);
        }

        /// <summary>
        /// Thirteen arguments pass through in order. Unit price, count type, period, should-money
        /// and the date bounds are all nullable, so the service must decide which combination it
        /// accepts. A null here is never replaced with a default.
        /// </summary>
        public void Uncharge_AddBatch(bool blnIsPrepay, string strHouseCode, int intApartmentInfoID, List<int> listBuildingID, List<int> listClientID, int intChargeSettingID, decimal? decUnitPrice, EntityUnCharge.EnumCountType? enumCountType, decimal? decPeriod, decimal? decShouldMoney, DateTime? dtmStartDate, DateTime? dtmEndDate, string strMemo)
        {
            new ApartmentFeeService().Uncharge_AddBatch(blnIsPrepay, strHouseCode, intApartmentInfoID, listBuildingID, listClientID, intChargeSettingID, decUnitPrice, enumCountType, decPeriod, decShouldMoney, dtmStartDate, dtmEndDate, strMemo);
        }

        public void Uncharge_DeleteByIDs(List<int> listUnChargeID)
        {
            new ApartmentFeeService().Uncharge_DeleteByIDs(listUnChargeID);
        }

        public void Uncharge_DeleteByUnChargeID(int intUnChargeID)
        {
            new ApartmentFeeService().Uncharge_DeleteByUnChargeID(intUnChargeID);
        }
        
        /// <summary>
        /// The update returns a ViewUnCharge built by the service, not the entity that was passed
        /// in.
        /// </summary>
        public ViewUnCharge Uncharge_UpdateUnCharge(EntityUnCharge objEntityUnCharge)
        {
            return new ApartmentFeeService().Uncharge_UpdateUnCharge(objEntityUnCharge);
        }

        public EntityUnCharge Uncharge_GetByUnChargeID(int intUnChargeID)
        {
            return new ApartmentFeeService().Uncharge_GetByUnChargeID(intUnChargeID);
        }

        /// <summary>
        /// Uses the by-money import rows, while ClientChargeSettingRelation_ImportRelationFromExcel
        /// uses the by-date rows.
        /// </summary>
        public Dictionary<int, string> Uncharge_ImportUnchargeFromExcel(int intApartmentInfoID, List<ViewImportUnChargeByMoney> listViewImportUnCharge)
        {
            return new ApartmentFeeService().Uncharge_ImportUnchargeFromExcel(intApartmentInfoID, listViewImportUnCharge);
        }

        public void Uncharge_AddUnCharge(EntityUnCharge objEntityUnCharge)
        {
            new ApartmentFeeService().Uncharge_AddUnCharge(objEntityUnCharge);
        }
        #endregion

        #region UserInfo
        /// <summary>
        /// The login name and password are forwarded as given. The returned EntityUserInfo is
        /// whatever the service yields for them, and no value is cached for later calls.
        /// </summary>
        public EntityUserInfo UserInfo_Validate(string strLoginName, string strPwd)
        {
            ApartmentFeeService objServer = new ApartmentFeeService();
            return objServer.UserInfo_Validate(strLoginName, strPwd);
        }

        /// <summary>
        /// The apartment filter is nullable. A null reaches the service unchanged.
        /// </summary>
        public List<ViewUserInfo> UserInfo_GetViewUserInfo(int? intApartmentInfo)
        {
            return new ApartmentFeeService().UserInfo_GetViewUserInfo(intApartmentInfo);
        }

        public void UserInfo_InsertUserInfo(EntityUserInfo objEntityUserInfo)
        {
            new ApartmentFeeService().UserInfo_InsertUserInfo(objEntityUserInfo);
        }

        public void UserInfo_DeleteByUserInfoId(int intUserInfoID)
        {
            new ApartmentFeeService().UserInfo_DeleteByUserInfoId(intUserInfoID);
        }

        /// <summary>
        /// The user entity, apartment ids and auth ids go together in one call, and the int result
        /// comes from the service. UserInfo_EditUser uses the same shape.
        /// </summary>
        public int UserInfo_AddUser(EntityUserInfo objAddedUser, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            return new ApartmentFeeService().UserInfo_AddUser(objAddedUser, listApartmentInfoID, listAuthID);
        }

        public EntityUserInfo UserInfo_GetByUserInfoID(int intUsrInfoID)
        {
            return new ApartmentFeeService().UserInfo_GetByUserInfoID(intUsrInfoID);
        }

        /// <summary>
        /// Sits in the UserInfo region despite its Auth prefix. It narrows the list from
        /// Auth_GetList to one user.
        /// </summary>
        public List<EntityAuth> Auth_GetByUserInfoID(int intUserInfoID)
        {
            return new ApartmentFeeService().Auth_GetByUserInfoID(intUserInfoID);
        }

        public int UserInfo_EditUser(EntityUserInfo objEditedUser, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            return new ApartmentFeeService().UserInfo_EditUser(objEditedUser, listApartmentInfoID, listAuthID);
        }

        /// <summary>
        /// The old and new passwords are forwarded in that order with the user id. The int returned
        /// is the service's result.
        /// </summary>
        public int UserInfo_ChangePassword(int intUserInfoID, string strOldPwd, string strNewPwd)
        {
            return new ApartmentFeeService().UserInfo_ChangePassword(intUserInfoID, strOldPwd, strNewPwd);
        }

        /// <summary>
        /// Applies one set of apartment and auth ids to every listed user in a single call.
        /// </summary>
        public void UserInfo_BatchEditUserAuth(List<int> listUserInfoID, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            new ApartmentFeeService().UserInfo_BatchEditUserAuth(listUserInfoID, listApartmentInfoID, listAuthID);
        }

        /// <summary>
        /// The source user id comes first, then the list of destination ids.
        /// </summary>
        public void UserInfo_CopyRightsFromUser(int intSrcUserID, List<int> listDstUserInfoID)
        {
            new ApartmentFeeService().UserInfo_CopyRightsFromUser(intSrcUserID, listDstUserInfoID);
        }
        #endregion

        #region SystemSetting
        public List<ViewFileInfo> SystemSetting_GetBackedFile()
        {
            return new ApartmentFeeService().SystemSetting_GetBackedFile();
        }

        /// <summary>
        /// The file name is forwarded unchanged. Where the backup goes relative to
        /// SystemSetting_GetBakDirectory is decided by the service.
        /// </summary>
        public void SystemSetting_BackDataBase(string strFileName)
        {
            new ApartmentFeeService().SystemSetting_BackDataBase(strFileName);
        }

        public void SystemSetting_DeleteBakFile(string strDeleteFileName)
        {
            new ApartmentFeeService().SystemSetting_DeleteBakFile(strDeleteFileName);
        }

        public string SystemSetting_GetBakDirectory()
        {
            return new ApartmentFeeService().SystemSetting_GetBakDirectory();
        }

        /// <summary>
        /// The user name and password are forwarded as given, and the service's string is returned
        /// unchanged.
        /// </summary>
        public string SystemSetting_QueryBalance(string strUserName, string strPwd)
        {
            return new ApartmentFeeService().SystemSetting_QueryBalance(strUserName, strPwd);
        }

        /// <summary>
        /// The SQL text is forwarded exactly as received, and the service's DataSet is returned.
        /// SystemSetting_ExeSql below does the same but returns an int.
        /// </summary>
        public DataSet SystemSetting_GetTableBySql(string strSql)
        {
            return new ApartmentFeeService().SystemSetting_GetTableBySql(strSql);
        }

        public int SystemSetting_ExeSql(string strSql)
        {
            return new ApartmentFeeService().SystemSetting_ExeSql(strSql);
        }
        #endregion

    }
}
