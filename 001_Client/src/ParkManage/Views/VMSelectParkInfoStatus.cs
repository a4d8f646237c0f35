/*
 * Builds a checklist of park-info status options. The constructor fetches the configured options
 * and wraps each one in an EntityTextValueConfigExt that starts unchecked, so a view can bind a
 * check box per option.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using Model;

namespace Client.ParkManage.Views
{
    public class VMSelectParkInfoStatus
    {
        private List<EntityTextValueConfigExt> _listParkInfoStatus;
        public VMSelectParkInfoStatus()
        {
            this.listParkInfoStatus = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.ParkInfoStatus).Select(c => new EntityTextValueConfigExt() { EntityTextValueConfig = c, blnIsChecked = false }).ToList();
        }

        #region 成员

        public List<EntityTextValueConfigExt> listParkInfoStatus
        {
            get { return _listParkInfoStatus; }
            set { _listParkInfoStatus = value; }
        }

        #endregion
    }

    /// <summary>
    /// Pairs one configuration option with a checked flag; the setters raise no change
    /// notification.
    /// </summary>
    public class EntityTextValueConfigExt
    {
        EntityTextValueConfig _EntityTextValueConfig;

        public EntityTextValueConfig EntityTextValueConfig
        {
            get { return _EntityTextValueConfig; }
            set { _EntityTextValueConfig = value; }
        }
        bool _blnIsChecked;

        public bool blnIsChecked
        {
            get { return _blnIsChecked; }
            set { _blnIsChecked = value; }
        }
         

    }
}
