/*
 * Shows a print document in a WinForms print preview with a button bar for printing, closing and
 * paging. The caller passes in the page count, and the preview does not count the pages itself.
 * ShowPage is the one place that changes the page: it moves the preview, rewrites the page label
 * and enables or disables the two paging buttons. The constructor calls it once, and the paging
 * buttons call it again with the current start page plus or minus one.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Client.PrintTemplateManage
{
    /// <summary>
    /// 打印预览：shows the pages of a print document; 打印 closes it with OK (the caller then prints), 关闭 with
    /// Cancel.
    /// </summary>
    public class FormPreview : Form
    {
        /// <summary>
        /// Fills the form and draws the pages of the document it is given.
        /// </summary>
        private PrintPreviewControl ctlPreview;
        private Button btnPrint;
        private Button btnClose;
        private Button btnPrevPage;
        private Button btnNextPage;
        private Label lblPage;
        /// <summary>
        /// Total pages as given by the caller, kept at least 1; it sets the label's total and the
        /// last page the next button can reach.
        /// </summary>
        private int m_intPageCount;

        public FormPreview(PrintDocument objPrintDocument, int intPageCount)
        {
            // A count of 0 or less becomes 1, so the label reads 第1页/共1页 and both paging buttons
            // start disabled.
            m_intPageCount = intPageCount < 1 ? 1 : intPageCount;

            this.Text = "打印预览";
            this.Width = 900;
            this.Height = 650;
            this.StartPosition = FormStartPosition.CenterScreen;

            ctlPreview = new PrintPreviewControl();
            ctlPreview.Dock = DockStyle.Fill;
            // AutoZoom scales each page to fit the control as the form is resized.
            ctlPreview.AutoZoom = true;
            ctlPreview.Document = objPrintDocument;

            FlowLayoutPanel panelButtons = new FlowLayoutPanel();
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 36;

            btnPrint = new Button() { Text = "打印", Width = 80 };
            btnPrint.Click += new EventHandler(btnPrint_Click);
            btnClose = new Button() { Text = "关闭", Width = 80 };
            btnClose.Click += new EventHandler(btnClose_Click);
            btnPrevPage = new Button() { Text = "上一页", Width = 80 };
            btnPrevPage.Click += new EventHandler(btnPrevPage_Click);
            btnNextPage = new Button() { Text = "下一页", Width = 80 };
            btnNextPage.Click += new EventHandler(btnNextPage_Click);
            lblPage = new Label() { AutoSize = true, Padding = new Padding(0, 8, 0, 0) };

            panelButtons.Controls.Add(btnPrint);
            panelButtons.Controls.Add(btnClose);
            panelButtons.Controls.Add(btnPrevPage);
            panelButtons.Controls.Add(btnNextPage);
            panelButtons.Controls.Add(lblPage);

            // The Fill control is added before the Top panel, so the panel is docked first and the
            // preview takes only the space left under it; swapping the two Adds would let the
            // preview run under the button bar.
            this.Controls.Add(ctlPreview);
            this.Controls.Add(panelButtons);
            // Enter runs the print handler and Esc runs the close handler.
            this.AcceptButton = btnPrint;
            this.CancelButton = btnClose;

            // Sets the first page, the label and the button states before the form is shown.
            ShowPage(0);
        }

        /// <summary>
        /// StartPage is zero-based and the label one-based; with 3 pages, ShowPage(2) shows 第3页/共3页
        /// with previous enabled and next disabled, and because a disabled button can't be clicked,
        /// the page stays within 0 to count−1.
        /// </summary>
        private void ShowPage(int intPage)
        {
            ctlPreview.StartPage = intPage;
            lblPage.Text = string.Format("第{0}页/共{1}页", intPage + 1, m_intPageCount);
            btnPrevPage.Enabled = intPage > 0;
            btnNextPage.Enabled = intPage < m_intPageCount - 1;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            ShowPage(ctlPreview.StartPage - 1);
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            ShowPage(ctlPreview.StartPage + 1);
        }
    }
}
