/*
 * Backs the print-template screen: it exposes the global template list with one selected entry,
 * lists the printers to choose from and saves edits through Gloabal.ApartmentServer. Each save
 * sends the content or template data to the server first. It then writes the same values into the
 * entry of Gloabal.ListPrintTemplate whose intPrintTemplateID matches the selection. The printer
 * choice is written straight to Gloabal.Printer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Client.PrintTemplateManage.Views
{
    class VMPrintTempateMain : ViewModelBase
    {
        private EntityPrintTemplateExt _SelectedTemplate;
        public List<EntityPrintTemplateExt> listPrintTemplate { get; set; }
        public string _strPrinter;
        public List<string> listPrinter { get; set; }

        public VMPrintTempateMain()
        {
            listPrintTemplate = Gloabal.ListPrintTemplate;
            // First throws if the global template list is empty, so this view model needs at least
            // one template to exist.
            SelectedTemplate = listPrintTemplate.First();

            strPrinter = Gloabal.Printer;

            listPrinter = new List<string>();
            // A fixed label goes first, so listPrinter holds one more entry than there are
            // installed printers, and entry i + 1 matches InstalledPrinters[i].
            listPrinter.Add("默认打印机");
            for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
            {
                listPrinter.Add(System.Drawing.Printing.PrinterSettings.InstalledPrinters[i]);
            }
        }
        public EntityPrintTemplateExt SelectedTemplate
        {
            get
            {
                return _SelectedTemplate;
            }
            set
            {
                _SelectedTemplate = value;
                OnPropertyChanged("SelectedTemplate");
            }
        }

        public void SaveXmlAndXslt()
        {
            Gloabal.ApartmentServer.PrintTemplate_SaveFile(SelectedTemplate.EntityPrintTemplate.strXmlFileName, SelectedTemplate.strXmlContent);
            Gloabal.ApartmentServer.PrintTemplate_SaveFile(SelectedTemplate.EntityPrintTemplate.strXsltFileName, SelectedTemplate.strXsltContent);

            // Single finds the cached entry by ID and throws if none or several match. The lookup
            // runs separately for each copied field.
            Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == SelectedTemplate.EntityPrintTemplate.intPrintTemplateID).strXmlContent = SelectedTemplate.strXmlContent;
            Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == SelectedTemplate.EntityPrintTemplate.intPrintTemplateID).strXsltContent = SelectedTemplate.strXsltContent;
        }

        public void SaveCurTemplate()
        {
            Gloabal.ApartmentServer.PrintTemplate_SaveTemplate(SelectedTemplate.EntityPrintTemplate);
            // The cached entry is given the same EntityPrintTemplate object that was just sent to
            // the server.
            Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == SelectedTemplate.EntityPrintTemplate.intPrintTemplateID).EntityPrintTemplate = SelectedTemplate.EntityPrintTemplate;
        }

        public string strPrinter
        {
            get
            {
                return _strPrinter;
            }
            set
            {
                _strPrinter = value;
                // Writing through to Gloabal.Printer keeps the global printer setting in step with
                // the selection on this screen.
                Gloabal.Printer = value;
                OnPropertyChanged("strPrinter");
            }
        }
    }
}
