/*
 * Pairs one ViewUnCharge row with an IsSelected flag so the list can track a selection per row.
 * Both setters raise change notifications, so when the selection helpers in VMUnChargeMain flip
 * IsSelected in code, bound controls follow.
 */
using Model;

namespace Client.UnCharge.Views
{
    /// <summary>
    /// 挂账信息项
    /// </summary>
    public class ViewUnChargeEx : ModelBase
    {
        #region 字段和属性
        
        private ViewUnCharge _ViewUnCharge;
        /// <summary>
        /// 挂账信息
        /// </summary>
        public ViewUnCharge ViewUnCharge
        {
            get { return this._ViewUnCharge; }
            set { this._ViewUnCharge = value; OnPropertyChanged("ViewUnCharge"); }
        }
        
        private bool _IsSelected;
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return this._IsSelected; }
            set { this._IsSelected = value; OnPropertyChanged("IsSelected"); }
        }
        #endregion
    }
}
