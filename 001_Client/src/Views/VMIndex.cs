using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.Views
{
    public class VMIndex : ViewModelBase
    {
        public VMIndex()
        {
            RefreshApartmentList();
        }

        private List<EntityApartmentInfo> _listApartmentInfo;
        /// <summary>
        /// 可以查看的小区：the compounds the login user may see (all of them for the 系统管理员).
        /// </summary>
        public List<EntityApartmentInfo> listApartmentInfo
        {
            get { return _listApartmentInfo; }
            set
            {
                _listApartmentInfo = value;
                OnPropertyChanged("listApartmentInfo");
            }
        }

        private EntityApartmentInfo _SelectedApartmentInfo;
        /// <summary>
        /// 当前小区：also Gloabal.CurrentApartmentInfo, which every per-compound cache and query reads. Null (what the
        /// selector sends while its list is replaced) keeps the current compound.
        /// </summary>
        public EntityApartmentInfo SelectedApartmentInfo
        {
            get { return _SelectedApartmentInfo; }
            set
            {
                if (value == null)
                {
                    return;
                }
                _SelectedApartmentInfo = value;
                Gloabal.CurrentApartmentInfo = value;
                OnPropertyChanged("SelectedApartmentInfo");
            }
        }

        /// <summary>
        /// 刷新小区列表：reloads the compounds, keeping the current one selected while it is still listed, else the first;
        /// with none left there is no current compound.
        /// </summary>
        public void RefreshApartmentList()
        {
            listApartmentInfo = Gloabal.ApartmentServer.ApartmentInfo_GetAuthedApartmentInfo(Gloabal.LoginUser.intUserInfoID);
            EntityApartmentInfo objSelected = listApartmentInfo.FirstOrDefault(c => Gloabal.CurrentApartmentInfo != null
                && c.intApartmentInfoID == Gloabal.CurrentApartmentInfo.intApartmentInfoID) ?? listApartmentInfo.FirstOrDefault();
            if (objSelected == null)
            {
                _SelectedApartmentInfo = null;
                Gloabal.CurrentApartmentInfo = null;
                return;
            }
            SelectedApartmentInfo = objSelected;
        }
    }
}
