/*
 * Holds the editable state of one charge batch. The constructor turns the batch's ticket-type text
 * into a code: 1 for print, 2 for hand, 3 for invoice. It also picks the cash way whose text
 * matches the batch's pay way. The three boolean properties let the view choose the ticket type,
 * and Save sends the batch ID, the chosen cash-way value, the ticket code and the batch's date,
 * serial number, memo and operator to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.CurrentReport.Views
{
    class VMEditChargeHistory
    {

        private int m_intChargeBatchID;

        public VMEditChargeHistory(int intChargeBatchID,ViewChargeBatchAndDetail objViewChargeBatchAndDetail)
        {
            m_intChargeBatchID = intChargeBatchID;
            this.objViewChargeBatchAndDetail = objViewChargeBatchAndDetail;
            this.listCashWay = Gloabal.listCashWay;


            string szTicketType = objViewChargeBatchAndDetail.objChargeBatchInfo.strTicketType;
            // The stored text is compared with each enum value's description; if none matches,
            // intTicketType keeps its default 0 and every blnTicketType property reads false.
            if (szTicketType == EntityChargeBatch.EnumTicketType.intTicketType_Hand.ToDescriptionString())
            {
                intTicketType = 2;
            }
            else if (szTicketType == EntityChargeBatch.EnumTicketType.intTicketType_Invoice.ToDescriptionString())
            {
                intTicketType = 3;
            }
            else if (szTicketType == EntityChargeBatch.EnumTicketType.intTicketType_Print.ToDescriptionString())
            {
                intTicketType = 1;
            }


            // Single throws unless exactly one cash way has text equal to the batch's pay way, so
            // the constructor fails on an unknown or duplicated pay way.
            SelectedCashWay = this.listCashWay.Single(c => c.strText == objViewChargeBatchAndDetail.objChargeBatchInfo.strPayWay);
        }


        public void Save()
        {
            // SelectedCashWay must be set here, since its intValue is read; the ticket code sent
            // is whatever the boolean properties or the constructor last stored.
            Gloabal.ApartmentServer.ChargeBatch_EditChargeBatch(this.m_intChargeBatchID, objViewChargeBatchAndDetail.objChargeBatchInfo.dtmOperateDate, this.SelectedCashWay.intValue, intTicketType, objViewChargeBatchAndDetail.objChargeBatchInfo.strPrintSn, objViewChargeBatchAndDetail.objChargeBatchInfo.strBatchMemo,objViewChargeBatchAndDetail.objChargeBatchInfo.strOperateMan);
        }

        /// <summary>
        /// 批记录和详细列表
        /// </summary>
        public ViewChargeBatchAndDetail objViewChargeBatchAndDetail { get; set; }

        /// <summary>
        /// 现金形式列表
        /// </summary>
        public List<EntityTextValueConfig> listCashWay { get; set; }


        /// <summary>
        /// 现金形式
        /// </summary>
        public EntityTextValueConfig SelectedCashWay { get; set; }


        /// <summary>
        /// 单据类型
        /// </summary>
        public int intTicketType;

        /// <summary>
        /// The setter only acts on true, so setting false leaves the code unchanged; choosing one
        /// ticket type makes the other two properties read false.
        /// </summary>
        public bool blnTicketType_Print
        {
            set
            {
                if (value)
                {
                    intTicketType = 1;
                }
            }
            get
            {
                return intTicketType == 1;
            }
        }

        public bool blnTicketType_Hand
        {
            set
            {
                if (value)
                {
                    intTicketType = 2;
                }
            }
            get
            {
                return intTicketType == 2;
            }
        }

        public bool blnTicketType_Invoice
        {
            set
            {
                if (value)
                {
                    intTicketType = 3;
                }
            }
            get
            {
                return intTicketType == 3;
            }
        }

    }
}
