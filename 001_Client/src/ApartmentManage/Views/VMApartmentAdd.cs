/*
 * Holds a new, empty apartment record for the add form to bind to, and sends it to the server on
 * Insert, returning whatever string the server's insert call gives back.
 */
using Model;

namespace Client.ApartmentManage.Views
{
    public class VMApartmentAdd:ViewModelBase
    {
        private EntityApartmentInfo _AddedApartment;
        public VMApartmentAdd()
        {
            AddedApartment = new EntityApartmentInfo();
        }
        /// <summary>
        /// 被编辑的小区基本信息
        /// </summary>
        public EntityApartmentInfo AddedApartment
        {
            get { return _AddedApartment; }
            set { _AddedApartment = value; }
        }
        /// <summary>
        /// 提交修改结果
        /// </summary>
        public string Insert()
        {
            return Gloabal.ApartmentServer.ApartmentInfo_Insert(AddedApartment);
        }
    }
}
