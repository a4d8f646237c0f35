/*
 * Turns a layout template read from tmpoutput.xml into printed pages through a System.Drawing
 * PrintDocument. The constructor scales the paper size and margins, loads the file and calls
 * ParseXml. ParseXml sends each child of every Root/Page to ParseText, ParseLine, ParseTable or
 * ParseImage, which append Line, Text_Point, Text_Rectangle and Image_Print objects to m_listNode,
 * with PageBreak markers between template pages. ParseXml then shifts every node by the margins,
 * moves content that passes the bottom limit onto new pages in m_queuePrintNode, and MergePage
 * folds several pages onto one tall sheet. Print or PreView copy that queue, and pd_PrintPage
 * drains the copy one page per PrintPage event, while the parse methods share a running position,
 * so element order in the template matters.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System;


namespace Client.PrintTemplateManage
{
    /// <summary>
    /// Holds the whole pipeline for one print job. Paper size, margins and merge count must be set
    /// before ParseXml runs, which is why the constructor assigns them before loading the template.
    /// </summary>
    public class PrintXml
    {

        /// <summary>
        /// Relative file name, so XmlDocument.Load resolves it against the process's current
        /// directory.
        /// </summary>
        public const string  strPrintXmlFileName = "tmpoutput.xml";
        public const string  strTmpDataFileName = "tmpdata.xml";
        public const string  strTmpXsltFileName = "tmp.xslt";
       

        /// <summary>
        /// Path the constructor loads; it is always set to strPrintXmlFileName.
        /// </summary>
        private string m_strXmlFile;
        /// <summary>
        /// Root/PageSetting node of the loaded template, or null when the template has none, since
        /// SelectSingleNode returns null on no match.
        /// </summary>
        private XmlNode m_XmlPageSetting;
        /// <summary>
        /// Paper width in the scaled print units, computed as the constructor argument times 10
        /// times dblQuot.
        /// </summary>
        private float m_fltPaperWidth;
		/// <summary>
		/// Height of one logical page in scaled units; pagination compares y values with it, and
		/// MergePage stacks pages at multiples of it.
		/// </summary>
		private float m_fltPaperHeight;

        /// <summary>
        /// Parsed nodes in template order; the pagination loop in ParseXml consumes it from the
        /// front until it is empty.
        /// </summary>
        private List<object> m_listNode;
        /// <summary>
        /// Paginated output: drawable nodes in print order, with a PageBreak object wherever a new
        /// sheet starts.
        /// </summary>
        private Queue m_queuePrintNode;
        /// <summary>
        /// Working copy that pd_PrintPage empties; Print and PreView rebuild it from
        /// m_queuePrintNode so the original stays complete for later jobs.
        /// </summary>
        private Queue m_queuePrintNodeClone;

        /// <summary>
        /// Scale factor applied to every template coordinate and size; for example an x attribute
        /// of 10 becomes 10 * 3.937008 = 39.37008 print units.
        /// </summary>
        float dblQuot = 3.937008f;

		/// <summary>
		/// Last recorded position, already scaled, used by elements that carry a relative_x or
		/// relative_y attribute. It starts at 0 and is not reset between Root/Page elements.
		/// </summary>
		float m_fltCurrentX = 0;
		float m_fltCurrentY = 0;

		/// <summary>
		/// Stays configured but without a PrintPage handler when the printer setup in the
		/// constructor throws InvalidPrinterException.
		/// </summary>
		PrintDocument m_PrintDocument = null;

		/// <summary>
		/// Y value a node is moved to when it starts a new page.
		/// </summary>
		float m_fltPageTop = 30;
		/// <summary>
		/// Distance from the page bottom that triggers a page break: a node whose y exceeds
		/// m_fltPaperHeight - 50 goes to the next page.
		/// </summary>
		float m_fltPageBottom = 50; 
		/// <summary>
		/// Offsets added to every node once, after parsing; scaled like the paper size (argument *
		/// 10 * dblQuot).
		/// </summary>
		float m_fltPageLeftMargin = 0;
		float m_fltPageTopMargin = 0;

        /// <summary>
        /// Number of logical pages printed on one physical sheet; 1 leaves the queue unchanged in
        /// MergePage.
        /// </summary>
        public int m_intMergepageCount = 1;


        /// <summary>
        /// All four size arguments are in the same template unit and scaled by 10 * dblQuot. Errors
        /// from loading or parsing the file propagate to the caller, and only
        /// InvalidPrinterException from the printer setup is caught.
        /// </summary>
        public PrintXml( decimal decPaperWidth, decimal decPaperHeight, decimal decPageLeftMargin, decimal decPageTopMargin ,int intMergepageCount)
        {
            // Example: decPaperHeight 10 gives 10 * 10 * 3.937008 = 393.7008 units, so the break
            // limit is 343.7008.
            m_fltPaperHeight = (float)(float)decPaperHeight * 10 * (float)dblQuot;
            m_fltPaperWidth = (float)(float)decPaperWidth * 10 * (float)dblQuot;
            

            // These margins must be assigned before ParseXml is called below, because
            // AdjustNodeListByMargin reads them during parsing.
            m_fltPageLeftMargin = (float)(float)decPageLeftMargin * 10 * (float)dblQuot;
		    m_fltPageTopMargin = (float)(float)decPageTopMargin * 10 * (float)dblQuot; 

            // Set before ParseXml because MergePage, called at the end of parsing, reads it.
            m_intMergepageCount = intMergepageCount;
            //XML文件名
            m_strXmlFile = strPrintXmlFileName;


			//Parse XML
			XmlDocument document = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities while
            // loading.
            document.XmlResolver = null;

			// Throws if tmpoutput.xml is missing or malformed, and the constructor then never
			// reaches the printer setup.
			document.Load(m_strXmlFile);
			// Builds m_queuePrintNode from the whole template; it needs the paper height, margins
			// and merge count set above.
			ParseXml( document );
			
            //取得Page Setting Node
            m_XmlPageSetting = document.SelectSingleNode("Root/PageSetting");

            //初始化打印

			m_PrintDocument = new PrintDocument ();
            // Unless Gloabal.Printer holds the fixed default-printer literal, its value is used as
            // the printer name, and the system default printer is kept otherwise.
            if (Gloabal.Printer != "默认打印机")
            {
                m_PrintDocument.PrinterSettings.PrinterName = Gloabal.Printer;

            }
			//计算纸张大小。之所以用-2*HardMarginX，是因为如果用实际大小打印，会 有一半的图在下一张纸上

            try
            {
                // Reading HardMarginX queries the printer, so this sits inside the try. Sizes are
                // truncated to int, and the height covers all merged pages: with width 393.7008,
                // HardMarginX 12 and merge count 2 the sheet is (int)369.7008 = 369 by
                // (int)787.4016 = 787.
                PaperSize paper = new PaperSize("Custom", (int)(m_fltPaperWidth - 2 * m_PrintDocument.DefaultPageSettings.HardMarginX), (int)(m_fltPaperHeight * m_intMergepageCount));
                // Margins set just after put the top margin at the printer's hard Y margin, and
                // with OriginAtMargins true all drawing coordinates start from that margin.
                m_PrintDocument.DefaultPageSettings.PaperSize = paper;

                //从0开始打印
                m_PrintDocument.OriginAtMargins = true;

                //设置页边距

                m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, (int)m_PrintDocument.DefaultPageSettings.HardMarginY, 0);


                //绑定打印事件
                m_PrintDocument.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            }
            catch (InvalidPrinterException ex)
            {
                // Returning here skips binding pd_PrintPage, so a later Print or preview produces
                // pages with nothing drawn on them.
                MessageBox.Show("没有安装打印机", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                
            }


		}



		//解析XML，生成Print_Node 列表 
		public void ParseXml(XmlDocument objXmlDocument )
		{

			// A fresh list on every call, so nodes from a previous parse are discarded.
			m_listNode = new List<object>();
		  
			// Each Root/Page element is one template page; its children are dispatched by element
			// name, and names other than Text, Line, Table and Image are ignored.
			XmlNodeList arrNodePage=objXmlDocument.SelectNodes("Root/Page");
			for(int i=0;i<arrNodePage.Count;i++)
			{ 
				XmlNode nodePage=arrNodePage[i]; 
				foreach(XmlNode nodePrint in nodePage.ChildNodes)
				{
					string strName = nodePrint.Name ;
					switch (strName)
					{ 
						case "Text":
							ParseText(nodePrint);
							break;
						case "Line":
							ParseLine(nodePrint);
							break;
						case "Table":
							ParseTable(nodePrint);
							break;
						case "Image":
							ParseImage(nodePrint);
							break;
						
						default:
							break; 
					}  
					
				}   
				// A PageBreak goes between template pages but not after the last one, so n pages
				// give n - 1 breaks.
				if (i < arrNodePage.Count - 1)
				{
                    m_listNode.Add(new PageBreak());
				}
			}

		    

			//根据总体的页边距，调整所有Node的位置
			AdjustNodeListByMargin (m_fltPageLeftMargin, m_fltPageTopMargin );

            //分页,忽略页码，生成打印队列
			m_queuePrintNode=new Queue(); 

            //遍历所有打印节点

			while (m_listNode.Count > 0)
			{
				// Nodes are always taken from the front, in template order; the list is not sorted
				// by y, so that order decides where page breaks fall.
				object node= m_listNode[0] ;
                
                //分页节点直接加入打印队列
                if (node is PageBreak)
                {
                    // A template page break starts a new sheet unchanged; the nodes after it keep
                    // their own coordinates, since AdjustNodeListY stops at a PageBreak.
                    m_queuePrintNode.Enqueue(node);
                    m_listNode.RemoveAt(0);
                    continue;
                }


				if(node is Line)
				{
					
					//如果Line的终点已经超过下页边距，则分页打印这个Line
					//否则继续添加下一个打印节点
					Line line=node as Line;
					// The test uses the end point y2, while the shift below is measured from y1.
					// Example: y1 300, y2 360 with limit 343.7 gives an adjust of 270, so the line
					// becomes y1 30, y2 90.
					if( line.y2 > m_fltPaperHeight - m_fltPageBottom )
					{ 
                        //添加分页节点
						m_queuePrintNode.Enqueue(new PageBreak());
						//调整Line的Y值
						float fltYAdjust = line.y1 - m_fltPageTop ;

						line.y1 = m_fltPageTop;
						line.y2 -= fltYAdjust;
						//将此节点添加到打印节点
                        
						m_queuePrintNode.Enqueue(line);
						// The remaining nodes of this template page move up by the same amount, so
						// the layout below the moved node keeps its relative spacing and is
						// checked again against the limit on the next pass.
						m_listNode.RemoveAt(0);
						//调整剩余所有节点的Y值

						AdjustNodeListY (fltYAdjust);
					}
					else
					{
						m_queuePrintNode.Enqueue(line);
						m_listNode.RemoveAt(0);
					}

				}

				else if(node is Text_Point)
				{
					
                    //如果当前Text的打印位置已经超过下页边距，则分页打印这个Text
					//方法是先分页，将这个Text的Y值重新设定，然后添加到打印节点。
					//否则继续添加下一个打印节点
					Text_Point text=node as Text_Point;
					// Example with the limit at 343.7: a text at y 400 starts a new page, the
					// adjust is 400 - 30 = 370 and the text is drawn at 30; a following text at
					// 420 becomes 50.
					if( text.y > m_fltPaperHeight - m_fltPageBottom )
					{
                        //添加分页符
						m_queuePrintNode.Enqueue(new PageBreak()) ;
						
						float fltYAdjust = text.y - m_fltPageTop ;

						//调整当前Text的Y值
						text.y = m_fltPageTop;

						//将此节点添加到打印节点
						m_queuePrintNode.Enqueue(text) ;
						m_listNode.RemoveAt(0) ;

						//调整剩余所有节点的Y值
						AdjustNodeListY(fltYAdjust);
					}
					else
					{
						m_queuePrintNode.Enqueue(text);
						m_listNode.RemoveAt(0) ;
					}
				}

				else if(node is Text_Rectangle)
				{
					//如果当前Text的打印位置已经超过下页边距，则分页打印这个Text
					//方法是先分页，将这个Text的Y值重新设定，然后添加到打印节点。
					//否则继续添加下一个打印节点
					Text_Rectangle text=node as Text_Rectangle;
					// Rectangle coordinates are integers, so the new top is (int)m_fltPageTop and
					// the shift uses the integer Top.
					if( text.rec.Top > m_fltPaperHeight - m_fltPageBottom )
					{
                        //添加分页符
						m_queuePrintNode.Enqueue(new PageBreak()) ;

						
						float fltYAdjust = text.rec.Top - m_fltPageTop ;

						//调整当前Text的Y值
						text.rec.Location = new Point(text.rec.Location.X ,(int)m_fltPageTop);


						//将此节点添加到打印节点
						m_queuePrintNode.Enqueue(text) ;
						m_listNode.RemoveAt(0);

						//调整剩余所有节点的Y值
						AdjustNodeListY(fltYAdjust);
					}
					else
					{
						m_queuePrintNode.Enqueue(text) ;
						m_listNode.RemoveAt(0);
					}
				}
				else if(node is Image_Print)
				{

					//如果当前图片的打印位置已经超过下页边距，则分页打印这个图片
					//方法是先分页，将这个图片的Y值重新设定，然后添加到打印节点。
					//否则继续添加下一个打印节点
					Image_Print img=node as Image_Print;
					// Only the image's top is tested, so an image that starts above the limit
					// stays on this page even if its height runs past the bottom.
					if(img.fltY>m_fltPaperHeight-m_fltPageBottom)
					{
                        //添加分页符
						m_queuePrintNode.Enqueue(new PageBreak()) ;

						
						float fltYAdjust=img.fltY-m_fltPageTop ;

						//调整当前图片的Y值
						img.fltY=m_fltPageTop;


						//将此节点添加到打印节点
						m_queuePrintNode.Enqueue(img) ;
						m_listNode.RemoveAt(0) ;

						//调整剩余所有节点的Y值
						AdjustNodeListY(fltYAdjust);
				
					}
					else
					{
						m_queuePrintNode.Enqueue(img) ;
						m_listNode.RemoveAt(0) ;
					}
				}

			}

            // Runs after pagination, so merging works on the final page breaks, including those
            // added above.
            MergePage() ;
		}

        //如果设置了合页数量，则调整打印区域
        public void MergePage()
        {
            if (m_intMergepageCount == 1)
            {
            }
            else
            {
                Queue queueMergedPage = new Queue();
                int intCurrentPage = 0;

                while (m_queuePrintNode.Count > 0)
                {
                    object obj = m_queuePrintNode.Dequeue();

                    if (obj is PageBreak)
                    {
                        // Counts logical pages inside the current sheet; only every
                        // m_intMergepageCount-th break survives as a real sheet break.
                        intCurrentPage++;
                        if (intCurrentPage == m_intMergepageCount)
                        {
                            queueMergedPage.Enqueue(obj);
                            intCurrentPage = 0;

                        }

                    }
                    else
                    {
                        // Offset for the logical page's slot on the tall sheet, whose height the
                        // constructor set to m_fltPaperHeight * m_intMergepageCount.
                        float fltYPlus = m_fltPaperHeight * intCurrentPage ;


                        if (obj is Line)
                        {

                            Line line = obj as Line;
                            line.y1 += fltYPlus;
                            line.y2 += fltYPlus;

                        }

                        else if (obj is Text_Point)
                        {

                            Text_Point text = obj as Text_Point;
                            text.y += fltYPlus;

                        }

                        else if (obj is Text_Rectangle)
                        {

                            Text_Rectangle text = obj as Text_Rectangle;
                            // The offset is truncated to int for rectangles, so a 393.7 offset
                            // moves a cell by 393.
                            text.rec.Location = new Point(text.rec.Location.X, text.rec.Location.Y + (int)fltYPlus);


                        }
                        else if (obj is Image_Print)
                        {

                            Image_Print img = obj as Image_Print;
                            img.fltY += fltYPlus;

                        }

                        queueMergedPage.Enqueue(obj);
                    }
                }

                // Replaces the queue with a new one holding the merged nodes in the same order.
                m_queuePrintNode = new Queue(queueMergedPage.ToArray());
            }

        }

		//调整列表中所有节点的Y坐标，告诉要调整的值
        private void AdjustNodeListY(float fltYAdjust)
        {

            for (int j = 0; j < m_listNode.Count; j++)
            {
                if (m_listNode[j] is PageBreak)
                {
                    return;
                }
                else if (m_listNode[j] is Line)
                {

                    Line line = m_listNode[j] as Line;
                    line.y1 -= fltYAdjust;
                    line.y2 -= fltYAdjust;

                }

                else if (m_listNode[j] is Text_Point)
                {

                    Text_Point text = m_listNode[j] as Text_Point;
                    text.y -= fltYAdjust;

                }

                else if (m_listNode[j] is Text_Rectangle)
                {

                    Text_Rectangle text = m_listNode[j] as Text_Rectangle;

                    //调整当前Text的Y值
                    System.Drawing.Rectangle rec = new Rectangle(new Point(text.rec.X, text.rec.Y - (int)fltYAdjust), text.rec.Size);

                    // Rectangle is a value type, so the changed copy must be written back to the
                    // field.
                    text.rec = rec;     
                }

                else if (m_listNode[j] is Image_Print)
                {

                    Image_Print img = m_listNode[j] as Image_Print;

                    //调整当前图片的Y值
                    img.fltY -= fltYAdjust;

                }
            }

        }


        //调整列表中所有节点的左边和上部边距
        private void AdjustNodeListByMargin(float fltXAdjust, float fltYAdjust)
        {

            for (int j = 0; j < m_listNode.Count; j++)
            {
                if (m_listNode[j] is PageBreak)
                {
                    continue;
                }
                else if (m_listNode[j] is Line)
                {

                    Line line = m_listNode[j] as Line;
                    line.x1 += fltXAdjust;
                    line.x2 += fltXAdjust;
                    line.y1 += fltYAdjust;
                    line.y2 += fltYAdjust;

                }

                else if (m_listNode[j] is Text_Point)
                {

                    Text_Point text = m_listNode[j] as Text_Point;
                    text.x += fltXAdjust;
                    text.y += fltYAdjust;

                }

                else if (m_listNode[j] is Text_Rectangle)
                {

                    Text_Rectangle text = m_listNode[j] as Text_Rectangle;

                    // Margins are truncated for rectangles: a margin argument of 0.5 gives 19.685
                    // units, of which 19 is applied to cells while lines, texts and images get
                    // 19.685.
                    System.Drawing.Rectangle rec = new Rectangle(new Point(text.rec.X + (int)fltXAdjust, text.rec.Y + (int)fltYAdjust), text.rec.Size);

                    text.rec = rec; 
                }

                else if (m_listNode[j] is Image_Print)
                {

                    Image_Print img = m_listNode[j] as Image_Print;

                    //调整当前图片的位置
                    img.fltX += fltXAdjust;
                    img.fltY += fltYAdjust;
                }
            }

        }

        //打印预览
        public DialogResult PreView()
        {




            //Queue打印时会删除queue中的元素，所以复制一份用于打印

            m_queuePrintNodeClone = new Queue(m_queuePrintNode);
            // Counting uses an array copy so m_queuePrintNode itself is not changed.
            Object[] arrPrintNode = new Object[m_queuePrintNode.Count];
            m_queuePrintNode.CopyTo(arrPrintNode, 0);


            int intPageNo = 1;
            foreach (Object obj in arrPrintNode)
            {
                if (obj is PageBreak)
                {
                    intPageNo++;
                }
            }

            FormPreview frm = new FormPreview(Document, intPageNo);

            DialogResult dialogResult = DialogResult.Cancel;
            try
            {
                // InvalidPrinterException from showing the preview becomes a message box and the
                // result stays Cancel; any other exception is rethrown to the caller.
                dialogResult = frm.ShowDialog();              

            }
            catch (InvalidPrinterException Ex)
            {
                MessageBox.Show("没有安装打印机!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                throw ex;

            }
            return dialogResult;
        }

        //获取打印PrintDocument
        public PrintDocument Document
        {
            get
            {
                return m_PrintDocument;
            }
        }

        //打印
        public void Print()
        {
            try
            {

                //Queue打印时会删除queue中的元素，所以复制一份用于打印
                m_queuePrintNodeClone = new Queue(m_queuePrintNode);
                // Print raises PrintPage once per sheet, and each call consumes the clone up to
                // the next PageBreak.
                m_PrintDocument.Print();
            }
            catch (InvalidPrinterException Ex)
            {
                MessageBox.Show("没有安装打印机!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draws nodes in queue order until a PageBreak, which asks for another page and returns.
        /// When the clone runs empty the loop ends with HasMorePages left false, which ends the
        /// job, so the last sheet needs no trailing break.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {

            while (m_queuePrintNodeClone.Count > 0)
            {

                object obj = m_queuePrintNodeClone.Dequeue();
                if (obj is PageBreak)
                {
                    ev.HasMorePages = true;

                    return;

                }
                else if (obj is Line)
                {

                    Line line = obj as Line;
                    ev.Graphics.DrawLine(line.pen, line.x1, line.y1, line.x2, line.y2);
                }
                else if (obj is Text_Point)
                {
                    Text_Point text = obj as Text_Point;
                    ev.Graphics.DrawString(text.strContent, text.objFont, text.objBrush, text.x, text.y);
                }
                else if (obj is Text_Rectangle)
                {

                    Text_Rectangle text = obj as Text_Rectangle;
                    ev.Graphics.DrawString(text.strContent, text.objFont, text.objBrush, text.rec, text.sf);
                }
                else if (obj is Image_Print)
                {
                    Image_Print img = obj as Image_Print;
                    // The image file is loaded from strFilePath on every draw; a relative path
                    // resolves against the current directory, and a missing file throws from
                    // Image.FromFile.
                    ev.Graphics.DrawImage(Image.FromFile(img.strFilePath), img.fltX, img.fltY, img.fltWidth, img.fltHeight);
                }

            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any other value, or null, leaves Regular. Only
        /// single styles are supported, so a combined value such as "Bold, Italic" also gives
        /// Regular.
        /// </summary>
        public FontStyle GetFontStyleByString(string strFontStyle)
        {

            FontStyle fontStyle = FontStyle.Regular;
            switch (strFontStyle)
            {
                case "Bold":

                    fontStyle = FontStyle.Bold;
                    break;

                case "Italic":

                    fontStyle = FontStyle.Italic;
                    break;
                case "Regular":

                    fontStyle = FontStyle.Regular;
                    break;
                case "Strikeout":

                    fontStyle = FontStyle.Strikeout;
                    break;

                case "Underline":

                    fontStyle = FontStyle.Underline;
                    break;
            }
            return fontStyle;

        }

        /// <summary>
        /// Every attribute read here must exist, since indexing a missing attribute yields null and
        /// .Value then throws; float.Parse uses the current culture. A relative_x or relative_y
        /// attribute counts by presence only, and its value is ignored.
        /// </summary>
        private void ParseText(XmlNode nodePrint)
        {
            //Font_Name
            string strFontName = nodePrint.Attributes["fontname"].Value;
            //Font_Style
            FontStyle fontStyle = GetFontStyleByString(nodePrint.Attributes["style"].Value);
            //Font_Size
            float fltFontSize = float.Parse(nodePrint.Attributes["fontsize"].Value);
            //Brush
            Brush brush = GetBrushByString(nodePrint.Attributes["brush"].Value);

            //x
            float fltX = float.Parse(nodePrint.Attributes["x"].Value);
            // Scaled before the relative offset is added, because m_fltCurrentX is already scaled:
            // x 5 after a text at 100 gives 5 * 3.937 + 100 = 119.69.
            fltX *= (float)dblQuot;
            
            if (nodePrint.Attributes["relative_x"] != null)
            {
                fltX += (float)m_fltCurrentX;
            }
            //y
            float fltY = float.Parse(nodePrint.Attributes["y"].Value);
            fltY *= (float)dblQuot;
            if (nodePrint.Attributes["relative_y"] != null)
            {
                fltY += (float)m_fltCurrentY;
            }

            Text_Point text = new Text_Point();
            text.strContent = nodePrint.InnerText;
            // The size argument uses the Font constructor's default unit, points, so fontsize is
            // not scaled by dblQuot.
            text.objFont = new Font(strFontName, fltFontSize, fontStyle);
            text.objBrush = brush;
            text.x = fltX;
            text.y = fltY;

            //记录当前坐标
            m_fltCurrentX = fltX;
            // The stored position is pre-margin, so relative elements are placed from it and then
            // shifted by the margins along with everything else.
            m_fltCurrentY = fltY;

            this.m_listNode.Add(text);
        }

        /// <summary>
        /// Exact, case-sensitive color names; anything else, including "Black", returns
        /// Brushes.Black.
        /// </summary>
        public Brush GetBrushByString(string strBrush)
        {
            Brush brush = Brushes.Black;
            switch (strBrush)
            {
                
                case "Blue":
                    brush = Brushes.Blue;
                    break;
                case "Brown":
                    brush = Brushes.Brown;
                    break;
                case "Gold":
                    brush = Brushes.Gold;
                    break;
                case "Gray":
                    brush = Brushes.Gray;
                    break;
                case "Green":
                    brush = Brushes.Green;
                    break;
                case "Pink":
                    brush = Brushes.Pink;
                    break;
                case "Purple":
                    brush = Brushes.Purple;
                    break;
                case "Red":
                    brush = Brushes.Red;
                    break;
                case "Silver":
                    brush = Brushes.Silver;
                    break;
                case "Yellow":
                    brush = Brushes.Yellow;
                    break;
            }

            return brush;
        }

        private void ParseLine(XmlNode nodePrint)
        {
            //Brush
            Brush brush = GetBrushByString(nodePrint.Attributes["brush"].Value);

            //LineWidth
            float fltLineWith = float.Parse(nodePrint.Attributes["width"].Value);
            // The line width is used as given, unscaled, unlike the coordinates.
            Pen ColorPen = new Pen(brush, fltLineWith);
            //X1
            float fltX1 = float.Parse(nodePrint.Attributes["x1"].Value);
            // Scaled first, then the last recorded position, which is already scaled, is added (as for Text).
            fltX1 *= (float)dblQuot;
            if (nodePrint.Attributes["relative_x"] != null)
            {
                fltX1 += m_fltCurrentX;               

            }
            //Y1
            float fltY1 = float.Parse(nodePrint.Attributes["y1"].Value);
            fltY1 *= (float)dblQuot;
            if (nodePrint.Attributes["relative_y"] != null)
            {
                fltY1 += m_fltCurrentY;
            }
            // relative_y already added the current y to both ends; relative_y1 and relative_y2 add
            // it once more to one end only, so with both set that end is offset twice.
            if (nodePrint.Attributes["relative_y1"] != null)
            {
                fltY1 += m_fltCurrentY;
            }
            //X2
            float fltX2 = float.Parse(nodePrint.Attributes["x2"].Value);
            fltX2 *= (float)dblQuot;
            if (nodePrint.Attributes["relative_x"] != null)
            {
                fltX2 += m_fltCurrentX;               

            }
            //Y2
            float fltY2 = float.Parse(nodePrint.Attributes["y2"].Value);
             fltY2 *= (float)dblQuot;
            if (nodePrint.Attributes["relative_y"] != null)
            {
                fltY2 += m_fltCurrentY;
            }
            if (nodePrint.Attributes["relative_y2"] != null)
            {
                fltY2 += m_fltCurrentY;
            }

            Line line = new Line();
            line.pen = ColorPen;
            line.x1 = fltX1;
            line.y1 = fltY1;
            line.x2 = fltX2;
            line.y2 = fltY2;



            // The end point becomes the current position, so a following relative element
            // continues from where this line stops.
            m_fltCurrentX = fltX2;
            m_fltCurrentY = fltY2;


            m_listNode.Add(line);
        }

        /// <summary>
        /// Images do not update the current position, so a relative element after an image is
        /// placed from whatever came before it. Width and height are scaled but never relative.
        /// </summary>
        private void ParseImage(XmlNode nodePrint)
        {

            string strFileName = nodePrint.Attributes["src"].Value;

            float fltX = float.Parse(nodePrint.Attributes["x"].Value);
            fltX *= (float)dblQuot;
            if (nodePrint.Attributes["relative_x"] != null)
            {
                fltX += m_fltCurrentX;
            }
            float fltY = float.Parse(nodePrint.Attributes["y"].Value);
            fltY *= (float)dblQuot;
            if (nodePrint.Attributes["relative_y"] != null)
            {
                fltY += m_fltCurrentY;
            }
            float fltWidth = float.Parse(nodePrint.Attributes["width"].Value);
            fltWidth *= (float)dblQuot;
            float fltHeight = float.Parse(nodePrint.Attributes["height"].Value);
            fltHeight *= (float)dblQuot;


            Image_Print img = new Image_Print();
            img.strFilePath = strFileName;
            img.fltX = fltX;
            img.fltY = fltY;
            img.fltWidth = fltWidth;
            img.fltHeight = fltHeight;

            m_listNode.Add(img);
        }

        /// <summary>
        /// Table x, y, widths and heights are read unscaled and scaled when each Line or cell
        /// rectangle is created; relative attributes are not applied to tables. The table needs at
        /// least one row with at least one cell, since the first row and cell are read without a
        /// null check.
        /// </summary>
        private void ParseTable(XmlNode nodePrint)
        {
            //Border
            float fltBorder = float.Parse(nodePrint.Attributes["border"].Value);
            Brush brushBorder = GetBrushByString(nodePrint.Attributes["borderbrush"].Value);

            // A border of 0 skips every border line below, but the cell texts are still added.
            Pen ColorPen = new Pen(brushBorder, fltBorder);

            //String

            string strFontName;
            FontStyle fontStyle;
            float fltFontSize;
            Brush brush;
            string strValign;
            string strHalign;
            Rectangle rec;
            StringFormat sf;

            //X
            float fltX1;
            //Y
            float fltY1;

            //Width
            float fltXWidth;
            //Height
            float fltYHeight;

            float fltXTemp1;
            float fltYTemp1;
            float fltXTemp2;
            float fltYTemp2;
            float fltXTemp3;
            float fltYTemp3;
            float fltXTemp4;
            float fltYTemp4;

            // Top-left corner of the table, also the x every later row restarts from.
            float fltXRow1 = float.Parse(nodePrint.Attributes["x"].Value);
            float fltYRow1 = float.Parse(nodePrint.Attributes["y"].Value);

            //取得Row Height
            XmlNode nodeRow1 = nodePrint.FirstChild;
            XmlNode nodeTd1 = nodeRow1.FirstChild;


            float fltRowWidth = float.Parse(nodeTd1.Attributes["width"].Value);
            // All cells of the first row share this height; each cell's width comes from its own
            // width attribute.
            float fltRowHeight4 = float.Parse(nodeRow1.Attributes["height"].Value);

            //先画第一格
            fltX1 = fltXRow1;
            fltY1 = fltYRow1;
            // fltXWidth/fltYHeight track the right edge and top of the cell just placed, and the
            // next cell in the row starts from them.
            fltXWidth = fltX1 + fltRowWidth;
            fltYHeight = fltY1;

            fltXTemp1 = fltX1;
            fltYTemp1 = fltY1;

            fltXTemp2 = fltXWidth;
            fltYTemp2 = fltYHeight;

            fltXTemp3 = fltX1;
            fltYTemp3 = fltY1 + fltRowHeight4;

            fltXTemp4 = fltXWidth;
            fltYTemp4 = fltY1 + fltRowHeight4;

            // Corners of the current cell: Temp1 top-left, Temp2 top-right, Temp3 bottom-left,
            // Temp4 bottom-right.
            Line line;

            //Draw Rectangle 
            if (fltBorder != 0)
            {
                //Draw First Line
                line = new Line();
                // The first cell gets all four edges (top, left, right, bottom); later cells in
                // this row skip the left edge, which the previous cell's right edge already drew.
                line.pen = ColorPen;
                line.x1 = fltXTemp1 * (float)dblQuot;
                line.y1 = fltYTemp1 * (float)dblQuot;
                line.x2 = fltXTemp2 * (float)dblQuot;
                line.y2 = fltYTemp2 * (float)dblQuot;
                m_listNode.Add(line);

                line = new Line();
                line.pen = ColorPen;
                line.x1 = fltXTemp1 * (float)dblQuot;
                line.y1 = fltYTemp1 * (float)dblQuot;
                line.x2 = fltXTemp3 * (float)dblQuot;
                line.y2 = fltYTemp3 * (float)dblQuot;
                m_listNode.Add(line);

                line = new Line();
                line.pen = ColorPen;
                line.x1 = fltXTemp2 * (float)dblQuot;
                line.y1 = fltYTemp2 * (float)dblQuot;
                line.x2 = fltXTemp4 * (float)dblQuot;
                line.y2 = fltYTemp4 * (float)dblQuot;
                m_listNode.Add(line);

                line = new Line();
                line.pen = ColorPen;
                line.x1 = fltXTemp3 * (float)dblQuot;
                line.y1 = fltYTemp3 * (float)dblQuot;
                line.x2 = fltXTemp4 * (float)dblQuot;
                line.y2 = fltYTemp4 * (float)dblQuot;
                m_listNode.Add(line);
            }

            //记录当前位置
            m_fltCurrentX = fltX1 * (float)dblQuot;
            m_fltCurrentY = fltY1 * (float)dblQuot;

            //Font_Name
            strFontName = nodeTd1.Attributes["fontname"].Value;
            //Font_Style
            fontStyle = GetFontStyleByString(nodeTd1.Attributes["style"].Value);
            //Font_Size
            fltFontSize = float.Parse(nodeTd1.Attributes["fontsize"].Value);
            //Brush
            brush = GetBrushByString(nodeTd1.Attributes["brush"].Value);

            // Cell rectangles are truncated to int after scaling: x 10, width 20, height 5 give
            // 39, 78 and 19.
            rec = new Rectangle((int)(fltX1 * (float)dblQuot), (int)(fltY1 * (float)dblQuot),
                    (int)(fltRowWidth * (float)dblQuot), (int)(fltRowHeight4 * (float)dblQuot));
            strValign = nodeTd1.Attributes["valign"].Value;
            strHalign = nodeTd1.Attributes["halign"].Value;
            sf = GetVHAlignmentByString(strValign, strHalign);


            Text_Rectangle td = new Text_Rectangle();
            td.strContent = nodeTd1.InnerText;
            td.objFont = new Font(strFontName, fltFontSize, fontStyle);
            td.objBrush = brush;
            td.rec = rec;
            td.sf = sf;

            m_listNode.Add(td);

            //指向第二格
            nodeTd1 = nodeTd1.NextSibling;

            m_fltCurrentX = fltX1 * dblQuot;
            m_fltCurrentY = fltY1 * dblQuot;
            while (nodeTd1 != null)
            {
                fltRowWidth = float.Parse(nodeTd1.Attributes["width"].Value);
                

                // The next cell starts at the previous cell's right edge at the same top; for
                // widths 20 and 30 from x 10, cells span 10-30 and 30-60 before scaling.
                fltX1 = fltXWidth;
                fltY1 = fltYHeight;
                fltXWidth = fltX1 + fltRowWidth;
                fltYHeight = fltY1;

                fltXTemp1 = fltX1;
                fltYTemp1 = fltY1;
                fltXTemp2 = fltXWidth;
                fltYTemp2 = fltYHeight;

                fltXTemp3 = fltX1;
                fltYTemp3 = fltY1 + fltRowHeight4;

                fltXTemp4 = fltXWidth;
                fltYTemp4 = fltY1 + fltRowHeight4;

                //Draw Rectangle 
                if (fltBorder != 0)
                {
                    //Draw First Line
                    line = new Line();
                    line.pen = ColorPen;
                    line.x1 = fltXTemp1 * (float)dblQuot;
                    line.y1 = fltYTemp1 * (float)dblQuot;
                    line.x2 = fltXTemp2 * (float)dblQuot;
                    line.y2 = fltYTemp2 * (float)dblQuot;
                    m_listNode.Add(line);

                    line = new Line();
                    line.pen = ColorPen;
                    line.x1 = fltXTemp2 * (float)dblQuot;
                    line.y1 = fltYTemp2 * (float)dblQuot;
                    line.x2 = fltXTemp4 * (float)dblQuot;
                    line.y2 = fltYTemp4 * (float)dblQuot;
                    m_listNode.Add(line);

                    line = new Line();
                    line.pen = ColorPen;
                    line.x1 = fltXTemp3 * (float)dblQuot;
                    line.y1 = fltYTemp3 * (float)dblQuot;
                    line.x2 = fltXTemp4 * (float)dblQuot;
                    line.y2 = fltYTemp4 * (float)dblQuot;
                    m_listNode.Add(line);
                }

                //记录当前位置
                m_fltCurrentX = fltX1 * (float)dblQuot;
                m_fltCurrentY = fltY1 * (float)dblQuot;

                //Font_Name
                strFontName = nodeTd1.Attributes["fontname"].Value;
                //Font_Style
                fontStyle = GetFontStyleByString(nodeTd1.Attributes["style"].Value);
                //Font_Size
                fltFontSize = float.Parse(nodeTd1.Attributes["fontsize"].Value);
                //Brush
                brush = GetBrushByString(nodeTd1.Attributes["brush"].Value);

                //Valign
                strValign = nodeTd1.Attributes["valign"].Value;
                strHalign = nodeTd1.Attributes["halign"].Value;


                rec = new Rectangle((int)(fltX1 * (float)dblQuot), (int)(fltY1 * (float)dblQuot),
                    (int)(fltRowWidth * (float)dblQuot), (int)(fltRowHeight4 * (float)dblQuot));
                sf = GetVHAlignmentByString(strValign, strHalign);

                td = new Text_Rectangle();
                td.strContent = nodeTd1.InnerText;
                td.objFont = new Font(strFontName, fltFontSize, fontStyle);
                td.objBrush = brush;
                td.rec = rec;
                td.sf = sf;

                m_listNode.Add(td);

                //指向下一格
                nodeTd1 = nodeTd1.NextSibling;
                m_fltCurrentX = fltX1 * (float)dblQuot;
                m_fltCurrentY = fltY1 * (float)dblQuot;
            }

            // After the first row, fltYTemp4 holds the bottom of its last cell, which is where the
            // next row starts.
            nodeRow1 = nodeRow1.NextSibling;
            if (nodeRow1 != null)
            {
                nodeTd1 = nodeRow1.FirstChild;
            }

            while (nodeRow1 != null)
            {

                //Draw Rectangle 
                int i = 0;
                float fltRowHeight2 = float.Parse(nodeRow1.Attributes["height"].Value);
                while (nodeTd1 != null)
                {
                    fltRowWidth = float.Parse(nodeTd1.Attributes["width"].Value);

                    if (i == 0)
                    {
                        //记录当前坐标
                        fltX1 = fltXRow1;
                        // Each new row restarts at the table's x, one row height below the
                        // previous row's top: with y 0 and heights 5 then 8, the second row covers
                        // y 5 to 13.
                        fltY1 = fltYTemp4;

                        fltXTemp1 = fltX1;
                        fltYTemp1 = fltY1;

                        fltXTemp3 = fltX1;
                        fltYTemp3 = fltY1 + fltRowHeight2;
                        
                    }
                    else
                    {
                        fltX1 = fltXWidth;
                        fltY1 = fltYHeight;

                        fltXTemp1 = fltX1;
                        fltYTemp1 = fltY1;

                        fltXTemp3 = fltX1;
                        fltYTemp3 = fltY1 + fltRowHeight2;
                    }

                    i++;

                    fltXWidth = fltX1 + fltRowWidth;
                    fltYHeight = fltY1;

                    fltXTemp2 = fltXWidth;
                    fltYTemp2 = fltYHeight;

                    fltXTemp4 = fltXWidth;
                    fltYTemp4 = fltYTemp3;

                    if (fltBorder != 0)
                    {
                        //Draw 
                        line = new Line();
                        // Cells of later rows add left, right and bottom edges; the top edge is
                        // the previous row's bottom line.
                        line.pen = ColorPen;
                        line.x1 = fltXTemp1 * (float)dblQuot;
                        line.y1 = fltYTemp1 * (float)dblQuot;
                        line.x2 = fltXTemp3 * (float)dblQuot;
                        line.y2 = fltYTemp3 * (float)dblQuot;
                        m_listNode.Add(line);

                        line = new Line();
                        line.pen = ColorPen;
                        line.x1 = fltXTemp2 * (float)dblQuot;
                        line.y1 = fltYTemp2 * (float)dblQuot;
                        line.x2 = fltXTemp4 * (float)dblQuot;
                        line.y2 = fltYTemp4 * (float)dblQuot;
                        m_listNode.Add(line);

                        line = new Line();
                        line.pen = ColorPen;
                        line.x1 = fltXTemp3 * (float)dblQuot;
                        line.y1 = fltYTemp3 * (float)dblQuot;
                        line.x2 = fltXTemp4 * (float)dblQuot;
                        line.y2 = fltYTemp4 * (float)dblQuot;
                        m_listNode.Add(line);
                    }

                    //记录当前位置
                    m_fltCurrentX = fltX1 * (float)dblQuot;
                    m_fltCurrentY = fltY1 * (float)dblQuot;

                    //Font_Name
                    strFontName = nodeTd1.Attributes["fontname"].Value;
                    //Font_Style
                    fontStyle = GetFontStyleByString(nodeTd1.Attributes["style"].Value);
                    //Font_Size
                    fltFontSize = float.Parse(nodeTd1.Attributes["fontsize"].Value);
                    //Brush
                    brush = GetBrushByString(nodeTd1.Attributes["brush"].Value);

                    //Valign
                    strValign = nodeTd1.Attributes["valign"].Value;
                    strHalign = nodeTd1.Attributes["halign"].Value;


                    rec = new Rectangle((int)(fltX1 * (float)dblQuot), (int)(fltY1 * (float)dblQuot),
                        (int)(fltRowWidth * (float)dblQuot), (int)(fltRowHeight2 * (float)dblQuot));
                    sf = GetVHAlignmentByString(strValign, strHalign);

                    td = new Text_Rectangle();
                    td.strContent = nodeTd1.InnerText;
                    td.objFont = new Font(strFontName, fltFontSize, fontStyle);
                    td.objBrush = brush;
                    td.rec = rec;
                    td.sf = sf;

                    m_listNode.Add(td);

                    //指向右边一格
                    nodeTd1 = nodeTd1.NextSibling;
                    // In later rows the position is the bottom-right of the cell just placed, so
                    // after a multi-row table a relative element starts from the last cell's
                    // bottom-right corner, while after a one-row table it starts from the last
                    // cell's top-left.
                    m_fltCurrentY = fltY1 * (float)dblQuot + fltRowHeight2 * (float)dblQuot;
                    m_fltCurrentX = fltX1 * (float)dblQuot + fltRowWidth * (float)dblQuot;
                }

                //指向下一行
                nodeRow1 = nodeRow1.NextSibling;
                if (nodeRow1 != null)
                {

                    nodeTd1 = nodeRow1.FirstChild;
                }

            }


        }

        //根据字符串取得垂直和水平对齐方式
        public StringFormat GetVHAlignmentByString(string strValign, string strHalign)
        {
            StringFormat stringFormat = new StringFormat();
            switch (strHalign)
            {
                case "Center":
                    stringFormat.Alignment = StringAlignment.Center;
                    break;

                case "Left":
                    stringFormat.Alignment = StringAlignment.Near;
                    break;

                case "Right":
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }

            switch (strValign)
            {
                case "Center":
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;

                case "Left":
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;

                case "Right":
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;
            }
            return stringFormat;
        }

    }


    /// <summary>
    /// One straight segment in final print units, drawn with its own pen; pagination and merging
    /// change only its y values.
    /// </summary>
    public class Line 
    { 

        //画笔
        public Pen pen;

        //起始X坐标
        public float x1;

        //起始Y坐标
        public float y1;

        //终止X坐标
        public float x2;

        //终止Y坐标
        public float y2;

    }

    /// <summary>
    /// Text drawn from a single point, its top-left, without wrapping; pagination moves it by y
    /// alone.
    /// </summary>
    public class Text_Point 
    {
        //打印内容
        public string strContent;

        //打印字体
        public Font objFont;

        //打印笔刷
        public Brush objBrush;

        //打印X坐标
        public float x;

        //打印Y坐标
        public float y;

    }

    /// <summary>
    /// Cell text drawn inside an integer rectangle with the alignment in sf; moving it means
    /// writing back a changed Rectangle copy.
    /// </summary>
    public class Text_Rectangle
    {

        //打印内容
        public string strContent;

        //打印字体
        public Font objFont;

        //打印笔刷
        public Brush objBrush;

        //格式
        public StringFormat sf;

        //矩形
        public Rectangle rec;

    }


    /// <summary>
    /// Image placed by its top-left corner and scaled to the given width and height; the file is
    /// read only when the page is drawn.
    /// </summary>
    public class Image_Print
    {
        //图片路径
        public string strFilePath;

        //X坐标
        public float fltX;

        //Y坐标
        public float fltY;

        //图片宽度
        public float fltWidth;

        //图片高度
        public float fltHeight;

    }

    /// <summary>
    /// Marker with no data: in m_listNode it separates template pages, and in the print queues it
    /// ends one sheet.
    /// </summary>
    public class PageBreak
    { 
    }


}
