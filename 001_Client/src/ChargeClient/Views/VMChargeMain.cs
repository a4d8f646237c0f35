/*
 * View model for the charge screen's current client. Assigning ClientInfo raises change
 * notifications for the client and the display name, then reloads the account balance from the
 * server. IsThisApartment starts true.
 */
using Model;
using System.Windows;
using System.Windows.Controls;

namespace Client.ChargeClient.Views
{
    public class VMChargeMain : ViewModelBase
    {
        EntityClient _ClientInfo;

        decimal _decClientAccount;
        bool _IsThisApartment;
        /// <summary>
        /// 构造函数
        /// </summary>
        public VMChargeMain()
           
        {
            IsThisApartment = true;
        }


        /// <summary>
        /// Returns empty text when no client is set, and 未录入 when the client has no name.
        /// </summary>
        public string strClientName
        {
            get
            {
                if (_ClientInfo == null)
                {
                    return string.Empty;
                }
                if (string.IsNullOrEmpty(_ClientInfo.strClientName))
                {
                    return "未录入";
                }
                return _ClientInfo.strClientName;
            }
        }

        /// <summary>
        /// 客户信息
        /// </summary>

        public EntityClient ClientInfo
        {
            get
            {
                return _ClientInfo;
            }
           
            set
            {
                _ClientInfo = value;
                OnPropertyChanged("ClientInfo");
                OnPropertyChanged("strClientName");
                // Runs after the two notifications, so a server call here runs on every
                // assignment, even when the same client is assigned again.
                RefreshClientAccount();

            }
        }
        /// <summary>
        /// 刷新客户账户余额
        /// </summary>
        public void RefreshClientAccount()
        {

            // No client means a balance of 0 with no server call.
            if (_ClientInfo == null)
            {
                decClientAccount = 0;
            }
            else
            {
                decClientAccount =
                Gloabal.ApartmentServer.ClientAccount_GetTotalAccountByClientID(_ClientInfo.intClientID);
            }

            // Raised here because the decClientAccount setter raises nothing. Assigning that
            // property directly does not update bindings.
            OnPropertyChanged("decClientAccount");
        }
        /// <summary>
        /// 客户账户余额
        /// </summary>
        public decimal decClientAccount
        {
            get { return _decClientAccount; }
            set { _decClientAccount = value; }
        }

        /// <summary>
        /// 是否当前小区客户
        /// </summary>
        public bool IsThisApartment
        {
            get { return _IsThisApartment; }
            // The setter raises no notification.
            set { _IsThisApartment = value; }
        }

    }
}
