/*
 * View model for sending one text message to a set of clients, given as id/name pairs. Setting the
 * text raises change notices for the length and OK-button properties, because both are computed
 * from it. SendMsg passes the logged-in user's real name, the apartment id, the client ids and the
 * text to the server, and returns the server's string result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Service;
using System.Windows;


namespace Client.ClientManage.Views
{
    public class VMSendClientMsg : ViewModelBase
    {
        public VMSendClientMsg(List<KeyValuePair<int, string>> listClientInput)
        {
            ListClient = listClientInput;
        }

        #region 属性

        public string strMsgContent
        {
            get { return this._strMsgContent; }
            set
            {
                _strMsgContent = value;
                // Only the derived properties are announced here; the setter raises no notice for
                // strMsgContent itself.
                OnPropertyChanged("intMsgLength");
                OnPropertyChanged("blnOKButtonEnable");
            }
        }
        private string _strMsgContent;

        public List<KeyValuePair<int, string>> ListClient { get; set; }

        public int intMsgLength
        {
            get
            {
                if (strMsgContent == null)
                    return 0;
                else return strMsgContent.Length;
            }
        }

        public bool blnOKButtonEnable
        {
            get
            {
                // True only for non-null, non-empty text, so text made only of spaces still
                // enables the button.
                if (strMsgContent == null)
                {
                    return false;
                }
                else if (strMsgContent.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public string ClientInfo
        {
            get
            {
                string strReturn = "";
                for (int i = 0; i < ListClient.Count; i++)
                {
                    // At most ten names are listed. With 12 clients the result is ten names, then
                    // 等, then 共12个客户.
                    if (i== 10)
                    {
                        strReturn += "等";
                        break;
                    }

                    strReturn += ListClient[i].Value + " ";

                }
                strReturn += string.Format("共{0}个客户", ListClient.Count);


                return strReturn;
            }
        }

        #endregion



        public string SendMsg()
        {

            // The server receives only the Key of each pair, so the names are used for display
            // alone.
            return Gloabal.ApartmentServer.Client_SendCommonMsg(Gloabal.LoginUser.strRealName, Gloabal.intApartmentInfoID, ListClient.Select(c => c.Key).ToList(), strMsgContent);
        }









    }

}
