/*
 * Holds the editable list of stock sentences of one config type for the current apartment. The
 * list is loaded from the server at construction, and the loaded IDs are recorded. Save stamps the
 * type and apartment on each entry and sends the whole list. If the list was emptied, Save deletes
 * the recorded IDs one by one instead.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Model;

namespace Client.CustomerService.Views
{
    public class VMServiceSentence
    {
        EntityTextValueConfig.EnumConfigType m_enumConfigType;
        /// <summary>
        /// Captured once at load and used only when Save finds the list empty.
        /// </summary>
        List<int> m_listLoadedID;

        public VMServiceSentence(EntityTextValueConfig.EnumConfigType enumConfigType)
        {
            m_enumConfigType = enumConfigType;

            this.listSentence = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(enumConfigType
                ,Gloabal.intApartmentInfoID);

            // A null server result becomes an empty list, so ConvertAll and Save can run on it.
            if (this.listSentence == null)
            {
                this.listSentence = new List<EntityTextValueConfig>();
            }
            m_listLoadedID = this.listSentence.ConvertAll(c => c.intTextValueID);
        }

        public void Save()
        {
            // Covers entries added after load too, which would otherwise lack type and apartment.
            this.listSentence.ForEach(c => c.intConfigType = (int)m_enumConfigType);
            this.listSentence.ForEach(c => c.intApartmentInfoID = Gloabal.intApartmentInfoID);
            // The server takes the list's type from its entries, so an emptied list changes nothing there: its
            // entries are deleted one by one.
            if (this.listSentence.Count == 0)
            {
                m_listLoadedID.ForEach(c => Gloabal.ApartmentServer.TextValueConfig_DeleteByTextValueConfigID(c));
                return;
            }

            // 更新的所有数据
            Gloabal.ApartmentServer.TextValueConfig_UpdateTextValueConfigList(this.listSentence
                , Gloabal.intApartmentInfoID);
        }

        /// <summary>
        /// Replacing the list after construction leaves the loaded IDs unchanged.
        /// </summary>
        public List<EntityTextValueConfig> listSentence { get; set; }
    }
}
