using Model;

namespace Client.PrintTemplateManage.Views
{
    /// <summary>
    /// 设置纸张大小：a copy of the template's paper width and height, margins (cm) and pages per sheet.
    /// </summary>
    public class VMSetPaperSize : ViewModelBase
    {
        public VMSetPaperSize(EntityPrintTemplate objEntityPrintTemplate)
        {
            this.objEntityPrintTemplate = objEntityPrintTemplate;
        }

        public EntityPrintTemplate objEntityPrintTemplate { get; set; }
    }
}
