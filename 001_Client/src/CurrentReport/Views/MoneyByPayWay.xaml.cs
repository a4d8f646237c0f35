/*
 * Carries one cell of the by-pay-way report: the day, pay-way ID and amount that a cell's
 * hyperlink passes to its click handler.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using Model;

namespace Client.CurrentReport.Views
{
    public class MoneyByPayWay_Content
    {
        public DateTime? dtmOperateDay;
        public int intPayWayID;
        public decimal decChargeMoney { get; set; }
        public string strOperateMan;
    }
}
