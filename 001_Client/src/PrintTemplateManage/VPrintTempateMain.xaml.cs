/*
 * Drives a WPF screen for editing print templates, with a view model as its DataContext and click
 * handlers that read and write the selected template's XML data and XSLT text. Import handlers
 * load a file's text into that template, and save-as handlers write it out under a dated file
 * name. The paper-size handler edits the layout values through a dialog. Preview and print both
 * check that XML and XSLT are non-empty, write them to fixed temporary files, run the XSLT into
 * tmpoutput.xml, and then build a PrintXml from the template's width, height, left, top and
 * merge-page count.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Service;
using Model;
using Client.PrintTemplateManage.Views;
using System.IO;
using System.Xml.Xsl;

namespace Client.PrintTemplateManage
{
    /// <summary>
    /// VPrintTempateMain.xaml 的交互逻辑
    /// </summary>
    public partial class VPrintTempateMain : UserControl
    {
        /// <summary>
        /// ViewModel对象
        /// </summary>
        private VMPrintTempateMain _View = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public VPrintTempateMain()
        {
            // InitializeComponent runs first so that named elements such as popPrinter exist. The
            // view model is then assigned as DataContext so that the XAML bindings resolve against
            // it.
            InitializeComponent();

            _View = new VMPrintTempateMain(); //创建ViewModel对象
            this.DataContext = _View;//设置DataContext
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkPreview_Click(object sender, RoutedEventArgs e)
        {
            //[1]检查数据
            if (string.IsNullOrEmpty(_View.SelectedTemplate.strXmlContent))
            {
                System.Windows.Forms.MessageBox.Show("数据文件内容不能为空", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            if (string.IsNullOrEmpty(_View.SelectedTemplate.strXsltContent))
            {
                System.Windows.Forms.MessageBox.Show("模板文件内容不能为空", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            //用模板转换xml
            System.IO.File.WriteAllText("tmpdata.xml", _View.SelectedTemplate.strXmlContent);
            System.IO.File.WriteAllText("tmp.xslt", _View.SelectedTemplate.strXsltContent);
            // Both texts go to disk first because Load and Transform take file paths. The relative
            // names resolve against the current directory, and each run overwrites the files from
            // the last one. A malformed stylesheet or XML document throws from Load or Transform,
            // and this handler does not catch it.
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load("tmp.xslt");
            transform.Transform("tmpdata.xml", "tmpoutput.xml");
            //预览
            PrintXml InstXml = new PrintXml(_View.SelectedTemplate.EntityPrintTemplate.decWidth, _View.SelectedTemplate.EntityPrintTemplate.decHeight, _View.SelectedTemplate.EntityPrintTemplate.decLeft, _View.SelectedTemplate.EntityPrintTemplate.decTop,
                _View.SelectedTemplate.EntityPrintTemplate.intMergepageCount);
            // PrintXml is given only the five layout values from the entity. This handler differs
            // from linkPrint_Click only in calling PreView instead of Print.
            InstXml.PreView();
        }

        private void linkSaveTemplate_Click(object sender, RoutedEventArgs e)
        {
            // The success message appears only if SaveXmlAndXslt returns without throwing.
            _View.SaveXmlAndXslt();
            System.Windows.Forms.MessageBox.Show("保存成功");
        }

        /// <summary>
        /// 导入Xslt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkImportXslt_Click(object sender, RoutedEventArgs e)
        {

            System.Windows.Forms.OpenFileDialog diaSaveFile = new System.Windows.Forms.OpenFileDialog();
            diaSaveFile.Filter = "模板文件 (*.xslt)|*.xslt";
            diaSaveFile.RestoreDirectory = true;
            if (diaSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The whole file text replaces the template's XSLT content, and cancelling the
                // dialog leaves that content unchanged. ReadAllText honours a byte-order mark and
                // otherwise reads the file as UTF-8.
                _View.SelectedTemplate.strXsltContent = System.IO.File.ReadAllText(diaSaveFile.FileName);
            }
        }

        /// <summary>
        /// 模板另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkTemplatSaveAs_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog diaSaveFile = new System.Windows.Forms.SaveFileDialog();
            diaSaveFile.Filter = "模板文件 (*.xslt)|*.xslt";
            string strCurFile = _View.SelectedTemplate.EntityPrintTemplate.strXsltFileName;
            // The stored name is assumed to end in ".xslt", and exactly five characters are cut
            // from its end. For example, "label.xslt" becomes "label", and today's date in
            // yyyyMMdd form plus ".xslt" are appended. A stored name shorter than five characters
            // makes Substring throw.
            diaSaveFile.FileName = string.Format("{0}{1:yyyyMMdd}.xslt", strCurFile.Substring(0, strCurFile.Length - 5), DateTime.Now);
            diaSaveFile.RestoreDirectory = true;
            if (diaSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // This writes the XSLT text as it stands in the view model, which may differ from
                // the file it was loaded from.
                System.IO.File.WriteAllText(diaSaveFile.FileName, _View.SelectedTemplate.strXsltContent);
            }
        }

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkXmlSaveAs_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog diaSaveFile = new System.Windows.Forms.SaveFileDialog();
            diaSaveFile.Filter = "数据文件 (*.xml)|*.xml";
            string strCurFile = _View.SelectedTemplate.EntityPrintTemplate.strXmlFileName;
            // Four characters are cut from the end, which fits a ".xml" suffix. For example,
            // "data.xml" becomes "data" followed by today's date in yyyyMMdd form and ".xml".
            diaSaveFile.FileName = string.Format("{0}{1:yyyyMMdd}.xml", strCurFile.Substring(0, strCurFile.Length - 4), DateTime.Now);
            diaSaveFile.RestoreDirectory = true;
            if (diaSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.File.WriteAllText(diaSaveFile.FileName, _View.SelectedTemplate.strXmlContent);
            }
        }

        /// <summary>
        /// 导入XML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkImportXml_Click(object sender, RoutedEventArgs e)
        {

            System.Windows.Forms.OpenFileDialog diaSaveFile = new System.Windows.Forms.OpenFileDialog();
            diaSaveFile.Filter = "数据文件 (*.xml)|*.xml";
            diaSaveFile.RestoreDirectory = true;
            if (diaSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The imported text replaces the XML data wholesale, and cancelling the dialog
                // leaves it unchanged.
                _View.SelectedTemplate.strXmlContent = System.IO.File.ReadAllText(diaSaveFile.FileName);
            }
        }

        /// <summary>
        /// 设置纸张大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkSetPaperSize_Click(object sender, RoutedEventArgs e)
        {
            // The dialog gets a new EntityPrintTemplate filled from the selected one, so its edits
            // cannot reach the selected template unless they are copied back below.
            VSetPaperSize window = new VSetPaperSize(
                new EntityPrintTemplate()
                {
                    strTemplateName=_View.SelectedTemplate.EntityPrintTemplate.strTemplateName,
                    decHeight=_View.SelectedTemplate.EntityPrintTemplate.decHeight,
                    decWidth=_View.SelectedTemplate.EntityPrintTemplate.decWidth,
                    decLeft=_View.SelectedTemplate.EntityPrintTemplate.decLeft,
                    decTop=_View.SelectedTemplate.EntityPrintTemplate.decTop,
                    intMergepageCount=_View.SelectedTemplate.EntityPrintTemplate.intMergepageCount
                });
            // ShowDialog returns a nullable bool, so both false and null count as a cancel and
            // leave the template untouched. On confirmation, only the five layout values are
            // copied back, not the template name, and SaveCurTemplate runs after all of them are
            // set.
            if (window.ShowDialog() == true)
            {
                _View.SelectedTemplate.EntityPrintTemplate.decHeight = window._View.objEntityPrintTemplate.decHeight;
                _View.SelectedTemplate.EntityPrintTemplate.decWidth = window._View.objEntityPrintTemplate.decWidth;
                _View.SelectedTemplate.EntityPrintTemplate.decLeft = window._View.objEntityPrintTemplate.decLeft;
                _View.SelectedTemplate.EntityPrintTemplate.decTop = window._View.objEntityPrintTemplate.decTop;
                _View.SelectedTemplate.EntityPrintTemplate.intMergepageCount = window._View.objEntityPrintTemplate.intMergepageCount;
                _View.SaveCurTemplate();
            }
        }

        /// <summary>
        /// 打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkPrinter_Click(object sender, RoutedEventArgs e)
        {
            // The same link both opens and closes the printer popup.
            popPrinter.IsOpen = !popPrinter.IsOpen;
        }

        private void rbPrinter_Click(object sender, RoutedEventArgs e)
        {
            RadioButton rbCur = sender as RadioButton;
            // Each radio button's content is an entry of listPrinter: "默认打印机" or a printer name as
            // the system reports it.
            _View.strPrinter= rbCur.Content.ToString();
            // The popup is open while a radio button can be clicked, so this toggle closes it once
            // a printer is chosen.
            popPrinter.IsOpen = !popPrinter.IsOpen;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkPrint_Click(object sender, RoutedEventArgs e)
        {
            //[1]检查数据
            if (string.IsNullOrEmpty(_View.SelectedTemplate.strXmlContent))
            {
                System.Windows.Forms.MessageBox.Show("数据文件内容不能为空", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            if (string.IsNullOrEmpty(_View.SelectedTemplate.strXsltContent))
            {
                System.Windows.Forms.MessageBox.Show("模板文件内容不能为空", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            //用模板转换xml
            System.IO.File.WriteAllText("tmpdata.xml", _View.SelectedTemplate.strXmlContent);
            System.IO.File.WriteAllText("tmp.xslt", _View.SelectedTemplate.strXsltContent);
            // This follows the same temporary-file and transform sequence as the preview handler,
            // with the same fixed file names.
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load("tmp.xslt");
            transform.Transform("tmpdata.xml", "tmpoutput.xml");
            //打印
            PrintXml InstXml = new PrintXml(_View.SelectedTemplate.EntityPrintTemplate.decWidth, _View.SelectedTemplate.EntityPrintTemplate.decHeight, _View.SelectedTemplate.EntityPrintTemplate.decLeft, _View.SelectedTemplate.EntityPrintTemplate.decTop,
                _View.SelectedTemplate.EntityPrintTemplate.intMergepageCount);
            // Print replaces PreView here. The chosen strPrinter is held on the view model and is
            // not passed to this constructor.
            InstXml.Print();
        }
    }
}
