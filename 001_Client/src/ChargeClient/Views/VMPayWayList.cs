using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Model;
using DAL;


namespace Client.ChargeClient.Views
{
    public class VMPayWayList : ViewModelBase
    {
        public VMPayWayList()
        {
            // Starts from the cached list in Gloabal.listCashWay without calling the server.
            listPayWay = EnumHelper.ToObservableCollection(Gloabal.listCashWay);
        }


        /// <summary>
        /// Reloads the payment methods from the server and writes them back to Gloabal.listCashWay,
        /// so the cache matches the server list. The setter raises no change event, so the
        /// notification is sent here.
        /// </summary>
        public void Refresh()
        {
            listPayWay = EnumHelper.ToObservableCollection(Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.CashWay, null));
            Gloabal.listCashWay = listPayWay.ToList();
            this.OnPropertyChanged("listPayWay");
        }

        /// <summary>
        /// An empty result means the server deleted the method, and only then is the local row
        /// removed (and Gloabal.listCashWay updated, which the charge screens read). Any other text is returned to the caller as the message.
        /// </summary>
        public string DeletePayWay(int intTextValueID)
        {
            string strResult=Gloabal.ApartmentServer.TextValueConfig_DeleteByTextValueConfigID(intTextValueID);
            if (string.IsNullOrEmpty(strResult))
            {
                listPayWay.Remove(listPayWay.Single(c => c.intTextValueID == intTextValueID));
                Gloabal.listCashWay = listPayWay.ToList();
                return string.Empty;
            }
            else
                return strResult;
        }

        ObservableCollection<EntityTextValueConfig> _listPayWay;
        /// <summary>
        /// 显示的费用列表
        /// </summary>
        public ObservableCollection<EntityTextValueConfig> listPayWay
        {
            get { return _listPayWay; }
            set { _listPayWay = value; }
        }
    }
}
