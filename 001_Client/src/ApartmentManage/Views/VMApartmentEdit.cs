/*
 * Fetches one apartment by ID when constructed so the edit form can bind to it, and Save writes
 * the edited object back to the server. Changes made through the form stay local until Save is
 * called.
 */
using Model;
using DAL;

namespace Client.ApartmentManage.Views
{
    public class VMApartmentEdit:ViewModelBase
    {
        private EntityApartmentInfo _EditedApartment;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="intApartmentInfoID">待编辑的小区ID</param>
        public VMApartmentEdit(int intApartmentInfoID)
        {
                EditedApartment= Gloabal.ApartmentServer.ApartmentInfo_GetByID(intApartmentInfoID);
 	        
        }
        /// <summary>
        /// 被编辑的小区基本信息
        /// </summary>
        public EntityApartmentInfo EditedApartment
        {
            get { return _EditedApartment; }
            set { _EditedApartment = value; }
        }
        /// <summary>
        /// 提交修改结果
        /// </summary>
        public void Save()
        {
            Gloabal.ApartmentServer.ApartmentInfo_Update(EditedApartment);
        }

    }
}
