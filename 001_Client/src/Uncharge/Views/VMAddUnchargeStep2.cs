using System.Collections.Generic;
using Model;

namespace Client.UnCharge.Views
{
    /// <summary>
    /// 挂账向导第二步 viewModel: the clients the entries are for (one house code, some clients, one building or all).
    /// </summary>
    public class VMAddUnchargeStep2 : ViewModelBase
    {
        private string _strHouseCode;
        private Dictionary<int, string> _dicSelectedClient;
        private EntityBuilding _SelectedBuilding;

        public VMAddUnchargeStep2()
        {
            listBuilding = Gloabal.ListBuilding;
            dicSelectedClient = new Dictionary<int, string>();
        }

        /// <summary>
        /// 客户编号 (one client)
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set { _strHouseCode = value; OnPropertyChanged("strHouseCode"); }
        }

        /// <summary>
        /// 选中的客户: client id → house code and name (some clients)
        /// </summary>
        public Dictionary<int, string> dicSelectedClient
        {
            get { return _dicSelectedClient; }
            set
            {
                _dicSelectedClient = value;
                OnPropertyChanged("dicSelectedClient");
                OnPropertyChanged("strSelectedClient");
            }
        }

        /// <summary>
        /// The chosen clients as one line of text
        /// </summary>
        public string strSelectedClient
        {
            get { return dicSelectedClient == null ? string.Empty : string.Join("，", dicSelectedClient.Values); }
        }

        /// <summary>
        /// 楼宇列表
        /// </summary>
        public List<EntityBuilding> listBuilding { get; set; }

        /// <summary>
        /// 选择的楼宇 (one building)
        /// </summary>
        public EntityBuilding SelectedBuilding
        {
            get { return _SelectedBuilding; }
            set { _SelectedBuilding = value; OnPropertyChanged("SelectedBuilding"); }
        }
    }
}
