/*
 * Loads the licence-key information once, in the constructor, for display, and the serial-number
 * field is always kept hidden.
 */
using Model;
using System.ServiceModel;
using System.Windows;
namespace Client.SystemSetting.Views
{
    /// <summary>
    /// 软件信息
    /// </summary>
    public class VMSoftWareInfo
    {
        public VMSoftWareInfo()
        {
            objEntityDogInfo = Gloabal.ApartmentServer.ApartmentInfo_GetDogInfo();



            
        }



        #region 属性

        private EntityDogInfo objEntityDogInfo_;
        public EntityDogInfo objEntityDogInfo
        {
            get { return objEntityDogInfo_; }
            set { objEntityDogInfo_ = value; }
        }
        /// <summary>
        /// 显示序列号
        /// </summary>
        public Visibility blnSerial
        {
            get
            {
                // Fixed value: the serial number is hidden whatever the key information holds.
                return Visibility.Hidden;
            }
        }
        #endregion
    }
}
