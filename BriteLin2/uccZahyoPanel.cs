/*
 * Renders a 2-D figure described by an XML document inside a scrollable WinForms user control.
 * Setting GraphXml scans every coordinate to find the figure's extents, its centre and a scale
 * that fits the larger extent into 440 pixels, and stores them in pdPnt. The inner pane's Paint
 * handler then walks the same XML and sends each element to a drawing helper. Each helper maps
 * model coordinates to pixels through pnPointF. The zoom menu items resize the pane to a multiple
 * of 500 pixels and multiply the stored base scale, and the resize handler centres the pane in the
 * visible area.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace BriteLin
{
    public class uccZahyoPanel : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.StatusStrip sStrip;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        /// <summary>
        /// Drawing surface placed inside the auto-scrolling panel1, so a pane larger than the
        /// control can be scrolled.
        /// </summary>
        private Panel pPaneHyoj = new Panel();
        private XmlDocument pxDoc = new System.Xml.XmlDocument();
        /// <summary>
        /// After PntRectSet runs it holds eight slots: max and min of the first coordinate, max and
        /// min of the second, their two midpoints, the current scale and the unzoomed base scale.
        /// </summary>
        private double[] pdPnt = new double[1];
        /// <summary>
        /// Zoom factor used for the pane size, the scale and the dot size in PnDrawPoint.
        /// </summary>
        private double dZoom = 1.0;
        private int iPrnGraN = 0;

        public uccZahyoPanel()
        {
            InitializeComponent();

            StartUp();
        }

        public int PnlWidth {
            set { pPaneHyoj.Width = value; }
        }
        public int PnlHeight {
            set { pPaneHyoj.Height = value; }
        }
        public XmlDocument GraphXml
        {
            get { return pxDoc; }
            // Assigning a document recomputes extents and scale, then refreshes the panel.
            set { pxDoc = value; PntRectSet(); }
        }
        public XmlDocument GraphTrueXml
        {
            // Replaces the document without recomputing, so the previous centre and scale keep
            // applying to the new content.
            set { pxDoc = value; }
        }
        public double PnlZoom
        {
            // Only stores the factor; pane size, scale and menu checks change only when
            // pToolBarSet runs.
            set { dZoom = value; }
        }
        public Color UcBackColor {
            set { panel1.BackColor = value; }
        }
        public Color PnlBackColor
        {
            set { pPaneHyoj.BackColor = value; }
        }
        public int PrnGraSize
        {
            get { return iPrnGraN; }
        }

        //大きさが変更されたとき実行されます
        private void PnlOnResize(System.Object obj,System.EventArgs ea)
        {
            // Centres the pane in the client area, clamping to zero so an oversized pane stays
            // anchored at the top-left, where it can be scrolled. Example: client 700x600 with a
            // 500x500 pane gives left 100 and top 50.
            int iPnlW = this.ClientRectangle.Width;
            int iPnlH = this.ClientRectangle.Height;
            int iLeft = (iPnlW - pPaneHyoj.Width) / 2;
            int iTop = (iPnlH - pPaneHyoj.Height) / 2;
            if (iLeft < 0) iLeft = 0;
            if (iTop < 0) iTop = 0;
            pPaneHyoj.Left = iLeft;
            pPaneHyoj.Top = iTop;
        }

        //再描画が必要なとき呼び出されます
        private void PnlOnPaint(System.Object obj, System.Windows.Forms.PaintEventArgs pea)
        {
            // Only the first "/msgazo" root is read; each of its children is one graphic element
            // whose name selects the shape, whose inner text holds the coordinates and whose
            // "color" attribute is required, since a missing attribute makes the indexer return
            // null.
            XmlNodeList xNds = pxDoc.SelectNodes("/msgazo");
            if (xNds == null) return;
            if (xNds.Count <= 0) return;
            System.Drawing.Graphics g = pea.Graphics;
            string sParm;
            string sValu;
            string sWd = "";
            string sRg = "";
            string sSz = "";
            string sTx = "";
            string sFn = "";
            // Default font; a non-empty "font" attribute replaces it, and that choice carries over
            // to later text elements whose font attribute is empty.
            string sFo = "ＭＳ 明朝";
            for (int i=0; i<xNds[0].ChildNodes.Count; i++) {
                //グラフィック要素の種類
                sParm = xNds[0].ChildNodes[i].Name;
                //座標
                sValu = xNds[0].ChildNodes[i].InnerText;
                //色
                sFn = xNds[0].ChildNodes[i].Attributes["color"].Value;
                switch (sParm){
                    // Inner text is "x1,y1;x2,y2"; the "width" attribute is the pen width.
                    case "line":
                        //幅
                        sWd = xNds[0].ChildNodes[i].Attributes["width"].Value;
                        //描画
                        PnDrawLine(g,sValu,sFn,sWd);
                        break;
                    // Inner text is a single "x,y" pair.
                    case "point":
                        //描画
                        PnDrawPoint(g,sValu,sFn);
                        break;
                    // The "range" attribute holds one radius, or two comma-separated radii for the
                    // first and second coordinate axes.
                    case "ellipse":
                        //幅
                        sWd = xNds[0].ChildNodes[i].Attributes["width"].Value;
                        //範囲
                        sRg = xNds[0].ChildNodes[i].Attributes["range"].Value;
                        //描画
                        PnDrawEllipse(g,sValu,sFn,sWd,sRg);
                        break;
                    case "poly":
                        //幅
                        sWd = xNds[0].ChildNodes[i].Attributes["width"].Value;
                        //トジル
                        sRg = xNds[0].ChildNodes[i].Attributes["close"].Value;
                        break;
                    case "text":
                        //フォント
                        if (xNds[0].ChildNodes[i].Attributes["font"].Value != "")
                            sFo = xNds[0].ChildNodes[i].Attributes["font"].Value;
                        //大きさ
                        sSz = xNds[0].ChildNodes[i].Attributes["size"].Value;
                        //テキスト
                        sTx = xNds[0].ChildNodes[i].Attributes["txt"].Value;
                        //描画
                        PnDrawText(g, sValu, sFn, sFo, sSz, sTx);
                        break;
                    case "rect":
                        //幅
                        sWd = xNds[0].ChildNodes[i].Attributes["width"].Value;
                        break;
                    case "arc":
                        //幅
                        sWd = xNds[0].ChildNodes[i].Attributes["width"].Value;
                        //範囲
                        sRg = xNds[0].ChildNodes[i].Attributes["range"].Value;
                        //トジル
                        sRg = xNds[0].ChildNodes[i].Attributes["close"].Value;
                        break;
                    case "ratetext":
                        //フォント
                        if (xNds[0].ChildNodes[i].Attributes["font"].Value != "")
                            sFo = xNds[0].ChildNodes[i].Attributes["font"].Value;
                        //大きさ
                        sSz = xNds[0].ChildNodes[i].Attributes["size"].Value;
                        //テキスト
                        sTx = xNds[0].ChildNodes[i].Attributes["txt"].Value;
                        //回転
                        sRg = xNds[0].ChildNodes[i].Attributes["rate"].Value;
                        // The "rate" attribute is a rotation in degrees, parsed with the current
                        // culture.
                        float fRate = (float)Convert.ToDouble(sRg);
                        //描画
                        PnDrawRateText(g, sValu, sFn, sFo, sSz, sTx, fRate);
                        break;
                }
            }
        }

        private void Strip1OnClicked(System.Object obj, System.EventArgs ea)
        {
            // Each zoom item sets its factor and lets pToolBarSet update the checks, the label,
            // the pane size and the scale together.
            dZoom = 1.0;
            pToolBarSet();
        }
        private void Strip2OnClicked(System.Object obj, System.EventArgs ea)
        {
            dZoom = 2.0;
            pToolBarSet();
        }
        private void Strip3OnClicked(System.Object obj, System.EventArgs ea)
        {
            dZoom = 3.0;
            pToolBarSet();
        }
        private void Strip4OnClicked(System.Object obj, System.EventArgs ea)
        {
            dZoom = 4.0;
            pToolBarSet();
        }

        private void StartUp()
        {
            // The 500x500 pane size here is the same base that pToolBarSet multiplies by the zoom
            // factor.
            panel1.AutoScroll = true;
            //グラフパネルの作成
            pPaneHyoj.Parent = panel1;
            pPaneHyoj.Top = 0;
            pPaneHyoj.Left = 0;
            pPaneHyoj.Height = 500;
            pPaneHyoj.Width = 500;
            //枠の設定
            this.BorderStyle= System.Windows.Forms.BorderStyle.Fixed3D;
            //ツールバーを設定する
            toolStripMenuItem1.Click += new System.EventHandler(Strip1OnClicked);
            toolStripMenuItem2.Click += new System.EventHandler(Strip2OnClicked);
            toolStripMenuItem3.Click += new System.EventHandler(Strip3OnClicked);
            toolStripMenuItem4.Click += new System.EventHandler(Strip4OnClicked);
            toolStripMenuItem1.Checked = true;
            //イベントハンドラを追加する
            this.Resize += new System.EventHandler(PnlOnResize);
            this.pPaneHyoj.Paint += new System.Windows.Forms.PaintEventHandler(PnlOnPaint);
            // The status strip holding the zoom menu is hidden, so the zoom handlers run only if
            // the strip is shown again.
            sStrip.Visible = false;
        }

        ///--　座標計算  --///
        private void PntRectSet()
        {
            XmlNodeList xNds = pxDoc.SelectNodes("/msgazo");
            if (xNds == null || xNds.Count <= 0) return;
            // With no child elements the previous extents and scale are left untouched.
            if (xNds[0].ChildNodes.Count <= 0)
            {
                xNds = null;
                return;
            }
            // Reallocated on each call, so all eight slots are rebuilt from the current document.
            pdPnt = new double[8];//top,btm,left,right,midH,midV,zoom,bzooml
            string[] sValus = { "" };
            string sYosi;
            string sYoss = "";
            double dValu;
            double dValu2;
            double dValu3;
            double dValu4;
            double dValu5;
            double dValu6;
            double dValu7;
            int i = 0;
            dValu = 0.0;
            dValu2 = 0.0;
            dValu3 = 0.0;
            dValu4 = 0.0;
            dValu5 = 0.0;
            dValu6 = 0.0;
            dValu7 = 0.0;
            int k = 0;
            for (; k<xNds[0].ChildNodes.Count; k++)
            {
                //座標
                sYoss = xNds[0].ChildNodes[k].InnerText;
                string[] sYosis = sYoss.Split(';');
                for (i = 0; i < sYosis.Length; i++)
                {
                    sYosi = sYosis[i];
                    sValus = sYosi.Split(',');
                    dValu = Convert.ToDouble(sValus[0]);
                    dValu2 = Convert.ToDouble(sValus[1]);
                    // The very first pair seeds all four bounds so that Max and Min have a real
                    // starting value.
                    if (k == 0 && i == 0)
                    {
                        pdPnt[0] = dValu;
                        pdPnt[1] = dValu;
                        pdPnt[2] = dValu2;
                        pdPnt[3] = dValu2;
                    }
                    else
                    {
                        pdPnt[0] = Math.Max(pdPnt[0], dValu);
                        pdPnt[1] = Math.Min(pdPnt[1], dValu);
                        pdPnt[2] = Math.Max(pdPnt[2], dValu2);
                        pdPnt[3] = Math.Min(pdPnt[3], dValu2);
                    }
                }
                //グラフィック要素の種類
                sYoss = xNds[0].ChildNodes[k].Name;
                // For circles and arcs the bounds are widened by the radius around the last pair
                // read from that element, which for a single-pair entry is its centre. Example:
                // centre 5,5 with range "2" widens the bounds to cover 3 through 7 on both axes.
                if (sYoss == "ellipse" || sYoss == "arc") {
                    //範囲
                    sYoss = xNds[0].ChildNodes[k].Attributes["range"].Value;
                    sValus = sYoss.Split(',');
                    dValu7 = Convert.ToDouble(sValus[0]);
                    dValu3 = dValu + dValu7;
                    dValu4 = dValu2 + dValu7;
                    dValu5 = dValu - dValu7;
                    dValu6 = dValu2 - dValu7;
                    pdPnt[0] = Math.Max(pdPnt[0], dValu3);
                    pdPnt[1] = Math.Min(pdPnt[1], dValu5);
                    pdPnt[2] = Math.Max(pdPnt[2], dValu4);
                    pdPnt[3] = Math.Min(pdPnt[3], dValu6);
                    // A second radius widens the bounds again in the same way, so the larger of
                    // the two radii decides the extent.
                    if (sValus.Length > 1)
                    {
                        dValu7 = Convert.ToDouble(sValus[1]);
                        dValu3 = dValu + dValu7;
                        dValu4 = dValu2 + dValu7;
                        dValu5 = dValu - dValu7;
                        dValu6 = dValu2 - dValu7;
                        pdPnt[0] = Math.Max(pdPnt[0], dValu3);
                        pdPnt[1] = Math.Min(pdPnt[1], dValu5);
                        pdPnt[2] = Math.Max(pdPnt[2], dValu4);
                        pdPnt[3] = Math.Min(pdPnt[3], dValu6);
                    }
                }
            }
            pdPnt[4] = (pdPnt[0] + pdPnt[1])/2.0;
            pdPnt[5] = (pdPnt[2] + pdPnt[3])/2.0;
            // The scale fits the larger extent into 440 pixels, leaving a 30-pixel margin on each
            // side of a 500-pixel pane. Example: first coordinate 0..10 and second 0..20 gives
            // 440/20 = 22 pixels per unit. A zero extent leaves the scale at 0.
            pdPnt[6] = Math.Max(pdPnt[0] - pdPnt[1], pdPnt[2] - pdPnt[3]);
            if (pdPnt[6] != 0.0) pdPnt[6] = 440 / pdPnt[6];
            // Keeps the unzoomed scale so that zooming multiplies from this base instead of
            // compounding.
            pdPnt[7] = pdPnt[6];
            panel1.Refresh();
        }

        private void PnDrawLine(Graphics grfx, string sZa, string sCo, string sWd)
        {
            //色
            Pen pen = new Pen(PnColor(sCo),(float)(Convert.ToDouble(sWd)));
            //座標
            string[] sNums;
            PointF pntF;
            PointF pntF2;
            // Splits on both separators, so the four numbers come out in order x1, y1, x2, y2; any
            // further numbers are ignored.
            sNums = sZa.Split(new char[] { ',', ';' });
            pntF = pnPointF(sNums[0], sNums[1]);
            pntF2 = pnPointF(sNums[2], sNums[3]);
            //描画
            grfx.DrawLine(pen, pntF, pntF2);
            pen.Dispose();
        }
        private void PnDrawPoint(Graphics grfx, string sZa, string sCo)
        {
            // The dot grows with zoom: a factor of 1 gives a 1.5-pixel circle and a factor of 4
            // gives 3 pixels, centred on the mapped point.
            float fWd = (float)(dZoom/2.0)+1;
            Pen pen = new Pen(PnColor(sCo),fWd);
            //座標
            string[] sNums;
            PointF pntF;
            RectangleF BrRect;
            sNums = sZa.Split(',');
            pntF = pnPointF(sNums[0], sNums[1]);
            BrRect = new RectangleF();
            BrRect.X = pntF.X - (float)(fWd / 2.0);
            BrRect.Y = pntF.Y - (float)(fWd / 2.0);
            BrRect.Width = fWd;
            BrRect.Height = fWd;
            //描画
            grfx.DrawEllipse(pen, BrRect);
            pen.Dispose();
        }
        private void PnDrawEllipse(
            Graphics grfx,
            string sZa, string sCo, string sWd, string sRg)
        {
            //座標
            string[] sNums;
            RectangleF BrRect;
            BrRect = new RectangleF();
            double dX;
            double dY;
            double dPx;
            double dPy;
            double dRx;
            double dRy;
            PointF pnt;
            PointF pt=new PointF();
            float fRy;
            float fRx;
            sNums = sZa.Split(',');
            dX = 0.0;
            dY = 0.0;
            dRx = 0.0;
            dRy = 0.0;
            dPx = 0.0;
            dPy = 0.0;
            dX = Convert.ToDouble(sNums[0]);
            dY = Convert.ToDouble(sNums[1]);
            //大きさ
            sNums = sRg.Split(',');
            dPx = Convert.ToDouble(sNums[0]);
            dRx = dPx;
            if (sNums.Length > 1) dRx = Convert.ToDouble(sNums[1]);
            // Builds a point offset from the centre by the two radii and maps both points, so the
            // pixel radii come out with the current scale and the axis swap in pnPointF. Example:
            // range "3,1" at scale 10 gives fRy = 10 and fRx = 30, so the ellipse is 20 wide and
            // 60 high. The values pass through ToString because pnPointF parses strings.
            dPx = dX - dPx;
            dPy = dY - dRx;
            pnt = pnPointF(dX.ToString(), dY.ToString());
            pt = pnPointF(dPx.ToString(), dPy.ToString());
            fRy = pnt.X - pt.X;
            fRx = pt.Y - pnt.Y;
            // Moves the rectangle's corner back by one radius on each axis before the radii are
            // doubled into width and height, which centres the ellipse on the mapped centre.
            BrRect.X = pnt.X - fRy;
            BrRect.Y = pnt.Y - fRx;
            fRy *= 2.0F;
            fRx *= 2.0F;
            BrRect.Width = fRy;
            BrRect.Height = fRx;
            //色・幅
            Pen pen = new Pen(PnColor(sCo), (float)(Convert.ToDouble(sWd)));
            //楕円を描画する
            grfx.DrawEllipse(pen, BrRect);
            pen.Dispose();
        }
        private void PnDrawText(
            Graphics grfx,
            string sZa, string sCo, string sFo, string sSz, string sTx)
        {
            //色
            Brush brs = new SolidBrush(PnColor(sCo));
            //フォント
            Font fon = new Font(sFo, (float)Convert.ToDouble(sSz));
            //座標
            string[] sNums;
            PointF pntF;
            sNums = sZa.Split(',');
            pntF = pnPointF(sNums[0], sNums[1]);
            grfx.DrawString(sTx, fon, brs, pntF);
            brs.Dispose();
            fon.Dispose();
        }
        private void PnDrawRateText(
            Graphics grfx,
            string sZa, string sCo, string sFo, string sSz, string sTx, float fRotate)
        {
            //座標
            string[] sNums;
            PointF pntF;
            sNums = sZa.Split(',');
            pntF = pnPointF(sNums[0], sNums[1]);
            // Moves the origin to the anchor and rotates clockwise by fRotate degrees, so the text
            // is drawn at 0,0 in the rotated frame.
            grfx.TranslateTransform(pntF.X, pntF.Y);
            grfx.RotateTransform(fRotate);
            //色
            Brush brs = new SolidBrush(PnColor(sCo));
            //フォント
            Font fon = new Font(sFo, (float)Convert.ToDouble(sSz));
            grfx.DrawString(sTx, fon, brs, 0, 0);
            // Clears the whole transform back to identity so that later elements draw unrotated;
            // any transform set on the Graphics before this call is cleared as well.
            grfx.ResetTransform();
            brs.Dispose();
            fon.Dispose();
        }

        private Color PnColor(string sCo)
        {
            try {
                // A string starting with '#' is read as RRGGBB hex pairs; anything else is looked
                // up as a colour name. Example: "#1A2b3C" gives 26, 43, 60.
                if (sCo.Substring(0,1) == "#")
                {
                    int R = piColorNum(sCo.Substring(1,2));
                    int G = piColorNum(sCo.Substring(3,2));
                    int B = piColorNum(sCo.Substring(5,2));
                    return Color.FromArgb(R,G,B);
                }
                else
                {
                    return Color.FromName(sCo);
                }
            }
            catch
            {
                return Color.Black;
            }
        }
        /// <summary>
        /// Combines two hex digits into 0 to 255, treating a missing second digit as 0. Example:
        /// "1A" gives 1*16+10 = 26.
        /// </summary>
        private int  piColorNum(string sCo)
        {
            int i1 = 0;
            int i2 = 0;
             if (sCo.Length > 0) i1 = piCharToInt(sCo.Substring(0,1));
             if (sCo.Length > 1) i2 = piCharToInt(sCo.Substring(1,1));
             return i1 * 16 + i2;
        }
        private int piCharToInt(string sC)
        {
             int i = 0;
             // Convert.ToChar needs a one-character string. Upper-case A to F map to 10 to 15 by
             // subtracting 55 and lower-case by subtracting 87. Any character that is not a hex
             // digit returns 0.
             int iK = Convert.ToInt32(Convert.ToChar(sC));
             //0-9 48-57
             switch (iK){
                 case 48://'0'
                 case 49://'1'
                 case 50://'2'
                 case 51://'3'
                 case 52://'4'
                 case 53://'5'
                 case 54://'6'
                 case 55://'7'
                 case 56://'8'
                 case 57://'9'
                      i = iK-48;
                      break;
                 case 65://'A'
                 case 66://'B'
                 case 67://'C'
                 case 68://'D'
                 case 69://'E'
                 case 70://'F'
                      i = iK - 55;
                      break;
                 case 97://'a'
                 case 98://'b'
                 case 99://'c'
                 case 100://'d'
                 case 101://'e'
                 case 102://'f'
                      i = iK - 87;
                      break;
                 case 58://':'
                 case 59://';'
                 case 60://'<'
                 case 61://'='
                 case 62://'>'
                 case 63://'?'
                 case 64://'@'
                    break;
             }
             return i;
        }
        /// <summary>
        /// Maps a model point to pane pixels around the pane centre using the stored midpoints and
        /// scale. The second model coordinate becomes screen X, and the first becomes screen Y with
        /// its sign flipped, so larger first values are drawn higher. Example: 500x500 pane,
        /// midpoints 5 and 10, scale 44, point "7,12" gives X = 250+2*44 = 338 and Y = 250-2*44 =
        /// 162.
        /// </summary>
        private PointF pnPointF(string sx,string sy)
        {
            double dSx = Convert.ToDouble(pPaneHyoj.Width)/2.0 + (Convert.ToDouble(sy) - pdPnt[5]) * pdPnt[6];
            double dSy = Convert.ToDouble(pPaneHyoj.Height)/2.0 - (Convert.ToDouble(sx) - pdPnt[4]) * pdPnt[6];
            return new PointF((float)dSx, (float)dSy);
        }

        /// <summary>
        /// Clears all checks, then checks only the item matching the rounded zoom factor and sets
        /// the button label to match it; a factor outside 1 to 4 leaves everything unchecked.
        /// </summary>
        private void pToolBarSet()
        {
            toolStripMenuItem1.Checked = false;
            toolStripMenuItem2.Checked = false;
            toolStripMenuItem3.Checked = false;
            toolStripMenuItem4.Checked = false;
            switch (Convert.ToInt32(dZoom))
            {
                case 1:
                    toolStripMenuItem1.Checked = true;
                    toolStripSplitButton1.Text = "倍率(×１)";
                    break;
                case 2:
                    toolStripMenuItem2.Checked = true;
                    toolStripSplitButton1.Text = "倍率(×２)";
                    break;
                case 3:
                    toolStripMenuItem3.Checked = true;
                    toolStripSplitButton1.Text = "倍率(×４)";
                    break;
                case 4:
                    toolStripMenuItem4.Checked = true;
                    toolStripSplitButton1.Text = "倍率(×８)";
                    break;
            }
            // The pane becomes 500 pixels times the factor, which the scrolling panel lets the
            // user pan across.
            pPaneHyoj.Width = Convert.ToInt32(dZoom * 500.0);
            pPaneHyoj.Height = Convert.ToInt32(dZoom * 500.0);
            // pdPnt must already hold eight slots, which only PntRectSet allocates. The scale is
            // taken from the base in slot 7, so repeated zooming does not compound.
            pdPnt[6] = pdPnt[7] * dZoom;
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes designer-created components only on an explicit dispose, not during
            // finalization.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// Builds the hidden bottom status strip with the zoom split button and its four menu
        /// items, and docks panel1 to fill the rest of the control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uccZahyoPanel));
            this.sStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // sStrip
            // 
            this.sStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1});
            this.sStrip.Location = new System.Drawing.Point(0, 128);
            this.sStrip.Name = "sStrip";
            this.sStrip.Size = new System.Drawing.Size(150, 22);
            this.sStrip.TabIndex = 0;
            this.sStrip.Text = "statusStrip1";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(73, 20);
            this.toolStripSplitButton1.Text = "倍率(×１)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem1.Text = "×１";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem2.Text = "×２";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem3.Text = "×４";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem4.Text = "×８";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 128);
            this.panel1.TabIndex = 1;
            // 
            // uccZahyoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.sStrip);
            this.Name = "uccZahyoPanel";
            this.sStrip.ResumeLayout(false);
            this.sStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
