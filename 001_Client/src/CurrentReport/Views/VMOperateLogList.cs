/*
 * View model for the operation log screen. Construction sets the default filters and loads the
 * list at once. Refresh sends the filter properties to the server and replaces listOperateLog.
 * Select-all, delete and Excel export all work on that loaded collection. The filter properties
 * raise no change notifications, so new filter values only take effect at the next Refresh.
 */
namespace Client.CurrentReport.Views
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using Client.Utility;
	using Model;
	using System.Collections.ObjectModel;
	using System.Windows;

  #region 操作日志

  /// <summary>
  /// 操作日志
  /// </summary>
  public class VMOperateLogList : ViewModelBase
  {
    public VMOperateLogList()
    {
      // Both dates start at the current moment, time of day included.
      this.dtmStartDate = DateTime.Now;
      this.dtmEndDate = DateTime.Now;
      this.listOperateType = new List<string>() { "全部", 
                                                    "收费项目",
                                                    "收费标准", 
                                                    "楼宇",
                                                    "客户", 
                                                    "客户收费标准",
                                                     "清空数据",
                                                    "修改操作时间",
                                                    "预打印",
                                                    "补打收据"
                                                  };
      // The default must match the first list entry exactly, because Refresh compares against this
      // literal to drop the type filter.
      strOperateType = "全部";
      // The server is queried during construction, so listOperateLog is filled before any binding
      // reads it.
      this.Refresh();
    }


    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
      string strType = this.strOperateType;
      if (this.strOperateType == "全部")
      {
        // The catch-all entry is sent as null rather than as its display text.
        strType = null;
      }
      this.listOperateLog = Model.EnumHelper.ToObservableCollection(
        Client.Gloabal.ApartmentServer.OperateLog_GetOperateLogList(Gloabal.intApartmentInfoID, this.dtmStartDate, this.dtmEndDate, strType, this.strOperateMan,this.strKeyWord));
      // Both properties are raised by hand because they have no notifying setters, and
      // intTotalCount is derived from the new list.
      this.OnPropertyChanged("listOperateLog");
      this.OnPropertyChanged("intTotalCount");
    }

    /// <summary>
    /// 全选或取消全选
    /// </summary>
    public void CheckAll(bool blnChecked)
    {
      foreach (var objViewOperateLog in this.listOperateLog)
      {
        objViewOperateLog.blnChecked = blnChecked;
      }
    }
    /// <summary>
    /// 删除被选中的
    /// </summary>
    public void DeleteSelected()
    {
      // Server rows are deleted first, then the local copy is pruned, using the same blnChecked
      // flags for both steps.
      Gloabal.ApartmentServer.OperateLog_DeleteByIDs(this.listOperateLog.Where(c => c.blnChecked).Select(c => c.intOperateLogID).ToList());
      // The loop runs backwards so that RemoveAt does not shift items that are still unvisited.
      // Going forwards with items 0 and 1 both checked, removing 0 moves item 1 into index 0 and
      // it would be skipped.
      for (int i = this.listOperateLog.Count - 1; i >= 0; i--)
      {
        if (this.listOperateLog[i].blnChecked)
        {
          this.listOperateLog.RemoveAt(i);
        }
      }
    }

    public void ExportExcel()
    {
      // Column names double as row keys below, so both sets of strings must stay identical.
      DataTable dt = new DataTable("操作日志");
      dt.Columns.Add("操作类型");
      dt.Columns.Add("操作人");
      dt.Columns.Add("操作时间");
      dt.Columns.Add("操作内容");
      DataRow dr;
      foreach (var i in this.listOperateLog)
      {
        dr = dt.NewRow();
        dr["操作类型"] = i.strOperateType;
        dr["操作人"] = i.strOperateMan;
        // The time format gives zero-padded 24-hour times down to the second.
        dr["操作时间"] = i.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss");
        dr["操作内容"] = i.strContent;
        dt.Rows.Add(dr);
      }

      ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
      objExcelUtility.SetDataTable(dt, null);
    }

    /// <summary>
    /// 删除是否可见
    /// </summary>
    public Visibility DeleteLinkVisibility
    {
      get
      {
        // The permission is checked on each read, and no change is raised, so a binding only sees
        // the value it read first.
        if (Gloabal.HaveAuth((int)Model.enumMenuAuthDetail.删除操作日志))
        {
          return Visibility.Visible;
        }
        else
        {
          return Visibility.Collapsed;
        }
      }
    }

    /// <summary>
    /// 条数统计
    /// </summary>
    public int intTotalCount
    {
      get
      {
        // This guards the case where the list has not been assigned.
        if (this.listOperateLog == null)
        {
          return 0;
        }
        return this.listOperateLog.Count;
      }
    }

    public DateTime? dtmStartDate
    {
      get;
      set;
    }

    public DateTime? dtmEndDate
    {
      get;
      set;
    }

    public string strOperateType
    {
      get;
      set;
    }

    public string strOperateMan
    {
      get;
      set;
    }

    public ObservableCollection<ViewOperateLog> listOperateLog
    {
      get;
      set;
    }

    public List<string> listOperateType
    {
      get;
      set;
    }

    public string strKeyWord
    {
      get;
      set;
    }

  }

  #endregion
}
