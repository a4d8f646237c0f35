/*
 * Loads one client's detail once, in the constructor, through the apartment server, and sums that
 * client's account balances for display.
 */
using System.Linq;
using Model;

namespace Client.CommonForm.Views
{
    public class VMClientDetail
    {
        public VMClientDetail(int intClientID)
        {
            this.objViewClientDetail = Gloabal.ApartmentServer.Client_GetViewClientDetail(intClientID);
        }
        public decimal decTotalClientAccount
        {
            get
            {
                // A null detail or null account list gives 0 instead of throwing. For example,
                // accounts of 100 and -30 sum to 70.
                if (objViewClientDetail == null || objViewClientDetail.listClientAccount == null)
                {
                    return 0;
                }
                return objViewClientDetail.listClientAccount.Sum(c => c.decAccount);
            
            }
        }
        #region 属性
        public ViewClientDetail objViewClientDetail { get; set; }
        #endregion
    }
}
