/*
 * Login view model: the form fills an EntityUserInfo with login name and password. ValidateUser
 * passes both to the server and returns its result, a full user record or null.
 */
using Model;
using DAL;

namespace Client.Views
{
    public class VMLogin : ViewModelBase
    {
        /// <summary>
        /// 输入的登录用户
        /// </summary>
        EntityUserInfo _InputUser;
        public VMLogin()
        {
            // Created up front so bindings to InputUser's fields never meet a null object.
            InputUser = new EntityUserInfo();
        }
        /// <summary>
        /// 输入的登录用户
        /// </summary>
        public EntityUserInfo InputUser
        {
            get { return _InputUser; }
            set { _InputUser = value; }
        }
        /// <summary>
        /// 验证用户
        /// 存在返回完整的用户信息，不存在返回null
        /// </summary>
        /// <returns></returns>
        public EntityUserInfo ValidateUser()
        {
           
            // Name and password are sent exactly as entered, with no trimming or empty check here.
            return Gloabal.ApartmentServer.UserInfo_Validate(InputUser.strLoginName, InputUser.strPwd);
        }
    }
}
