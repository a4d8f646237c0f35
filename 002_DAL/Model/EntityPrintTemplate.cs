/*
 * Holds one TblPrintTemplate row: a template name, the names of its sample-data XML and XSLT
 * files, the paper width, height and left/top margins, and how many pages are merged onto one
 * sheet. Setters store a value and notify ModelBase only when it changes. File names are kept as
 * given, and sizes or the merge count are not range-checked.
 */
namespace Model
{
    /// <summary>
    /// 打印模板：the sample-data XML and the XSLT (server file names, PrintTemplate_DownLoadFile) plus the paper
    /// size and margins in centimetres. Known ids: 1 收据 (charge receipt), 3 派工单 (dispatch ticket).
    /// </summary>
    public class EntityPrintTemplate : ModelBase
    {
        /// <summary>
        /// Hands "TblPrintTemplate" and "intPrintTemplateID" to ModelBase. The second string must
        /// keep matching the id property's name.
        /// </summary>
        public EntityPrintTemplate() : base("TblPrintTemplate", "intPrintTemplateID") { }

        private int _intPrintTemplateID;
        private string _strTemplateName;
        private string _strXmlFileName;
        private string _strXsltFileName;
        /// <summary>
        /// These are non-nullable decimals that start at 0, so a new template has zero size and
        /// margins until assigned.
        /// </summary>
        private decimal _decWidth;
        private decimal _decHeight;
        private decimal _decLeft;
        private decimal _decTop;
        /// <summary>
        /// Also starts at 0. Any int is accepted, including 0 or a negative count.
        /// </summary>
        private int _intMergepageCount;

        public int intPrintTemplateID
        {
            get { return _intPrintTemplateID; }
            set
            {
                // An unchanged id returns without raising an event.
                if (_intPrintTemplateID != value)
                {
                    _intPrintTemplateID = value;
                    base.OnPropertyChanged("intPrintTemplateID");
                }
            }
        }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string strTemplateName
        {
            get { return _strTemplateName; }
            set
            {
                if (_strTemplateName != value)
                {
                    _strTemplateName = value;
                    base.OnPropertyChanged("strTemplateName");
                }
            }
        }

        /// <summary>
        /// 样例数据文件名 (ends in ".xml")
        /// </summary>
        public string strXmlFileName
        {
            get { return _strXmlFileName; }
            set
            {
                // File names are compared ordinally and case-sensitively, so "A.xml" over "a.xml"
                // counts as a change.
                if (_strXmlFileName != value)
                {
                    _strXmlFileName = value;
                    base.OnPropertyChanged("strXmlFileName");
                }
            }
        }

        /// <summary>
        /// 模板文件名 (ends in ".xslt")
        /// </summary>
        public string strXsltFileName
        {
            get { return _strXsltFileName; }
            set
            {
                // Nothing here checks the ".xslt" ending; any string, null included, is stored.
                if (_strXsltFileName != value)
                {
                    _strXsltFileName = value;
                    base.OnPropertyChanged("strXsltFileName");
                }
            }
        }

        /// <summary>
        /// 纸张宽度 (cm)
        /// </summary>
        public decimal decWidth
        {
            get { return _decWidth; }
            set
            {
                // Decimal equality ignores scale, so 21.0 over a stored 21 is equal: the stored
                // value and its scale stay and nothing is raised.
                if (_decWidth != value)
                {
                    _decWidth = value;
                    base.OnPropertyChanged("decWidth");
                }
            }
        }

        /// <summary>
        /// 纸张高度 (cm)
        /// </summary>
        public decimal decHeight
        {
            get { return _decHeight; }
            set
            {
                if (_decHeight != value)
                {
                    _decHeight = value;
                    base.OnPropertyChanged("decHeight");
                }
            }
        }

        /// <summary>
        /// 左边距 (cm)
        /// </summary>
        public decimal decLeft
        {
            get { return _decLeft; }
            set
            {
                if (_decLeft != value)
                {
                    _decLeft = value;
                    base.OnPropertyChanged("decLeft");
                }
            }
        }

        /// <summary>
        /// 上边距 (cm)
        /// </summary>
        public decimal decTop
        {
            get { return _decTop; }
            set
            {
                if (_decTop != value)
                {
                    _decTop = value;
                    base.OnPropertyChanged("decTop");
                }
            }
        }

        /// <summary>
        /// 每张纸合并打印的页数
        /// </summary>
        public int intMergepageCount
        {
            get { return _intMergepageCount; }
            set
            {
                if (_intMergepageCount != value)
                {
                    // The literal name passed below must match this property's name, including its
                    // "Mergepage" spelling.
                    _intMergepageCount = value;
                    base.OnPropertyChanged("intMergepageCount");
                }
            }
        }
    }
}
