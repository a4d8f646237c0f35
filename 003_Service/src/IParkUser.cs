/*
 * Declares the WCF service contract for parking users: plain create, read, update and delete
 * operations on the park-user entity, a filtered view list, combined operations that take a
 * park-info entity and a park-user entity together with an apartment ID and house code and return
 * a string, and sort and batch date setters. Every member carries [OperationContract], so each one
 * is callable over WCF.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Entity = Model;
namespace Service
{
    [ServiceContract]
    public interface IParkUser
    {
        [OperationContract]
        List<Entity.EntityParkUser> ParkUser_GetList();

        [OperationContract]
        Entity.EntityParkUser ParkUser_GetByID(int intParkUserID);

        [OperationContract]
        void ParkUser_DeleteByID(int intParkUserID);

        [OperationContract]
        void ParkUser_Insert(Entity.EntityParkUser objEntityParkUser);

        [OperationContract]
        void ParkUser_Update(Entity.EntityParkUser objEntityParkUser);

        /// <summary>
        /// The apartment ID is required, while area and status are int? and may be passed as null;
        /// the text filters are plain strings.
        /// </summary>
        [OperationContract]
        List<Entity.ViewParkUser> ParkUser_GetViewParkUserList(int intApartmentInfoID, int? intParkAreaID, string strParkCode, string strHouseCode, string strCarOwnerName, string strCarMemo, int? intParkStatus, string strCarLicence);

        /// <summary>
        /// The add and edit operations below carry both entities in one call and hand back a string
        /// instead of void.
        /// </summary>
        [OperationContract]
        string ParkUser_AddParkInfoAndUser(int intApartmentInfoID, string strHouseCode, Entity.EntityParkInfo AddedParkInfo, Entity.EntityParkUser AddedParkUser);

        [OperationContract]
        List<Entity.EntityParkUser> ParkUser_GetListByParkInfoID(int intParkInfoID);
        [OperationContract]
        string ParkUser_EditParkInfoAndUser(int intApartmentInfoID, string strHouseCode, Entity.EntityParkInfo EditedParkInfo, Entity.EntityParkUser EditedParkUser);
        [OperationContract]
        void ParkUser_SetCurrentLiving(int intParkUserID);

        [OperationContract]
        List<Entity.ViewSortParkUser> ParkUser_GetSortParkUser(int intApartmentInfoID);
        /// <summary>
        /// The whole sort mapping travels as one int-to-int dictionary, so a single call carries
        /// every entry.
        /// </summary>
        [OperationContract]
        void ParkUser_SortParkInfo(Dictionary<int, int> dicSort);

        /// <summary>
        /// These batch setters take one DateTime for a whole list of park-user IDs.
        /// </summary>
        [OperationContract]
        void ParkUser_SetBatchBeginDate(List<int> listParkUserID, System.DateTime dtmBeginDate);
        [OperationContract]
        void ParkUser_SetBatchEndDate(List<int> listParkUserID, System.DateTime dtmEndDate);
    }
}
