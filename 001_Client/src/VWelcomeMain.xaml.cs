/*
 * Exposes the logged-in user's real name for the welcome panel to bind to.
 */
namespace Client
{
    public class VMWelcome
    {
        #region 属性

        /// <summary>
        /// 得到真实姓名
        /// </summary>
        public string strRealName
        {
            get { return Gloabal.LoginUser.strRealName; }
        }
        #endregion
    }
}
