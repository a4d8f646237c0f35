/*
 * Holds one TblReviewCustomerService row, the follow-up of one service record: the service id, a
 * grade value, the review time, the reviewer and the review text. Each setter stores and notifies
 * ModelBase only when the value changes. No check links the review to an existing service record
 * or limits the grade.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客服回访 (TblReviewCustomerService): the review (follow-up call) of one service request.
    /// </summary>
    public class EntityReviewCustomerService : ModelBase
    {
        /// <summary>
        /// Hands "TblReviewCustomerService" and "intReviewCustomerServiceID" to ModelBase, the
        /// latter naming the id property.
        /// </summary>
        public EntityReviewCustomerService() : base("TblReviewCustomerService", "intReviewCustomerServiceID") { }

        private int _intReviewCustomerServiceID;
        private int _intCustomerServiceID;
        /// <summary>
        /// Not nullable, so an unset grade reads 0 and can't be told apart here from a grade whose
        /// config value is 0.
        /// </summary>
        private int _intReviewGrade;
        /// <summary>
        /// Starts as DateTime.MinValue until a review time is assigned.
        /// </summary>
        private DateTime _dtmReviewTime;
        private string _strReviewPerson;
        private string _strReviewContent;

        /// <summary>
        /// 回访记录ID
        /// </summary>
        public int intReviewCustomerServiceID
        {
            get { return _intReviewCustomerServiceID; }
            set
            {
                if (_intReviewCustomerServiceID != value)
                {
                    _intReviewCustomerServiceID = value;
                    base.OnPropertyChanged("intReviewCustomerServiceID");
                }
            }
        }

        /// <summary>
        /// 客服记录ID
        /// </summary>
        public int intCustomerServiceID
        {
            get { return _intCustomerServiceID; }
            set
            {
                if (_intCustomerServiceID != value)
                {
                    _intCustomerServiceID = value;
                    base.OnPropertyChanged("intCustomerServiceID");
                }
            }
        }

        /// <summary>
        /// 客户满意度：the intValue of a review-grade config
        /// </summary>
        public int intReviewGrade
        {
            get { return _intReviewGrade; }
            set
            {
                if (_intReviewGrade != value)
                {
                    _intReviewGrade = value;
                    base.OnPropertyChanged("intReviewGrade");
                }
            }
        }

        /// <summary>
        /// 回访时间
        /// </summary>
        public DateTime dtmReviewTime
        {
            get { return _dtmReviewTime; }
            set
            {
                // DateTime != compares ticks only, so a change of Kind alone is not stored.
                if (_dtmReviewTime != value)
                {
                    _dtmReviewTime = value;
                    base.OnPropertyChanged("dtmReviewTime");
                }
            }
        }

        /// <summary>
        /// 回访人
        /// </summary>
        public string strReviewPerson
        {
            get { return _strReviewPerson; }
            set
            {
                // Ordinal comparison: a reviewer name differing only in letter case counts as a
                // change.
                if (_strReviewPerson != value)
                {
                    _strReviewPerson = value;
                    base.OnPropertyChanged("strReviewPerson");
                }
            }
        }

        /// <summary>
        /// 回访内容（跟进情况）
        /// </summary>
        public string strReviewContent
        {
            get { return _strReviewContent; }
            set
            {
                if (_strReviewContent != value)
                {
                    // Assigning "" over null content notifies, since the two strings differ.
                    _strReviewContent = value;
                    base.OnPropertyChanged("strReviewContent");
                }
            }
        }
    }
}
