using System.Collections.Generic;
using System.ServiceModel;
using Model;

namespace Client.CustomerService.Views
{
    public class VMServiceSentence
    {
        EntityTextValueConfig.EnumConfigType m_enumConfigType;

        /// <summary>
        /// Loads the phrases of one config type for the current apartment; a null reply becomes an
        /// empty list so Save and callers can iterate without checks.
        /// </summary>
        public VMServiceSentence(EntityTextValueConfig.EnumConfigType enumConfigType)
        {
            m_enumConfigType = enumConfigType;

            this.listSentence = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(enumConfigType
                ,Gloabal.intApartmentInfoID);

            if (this.listSentence == null)
            {
                this.listSentence = new List<EntityTextValueConfig>();
            }
        }

        public void Save()
        {
            // Stamps type and apartment on every entry, including newly added ones, before the
            // whole list is sent in one update.
            this.listSentence.ForEach(c => c.intConfigType = (int)m_enumConfigType);
            this.listSentence.ForEach(c => c.intApartmentInfoID = Gloabal.intApartmentInfoID);

            // 更新的所有数据
            Gloabal.ApartmentServer.TextValueConfig_UpdateTextValueConfigList(this.listSentence
                , Gloabal.intApartmentInfoID);
        }

        public List<EntityTextValueConfig> listSentence { get; set; }
    }
}
