/*
 * Computes the two tangent points from an outside point to a circle, inside a WinForms user
 * control made of a six-row grid, a preview panel, and builders for print, CSV and SFC output. The
 * host feeds points one at a time by setting ZahyoName, then ZahyoX, then ZahyoY. Setting Y runs
 * ZahyoHanei, which uses the iType counter and the radio buttons to place the point on the circle
 * side (columns 1–3) or the point side (columns 5–7). For the circumference-point and three-point
 * modes it also derives the radius or the circumcentre. The Calc button reads centre, radius and
 * point back from the grid, records inside, on-circle or tangent in iResultType, writes tangent
 * coordinates and bearings, and redraws the preview. The print, CSV, SFC and preview builders all
 * read the grid's cell text, and Register passes the tangent points back to the parent frmCalcData
 * form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace BriteLin
{
    /// <summary>
    /// All working state lives in the fields below and in the grid cells; the grid has columns 0–7
    /// (P1, N1, X1, Y1, P2, N2, X2, Y2) and rows 0–5, and several methods address cells by these
    /// numeric indexes.
    /// </summary>
    public class ucEnSessen : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Preview drawing panel; StartUP docks it into panel2 and leaves it disabled until the
        /// first calculation gives it a drawing and enables it.
        /// </summary>
        private uccZahyoPanel uccPanel = new uccZahyoPanel();
        private RadioButton rdoPR1;
        private Button btnCalc;
        private RadioButton rdoCL2;
        private DataGridView dGridView1;
        private Panel panel1;
        private Panel panel3;
        private RadioButton rdoCL1;
        private Button btnClear;
        private GroupBox groupBox1;
        private RadioButton rdoRL1;
        private RadioButton rdoPP1;
        private Button btnToroku;

        /// <summary>
        /// Last CSV-export document; CsvUseDocumentMake replaces it on each call.
        /// </summary>
        private XmlDocument pxDoc = new XmlDocument();
        private XmlDocument ppDoc = new XmlDocument();
        /// <summary>
        /// Last SFC-export document; SfcUseDocumentMake replaces it on each call.
        /// </summary>
        private XmlDocument pxSfc = new XmlDocument();
        /// <summary>
        /// Print XML from the last ResultPrintDocumentGet call that had a result; exposed through
        /// InsatsuUseXmlDocument.
        /// </summary>
        private XmlDocument pxPrn = new XmlDocument();
        /// <summary>
        /// Print options; indexes 3 (date), 4 (time) and 5 (sketch) are read in this class, and
        /// KankyoSentai replaces the array.
        /// </summary>
        private bool[] bSetKan = { true, true, true, true, true, true };
        /// <summary>
        /// Name and coordinates of the last point pushed in by the host; ZahyoHanei places them
        /// into the grid.
        /// </summary>
        private double dPointX = 0;
        private double dPointY = 0;
        private string sPointN = "";
        /// <summary>
        /// Radius from ResultRange at 15 decimals; when it is non-empty, CalcOnClicked uses it
        /// instead of the 3-decimal grid text. ClearGrid empties it except for a point-side clear.
        /// </summary>
        private string sRangLong = "";
        private string sDocumentName = "";
        /// <summary>
        /// Slot counter for incoming points: ZahyoHanei reads it to choose the target row and then
        /// increments it. ClearGrid resets it to 0, and InputType can set it.
        /// </summary>
        private int iType = 0;
        /// <summary>
        /// Outcome of the last calculation: 0 none, 1 point inside the circle, 2 point on the
        /// circumference, 3 two tangents found.
        /// </summary>
        private int iResultType = 0;
        /// <summary>
        /// Circle-definition method chosen by radio button: 1 centre and circumference point, 2
        /// centre and radius, 3 three circumference points.
        /// </summary>
        private int iCalcType = 0;
        private Panel panel2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must create the controls first, because StartUP styles them, fills
        /// the grid and attaches the handlers.
        /// </summary>
        public ucEnSessen()
        {
            InitializeComponent();
            StartUP();
        }
        /// <summary>
        /// Overrides the slot counter, so the next ZahyoY assignment fills the slot given here.
        /// </summary>
        public int InputType
        {
            set { iType = value; }
        }
        public string ZahyoName
        {
            set { sPointN = value; }
        }
        public double ZahyoX
        {
            set { dPointX = value; }
        }
        /// <summary>
        /// Assigning Y is what places the point, so name and X must already be set; each assignment
        /// also advances iType.
        /// </summary>
        public double ZahyoY
        {
            set { dPointY = value; ZahyoHanei();}
        }
        /// <summary>
        /// Timestamp name produced by the last ResultPrintDocumentGet call that had a result; empty
        /// before that.
        /// </summary>
        public string InsatsuUseDocumentName
        {
            get { return sDocumentName; }
        }
        /// <summary>
        /// True once CalcOnClicked has classified the point; any ClearGrid call sets it back to
        /// false.
        /// </summary>
        public bool KeisanShimashitayo
        {
            get { if (iResultType == 0)return false; else return true; }
        }
        public XmlDocument InsatsuUseXmlDocument
        {
            get { return pxPrn; }
        }

        /// <summary>
        /// One-time setup: places the preview, styles the grid, builds its columns and rows, blanks
        /// the data cells, then attaches the event handlers.
        /// </summary>
        private void StartUP()
        {
            uccPanel.Parent = panel2;
            uccPanel.Dock = DockStyle.Fill;
            uccPanel.UcBackColor = Color.SandyBrown;
            uccPanel.PnlBackColor = Color.SlateBlue;
            uccPanel.Enabled = false;

            dGridView1.BackgroundColor = Color.LightSkyBlue;
            dGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGridView1.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dGridView1.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick;
            dGridView1.GridColor = Color.Navy;
            dGridView1.AllowUserToAddRows = false;
            dGridView1.RowHeadersVisible = false;
            dGridView1.RowTemplate.Height = 19;
            // The left four columns describe the circle and the right four the point and its
            // results; X1 on row 2 holds the radius, hence the "(径)" header.
            GridColumnAdd(dGridView1, "P1", " 項目",60, DataGridViewContentAlignment.MiddleCenter, DataGridViewColumnSortMode.NotSortable, true);
            GridColumnAdd(dGridView1, "N1", " 円点名",50, DataGridViewContentAlignment.MiddleCenter, DataGridViewColumnSortMode.NotSortable, true);
            GridColumnAdd(dGridView1, "X1", "　Ｘ1 (径)", 70, DataGridViewContentAlignment.MiddleRight, DataGridViewColumnSortMode.NotSortable, true);
            GridColumnAdd(dGridView1, "Y1", "　Ｙ1", 70, DataGridViewContentAlignment.MiddleRight, DataGridViewColumnSortMode.NotSortable, true);
            GridColumnAdd(dGridView1, "P2", " 項目", 60, DataGridViewContentAlignment.MiddleCenter, DataGridViewColumnSortMode.NotSortable, true);
            GridColumnAdd(dGridView1, "N2", " 点　名", 50, DataGridViewContentAlignment.MiddleCenter, DataGridViewColumnSortMode.NotSortable, true);
            GridColumnAdd(dGridView1, "X2", "　Ｘ2", 70, DataGridViewContentAlignment.MiddleRight, DataGridViewColumnSortMode.NotSortable, true);
            GridColumnAdd(dGridView1, "Y2", "　Ｙ2", 70, DataGridViewContentAlignment.MiddleRight, DataGridViewColumnSortMode.NotSortable, true);
            // Each call adds one row with its two labels; the first argument is a per-column
            // read-only/colour pattern interpreted by GridRowAdd.
            GridRowAdd("31113111", "中　心", "ポイント");
            GridRowAdd("31113212", "円周点", "　距離");
            GridRowAdd("32123211", "半　径", "接点１");
            GridRowAdd("31113211", "周上１", "　方向");
            GridRowAdd("31113211", "周上２", "接点２");
            GridRowAdd("31113212", "周上３", "　方向");
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.btnCalc, "計算");
            toolTip1.SetToolTip(this.btnClear, "計算のクリア");
            toolTip1.SetToolTip(this.btnToroku, "結果をグリッドに登録");
            // The handlers are not attached yet, so iCalcType is set by hand to match the default
            // method radio (centre and circumference point).
            rdoCL1.Checked = true;
            rdoPP1.Checked = true;
            iCalcType = 1;

            // Blanks every data cell to "" but skips column 0 and column 4, which hold the P1 and
            // P2 labels. Later code compares Value.ToString() with "", so the cells must hold
            // strings rather than null.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 1; j < 8; j++)
                {
                    if (j != 4) dGridView1[j, i].Value = ""; 
                }
            }
            // All five radio buttons share one handler, which tells them apart by the last
            // character of the control name.
            rdoCL1.Click += new System.EventHandler(RdoEnOnClicked); 
            rdoCL2.Click += new System.EventHandler(RdoEnOnClicked);
            rdoPP1.Click += new System.EventHandler(RdoEnOnClicked);
            rdoPR1.Click += new System.EventHandler(RdoEnOnClicked);
            rdoRL1.Click += new System.EventHandler(RdoEnOnClicked);

            this.btnClear.Click += new System.EventHandler(this.BtnClearOnClicked);
            this.btnCalc.Click += new System.EventHandler(this.CalcOnClicked);
            this.btnToroku.Click += new System.EventHandler(this.BtnTorokuOnClick);
            // Subscribed after all the setup writes above, so filling and blanking the grid does
            // not run the handler.
            this.dGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(GridCellValueOnChanged);
            // Register stays disabled until a calculation ends with the point on the circle or
            // with tangents.
            btnToroku.Enabled = false;
        }
        /// <summary>
        /// Adds one text column with the given name, header, width, alignment, sort mode and
        /// visibility; every call here passes NotSortable and visible.
        /// </summary>
        private void GridColumnAdd(DataGridView dGrid, string sName,string sHead, int iWidth, DataGridViewContentAlignment dcAlign, DataGridViewColumnSortMode dgSort,bool bVisi)
        {
            DataGridViewTextBoxColumn colNom = new DataGridViewTextBoxColumn();
            colNom.Name = sName;
            colNom.HeaderText = sHead;
            colNom.Width = iWidth;
            colNom.DefaultCellStyle.Alignment = dcAlign;
            colNom.SortMode = dgSort;
            colNom.Visible = bVisi;
            dGrid.Columns.Add(colNom);
        }
        /// <summary>
        /// Appends a row, writes the non-empty labels into P1 and P2, then reads sROnly one
        /// character per column index. A '1' marks that cell read-only in MistyRose, '2' in
        /// Lavender and '3' in DarkSeaGreen; other characters leave it editable. For "32123211",
        /// columns 0 and 4 turn green, 1, 3 and 5 lavender, and 2, 6 and 7 rose. The six patterns
        /// used here contain only 1–3, so every cell starts read-only.
        /// </summary>
        private void GridRowAdd(string sROnly,string sPoin1, string sPoin2)
        {
            dGridView1.Rows.Add();
            // The new row is the last one, so its index is Count − 1.
            int iRw = dGridView1.Rows.Count - 1;
            if (sPoin1 != "") dGridView1["P1", iRw].Value = sPoin1;
            if (sPoin2 != "") dGridView1["P2", iRw].Value = sPoin2;
            for (int i = 0; i < sROnly.Length; i++)
            {
                if (sROnly.Substring(i,1) == "1")
                {
                    dGridView1[i, iRw].ReadOnly = true;
                    dGridView1[i, iRw].Style.BackColor = Color.MistyRose;
                }
                if (sROnly.Substring(i,1) == "2")
                {
                    dGridView1[i, iRw].ReadOnly = true;
                    dGridView1[i, iRw].Style.BackColor = Color.Lavender;
                }
                if (sROnly.Substring(i,1) == "3")
                {
                    dGridView1[i, iRw].ReadOnly = true;
                    dGridView1[i, iRw].Style.BackColor = Color.DarkSeaGreen;
                }
            }
        }
        private void pXmlDocGet()
        {
            frmCalcData frmC = (frmCalcData)this.ParentForm;
            ppDoc = frmC.ZXDocument;
            frmC = null;
        }
        /// <summary>
        /// Places the last pushed point according to the mode radios and the iType counter, then
        /// advances the counter. Each mode accepts only a fixed number of slots and ignores points
        /// beyond them.
        /// </summary>
        private void ZahyoHanei()
        {
            if (rdoCL1.Checked)
            {
                // Centre-and-circumference-point mode: slot 0 is the centre (row 0) and slot 1 is
                // the circumference point (row 1).
                if (rdoPP1.Checked)
                {
                    switch (iType)
                    {
                        case 0:
                            DGridDataHyoji(1, 0);
                            break;
                        case 1:
                            DGridDataHyoji(1, 1);
                            // The radius is the distance from the row-0 centre to this point, so
                            // the centre must have been pushed first.
                            dGridView1["X1", 2].Value = ResultRange(1);
                            break;
                    }
                }
                // Centre-and-radius mode takes only the centre; the user types the radius into the
                // cell that RdoEnOnClicked unlocks.
                if (rdoPR1.Checked)
                {
                    if (iType == 0) DGridDataHyoji(1, 0);

                }
                if (rdoRL1.Checked)
                {
                    // Three-point mode: slots 0, 1 and 2 go to rows 3, 4 and 5 (周上1–3).
                    if (iType < 3) DGridDataHyoji(1, iType +3);
                    // Once the third point is in, the circumcentre and radius are computed into
                    // rows 0 and 2.
                    if (iType == 2)ResultCircleToGrid(1);
                }
            }
            else
            {
                // Point mode takes only the first pushed point, into N2/X2/Y2 of row 0.
                switch (iType)
                {
                    case 0:
                        DGridDataHyoji(5, 0);
                        break;
                }
            }
            // Advances even when the point was ignored, so extra pushes do nothing until ClearGrid
            // or InputType resets the counter.
            iType++;
        }
        /// <summary>
        /// Writes the stored name, X and Y into three adjacent columns starting at iCol: 1 targets
        /// N1/X1/Y1 and 5 targets N2/X2/Y2. Coordinates are written with 3 decimals.
        /// </summary>
        private void DGridDataHyoji(int iCol,int iRow)
        {
            dGridView1[iCol, iRow].Value = sPointN;
            dGridView1[iCol + 1, iRow].Value = dPointX.ToString("0.000");
            dGridView1[iCol + 2, iRow].Value = dPointY.ToString("0.000");
        }
        /// <summary>
        /// Euclidean distance from the row-0 point (circle side when iEno is 1, point side
        /// otherwise) to the last pushed point. For a centre at (0,0) and a point at (3,4), it
        /// returns "5.000" and sets sRangLong to "5.000000000000000".
        /// </summary>
        private string ResultRange(int iEno)
        {
            string sB = "";
            double dX = 0; double dY =0;double dXc =0;double dYc=0;
            if (iEno == 1) { dX = Convert.ToDouble(dGridView1["X1", 0].Value); dY = Convert.ToDouble(dGridView1["Y1", 0].Value); }
            else { dX = Convert.ToDouble(dGridView1["X2", 0].Value); dY = Convert.ToDouble(dGridView1["Y2", 0].Value); }
            dXc = dX - dPointX;dYc = dY - dPointY;
            dX = Math.Sqrt(dXc * dXc + dYc * dYc);
            // The full-precision copy lets CalcOnClicked avoid the 3-decimal rounding of the
            // displayed value.
            sRangLong = dX.ToString("0.000000000000000");
            sB = dX.ToString("0.000");
            return sB;
        }
        /// <summary>
        /// Finds the circle through the points in rows 3–5 by intersecting the perpendicular
        /// bisectors of P1P2 and P1P3. It writes the centre to row 0 and the radius to row 2, using
        /// column iEno*3−1 as X and iEno*3 as Y (columns 2 and 3 for iEno 1). On failure it writes
        /// "ダメ" to column iEno*3−2 and the reason to the X column of row 0, then returns.
        /// </summary>
        private void ResultCircleToGrid(int iEno)
        {
            double dC1; double dC2; double dR1;double dR2;double dC3;
            double dCx = 0; double dCy = 0; double x1 = 0; double y1 = 0;
            double dK1;
            double dkei1;double dkei2;double dkei3; double dkei4; double dx;double dy;
            double dR3; double d1; double d2; double d3;
            double dr1; double dr2; double dr3;
            dC1 = Convert.ToDouble(dGridView1[iEno * 3 - 1, 3].Value);
            dR1 = Convert.ToDouble(dGridView1[iEno * 3, 3].Value);
            dC2 = Convert.ToDouble(dGridView1[iEno * 3 - 1, 4].Value);
            dR2 = Convert.ToDouble(dGridView1[iEno * 3, 4].Value);
            dC3 = Convert.ToDouble(dGridView1[iEno * 3 - 1, 5].Value);
            dR3 = Convert.ToDouble(dGridView1[iEno * 3, 5].Value);

            // (dCx,dCy) is the midpoint of P1P2 and (x1,y1) the midpoint of P1P3; d1/d2 are the
            // X/Y differences of P1−P2 and d3/dK1 those of P1−P3. Each non-axis bisector is
            // handled as X = slope*Y + intercept.
            dCx = (dC1 + dC2) / 2;
            dCy = (dR1 + dR2) / 2;
            x1 = (dC1 + dC3) / 2;
            y1 = (dR1 + dR3) / 2;

            d1 = dC1 - dC2;
            d2 = dR1 - dR2;
            d3 = dC1 - dC3;
            dK1 = dR1 - dR3;

            // When P1 and P2 share an X value, their bisector is the line Y = dCy.
            if (d1 == 0)
            {
                // Both differences are zero, so P1 and P2 coincide.
                if (d2 == 0)
                {
                    dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
                    dGridView1[iEno * 3 - 1, 0].Value = "同一点あり";
                    return;
                }
                else
                {
                    // P3 also shares that X value, so all three points lie on one line and the
                    // bisectors are parallel.
                    if (d3 == 0)
                    {
                        dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
                        dGridView1[iEno * 3 - 1, 0].Value = "平行直線";
                        return;
                    }
                    else
                    {
                        // P1 and P3 share a Y value, so their bisector is X = x1 and the centre is
                        // (x1, dCy).
                        if (dK1 == 0)
                        {
                            dGridView1[iEno * 3 - 1, 0].Value = x1.ToString("0.000");
                            dGridView1[iEno * 3, 0].Value = dCy.ToString("0.000");
                            dr1 = x1 - dC1;dr2 = dCy - dR1;
                            dr3 = Math.Sqrt(dr1 * dr1 + dr2 * dr2);
                            dGridView1[iEno * 3 - 1, 2].Value = dr3.ToString("0.000");
                        }
                        else
                        {
                            // This evaluates the P1P3 bisector X = dkei2*Y + dkei4 at Y = dCy. For
                            // P1(0,5), P2(0,−5), P3(5,0): dCy=0, x1=y1=2.5, dkei2=1 and dkei4=0,
                            // which gives centre (0,0) and radius 5.
                            dkei2 = -dK1 / d3;
                            dkei4 = x1 - dkei2 * y1;
                            dkei1 = dkei2 * dCy + dkei4;
                            dGridView1[iEno * 3 - 1, 0].Value = dkei1.ToString("0.000");
                            dGridView1[iEno * 3, 0].Value = dCy.ToString("0.000");
                            dr1 = dkei1 - dC1; dr2 = dCy - dR1;
                            dr3 = Math.Sqrt(dr1 * dr1 + dr2 * dr2);
                            dGridView1[iEno * 3 - 1, 2].Value = dr3.ToString("0.000");
                        }
                    }
                }
            }
            else
            {
                // P1 and P2 share a Y value, so their bisector is the line X = dCx.
                if (d2 == 0)
                {
                    if (d3 == 0)
                    {
                        // P1 and P3 also coincide here, because both their differences are zero.
                        if (dK1 == 0)
                        {
                            dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
                            dGridView1[iEno * 3 - 1, 0].Value = "同一点あり";
                            return;
                        }
                        else
                        {
                            // The P1P3 bisector is Y = y1 (the pair shares X), so the centre is
                            // (dCx, y1).
                            dGridView1[iEno * 3 - 1, 0].Value = dCx.ToString("0.000");
                            dGridView1[iEno * 3, 0].Value = y1.ToString("0.000");
                            dr1 = dCx - dC1; dr2 = y1 - dR1;
                            dr3 = Math.Sqrt(dr1 * dr1 + dr2 * dr2);
                            dGridView1[iEno * 3 - 1, 2].Value = dr3.ToString("0.000");
                        }
                    }
                    else
                    {
                        // All three points share one Y value, so they lie on one line.
                        if (dK1 == 0)
                        {
                            dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
                            dGridView1[iEno * 3 - 1, 0].Value = "平行直線";
                            return;
                        }
                        else
                        {
                            // The P1P3 bisector is solved for Y at X = dCx; dkei2 is non-zero here
                            // because dK1 is non-zero.
                            dkei2 = -dK1 / d3;
                            dkei4 = x1 - dkei2 * y1;
                            dkei3 = (dCx - dkei4) / dkei2;
                            dGridView1[iEno * 3 - 1, 0].Value = dCx.ToString("0.000");
                            dGridView1[iEno * 3, 0].Value = dkei3.ToString("0.000");
                            dr1 = dCx - dC1; dr2 = dkei3 - dR1;
                            dr3 = Math.Sqrt(dr1 * dr1 + dr2 * dr2);
                            dGridView1[iEno * 3 - 1, 2].Value = dr3.ToString("0.000");
                        }
                    }
                }
                else
                {
                    // Neither P1P2 difference is zero, so that bisector is oblique with slope
                    // −d2/d1 in the X = slope*Y + intercept form.
                    if (d3 == 0)
                    {
                        // Both P1P3 differences are zero, so P1 and P3 coincide.
                        if (dK1 == 0)
                        {
                            dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
                            dGridView1[iEno * 3 - 1, 0].Value = "同一点あり";
                            return;
                        }
                        else
                        {
                            // The P1P3 bisector is Y = y1, so the centre is the P1P2 bisector
                            // evaluated at Y = y1.
                            dkei2 = -d2 / d1;
                            dkei4 = dCx - dkei2 * dCy;
                            dkei1 = dkei2 * y1 + dkei4;
                            dGridView1[iEno * 3 - 1, 0].Value = dkei1.ToString("0.000");
                            dGridView1[iEno * 3, 0].Value = y1.ToString("0.000");
                            dr1 = dkei1 - dC1; dr2 = y1 - dR1;
                            dr3 = Math.Sqrt(dr1 * dr1 + dr2 * dr2);
                            dGridView1[iEno * 3 - 1, 2].Value = dr3.ToString("0.000");
                        }
                    }
                    else
                    {
                        // The P1P3 bisector is X = x1, so this solves the P1P2 bisector for Y. For
                        // P1(5,0), P2(0,5), P3(−5,0): dkei2=1, dCx=dCy=2.5, dkei4=0 and x1=0,
                        // which gives centre (0,0) and radius 5.
                        if (dK1 == 0)
                        {
                            dkei2 = -d2 / d1;
                            dkei4 = dCx - dkei2 * dCy;
                            dkei1 = (x1 -dkei4) / dkei2;
                            dGridView1[iEno * 3 - 1, 0].Value = x1.ToString("0.000");
                            dGridView1[iEno * 3, 0].Value = dkei1.ToString("0.000");
                            dr1 = x1 - dC1; dr2 = dkei1 - dR1;
                            dr3 = Math.Sqrt(dr1 * dr1 + dr2 * dr2);
                            dGridView1[iEno * 3 - 1, 2].Value = dr3.ToString("0.000");

                        }
                        else
                        {
                            // Both bisectors are oblique; equal slopes mean parallel bisectors,
                            // which happens when the three points are collinear.
                            dkei1 = -d2 / d1;dkei2 = -dK1 / d3;
                            if (dkei1 == dkei2)
                            {
                                dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
                                dGridView1[iEno * 3 - 1, 0].Value = "平行直線";
                                return;
                            }
                            // Equating X = dkei1*Y + dkei3 with X = dkei2*Y + dkei4 gives the
                            // centre. dx holds the resulting Y and dy the resulting X, which is
                            // why dy goes into the X column.
                            dkei3 = dCx - dkei1 * dCy;dkei4 = x1 - dkei2 * y1;
                            dx = (-dkei3 + dkei4) / (dkei1 - dkei2);
                            dy = dkei1 * dx + dkei3;
                            dGridView1[iEno * 3 - 1, 0].Value = dy.ToString("0.000");
                            dGridView1[iEno * 3, 0].Value = dx.ToString("0.000");
                            // The radius is the distance from the centre to P1.
                            dr1 = dy - dC1; dr2 = dx - dR1;
                            dr3 = Math.Sqrt(dr1 * dr1 + dr2 * dr2);
                            dGridView1[iEno * 3 - 1, 2].Value = dr3.ToString("0.000");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps a reference to the caller's array; printing reads indexes 3 to 5, so it needs at
        /// least six elements.
        /// </summary>
        public void KankyoSentai(bool[] bSet)
        {
            bSetKan = bSet;
        }
        /// <summary>
        /// Builds the report as XML through clsXmlDocMake and converts it into a PrintDocument with
        /// PrinDocMake. When no calculation has run (iResultType 0), it returns a fresh empty
        /// PrintDocument and leaves pxPrn and sDocumentName unchanged.
        /// </summary>
        public PrintDocument ResultPrintDocumentGet()
        {
            PrintDocument prtD = new PrintDocument();
            clsXmlDocMake clxDoc = new clsXmlDocMake();
            PrinDocMake pDocMake = new PrinDocMake();
            string save = ""; string sPage = "";
            string sTitle = "";string sHiduke = "";
            sTitle = "円と直線の交点";
            // The date and time are each included only when their option is on; time without date
            // gives a string that starts with spaces.
            if (bSetKan[3])sHiduke = DateTime.Now.ToLongDateString();
            if (bSetKan[4])sHiduke =sHiduke + "  " + DateTime.Now.ToLongTimeString();
            if (iResultType > 0)
            {
                // The builder calls run in this order: declaration, root, version, settings, page
                // head, items, then MakeItems(true) and MakeRootElement(). Item calls only appear
                // between the page head and MakeItems(true).
                clxDoc.MakeDeclaration();
                clxDoc.MakeRootElement("chohyo");
                clxDoc.MakeVersion("2.0");
                clxDoc.MakeSettings("A4", "false", "false", "default", "1", "false");
                sPage = "";
                PrnPageHead(clxDoc, 0, 0, sTitle, sPage, sHiduke);
                // Positions line up with PrnPageHead's labels: y 66 is the centre row and y 73 the
                // radius row on the left; y 45, 52 and 59 are point, direction and distance on the
                // right.
                clxDoc.AddItems("text", dGridView1["N1", 0].Value.ToString(), "50,66;14,6", "");
                clxDoc.AddItems("text", dGridView1["N2", 0].Value.ToString(), "135,45;14,6", "");
                clxDoc.AddItems("text", dGridView1["N2", 1].Value.ToString(), "135,52;14,6", "");
                clxDoc.AddItems("textformat", "far,,");
                clxDoc.AddItems("text", dGridView1["X1", 0].Value.ToString(), "64,66;24,6", "");
                clxDoc.AddItems("text", dGridView1["Y1", 0].Value.ToString(), "88,66;24,6", "");
                clxDoc.AddItems("text", dGridView1["X1", 2].Value.ToString(), "64,73;24,6", "");
                clxDoc.AddItems("text", dGridView1["X2", 0].Value.ToString(), "149,45;24,6", "");
                clxDoc.AddItems("text", dGridView1["Y2", 0].Value.ToString(), "173,45;24,6", "");
                clxDoc.AddItems("text", dGridView1["X2", 1].Value.ToString(), "149,59;24,6", "");
                // The direction angle from the circle centre to the point, as D-MM-SS text from
                // ChokusenHokokak.
                clxDoc.AddItems("text", ChokusenHokokak(dGridView1["X1", 0].Value.ToString(), dGridView1["Y1", 0].Value.ToString(),dGridView1["X2", 0].Value.ToString(), dGridView1["Y2", 0].Value.ToString()), "149,52;24,6", "");
                // The ellipse circles the chosen method label (y 44, 51 or 58 beside the labels at
                // 45, 52 and 59). Method 1 adds the circumference point, method 3 the three circle
                // points, and method 2 adds nothing because the radius is already printed.
                switch (iCalcType)
                {
                    case 1:
                        clxDoc.AddItems("ellipse", "1;32,44,7,7");
                        clxDoc.AddItems("text", dGridView1["X1", 1].Value.ToString(), "64,80;24,6", "");
                        clxDoc.AddItems("text", dGridView1["Y1", 1].Value.ToString(), "88,80;24,6", "");
                        clxDoc.AddItems("textformat", "near,,");
                        clxDoc.AddItems("text", dGridView1["N1", 1].Value.ToString(), "50,80;14,6", "");
                        break;
                    case 2:
                        clxDoc.AddItems("ellipse", "1;32,51,7,7");
                        break;
                    case 3:
                        clxDoc.AddItems("ellipse", "1;32,58,7,7");
                        clxDoc.AddItems("text", dGridView1["X1", 3].Value.ToString(), "64,80;24,6", "");
                        clxDoc.AddItems("text", dGridView1["Y1", 3].Value.ToString(), "88,80;24,6", "");
                        clxDoc.AddItems("text", dGridView1["X1", 4].Value.ToString(), "64,87;24,6", "");
                        clxDoc.AddItems("text", dGridView1["Y1", 4].Value.ToString(), "88,87;24,6", "");
                        clxDoc.AddItems("text", dGridView1["X1", 5].Value.ToString(), "64,94;24,6", "");
                        clxDoc.AddItems("text", dGridView1["Y1", 5].Value.ToString(), "88,94;24,6", "");
                        clxDoc.AddItems("textformat", "near,,");
                        clxDoc.AddItems("text", dGridView1["N1", 3].Value.ToString(), "50,80;14,6", "");
                        clxDoc.AddItems("text", dGridView1["N1", 4].Value.ToString(), "50,87;14,6", "");
                        clxDoc.AddItems("text", dGridView1["N1", 5].Value.ToString(), "50,94;14,6", "");
                        break;
                }
                clxDoc.AddItems("textformat","far,,");
                // The ellipse marks result label 1, 2 or 3 (y 114, 121, 128). For tangents, it
                // prints both tangent points, bearing 1 with the tangent length from row 3, and
                // bearing 2 from row 5.
                switch (iResultType)
                {
                    case 1:
                        clxDoc.AddItems("ellipse", "1;34,113,7,7");
                        clxDoc.AddItems("text", "な　し", "135,114;24,6", "");
                        clxDoc.AddItems("text", "な　し", "135,128;24,6", "");
                        break;
                    case 2:
                        clxDoc.AddItems("ellipse", "1;34,120,7,7");
                        clxDoc.AddItems("text", "(指定点)", "135,114;24,6", "");
                        clxDoc.AddItems("text", "な　し", "135,128;24,6", "");
                        break;
                    case 3:
                        clxDoc.AddItems("ellipse", "1;34,127,7,7");
                        clxDoc.AddItems("text", dGridView1["X2", 2].Value.ToString(), "135,114;24,6", "");
                        clxDoc.AddItems("text", dGridView1["Y2", 2].Value.ToString(), "160,114;24,6", "");
                        clxDoc.AddItems("text", dGridView1["X2", 4].Value.ToString(), "135,128;24,6", "");
                        clxDoc.AddItems("text", dGridView1["Y2", 4].Value.ToString(), "160,128;24,6", "");
                        clxDoc.AddItems("text", dGridView1["X2", 3].Value.ToString(), "135,120;24,6", "");
                        clxDoc.AddItems("text", dGridView1["Y2", 3].Value.ToString(), "160,120;24,6", "");
                        clxDoc.AddItems("text", dGridView1["X2", 5].Value.ToString(), "135,134;24,6", "");
                        break;
                }
                // The scaled sketch is added only when option 5 is on.
                if (bSetKan[5])
                {
                    PrnGraphMake(clxDoc);
                }
                clxDoc.MakeItems(true);
                // The document name is the local time as yyyyMMddHHmmss, fourteen digits.
                save = save + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString("00") +
                    System.DateTime.Now.Day.ToString("00") + System.DateTime.Now.Hour.ToString("00") +
                    System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                clxDoc.MakeRootElement();
                pDocMake.XDocument=clxDoc.XDocument;
                pDocMake.DocumentName =save; 
                pDocMake.ReturnPrintDocument();
                prtD = pDocMake.PDocument;
                // Kept so that InsatsuUseXmlDocument and InsatsuUseDocumentName return what was
                // just printed.
                pxPrn = clxDoc.XDocument;
                sDocumentName = save;
                clxDoc  = null;pDocMake = null;
            }
            return prtD;
        }
        /// <summary>
        /// Draws the fixed report frame: a box over x 28–198, y 36–100, with a vertical divider at
        /// x 113 splitting circle settings (left) from point data (right). It also draws the
        /// horizontal rules, the title, the optional date text and every static label that the
        /// value positions in ResultPrintDocumentGet are placed against.
        /// </summary>
        private void PrnPageHead(clsXmlDocMake cXml, int iKaishi, int iGyoNum, string sTitle, string sPage, string sHiduke)
        {
            cXml.MakeItems(false);
            // Each lineset changes the pen width used by the following box and line items (0.5,
            // 0.3 and 0.13 here).
            cXml.AddItems("lineset", "black,,0.5");
            cXml.AddItems("box", "1;28,36,170,64");
            cXml.AddItems("lineset", ",,0.3");
            cXml.AddItems("line", "28,44,198,44");
            cXml.AddItems("line", "113,36,113,100");
            cXml.AddItems("lineset", ",,0.13");
            cXml.AddItems("line", "28,65,198,65");
            cXml.AddItems("line", "28,79,113,79");
            cXml.AddItems("line", "100,119,190,119");
            cXml.AddItems("line", "100,133,190,133");
            cXml.AddItems("lineset", ",,0.3");
            cXml.AddItems("font", "ＭＳ ゴシック, 15, 2,");
            cXml.AddItems("textformat", "center,center,false");
            cXml.AddItems("text", sTitle, "45,20;130,9", "");
            cXml.AddItems("font", ", 10, 1,");
            cXml.AddItems("textformat", "far,,");
            if (sPage != "") cXml.AddItems("text", sPage, "135,10;65,6", "");
            if (sHiduke != "") cXml.AddItems("text", sHiduke, "115,28;85,7", "");
            cXml.AddItems("font", ", 12,,");
            cXml.AddItems("textformat", "center,center,");
            cXml.AddItems("text", "円　の　設　定", "30,37;80,7", "");
            cXml.AddItems("text", "点　の　指　定", "115,37;80,7", "");
            cXml.AddItems("font", ", 10,,");
            cXml.AddItems("textformat", "near,,");
            cXml.AddItems("text", "１．中心と円周上の１点", "33,45;50,6", "");
            cXml.AddItems("text", "２．中心と半径", "33,52;50,6", "");
            cXml.AddItems("text", "３．円周上の３点", "33,59;50,6", "");
            cXml.AddItems("text", "中　心", "32,66;45,6", "");
            cXml.AddItems("text", "半　径", "32,73;45,6", "");
            cXml.AddItems("text", "周上１", "32,80;45,6", "");
            cXml.AddItems("text", "周上２", "32,87;45,6", "");
            cXml.AddItems("text", "周上３", "32,94;45,6", "");
            cXml.AddItems("text", "ポイント", "117,45;50,6", "");
            cXml.AddItems("text", "円心の方向角", "117,52;50,6", "");
            cXml.AddItems("text", "円心との距離", "117,59;50,6", "");
            cXml.AddItems("font",", 12,,");
            cXml.AddItems("text","【 計 算 結 果 】","30,105;50,6","");
            cXml.AddItems("font", ", 10,,");
            cXml.AddItems("text", "１．点が円の内側", "35,114;50,6", "");
            cXml.AddItems("text", "２．点が円周上にある", "35,121;50,6", "");
            cXml.AddItems("text", "３．二本の接線がある", "35,128;50,6", "");
            cXml.AddItems("text", "接　点　１", "105,114;50,6", "");
            cXml.AddItems("text", "方向角と接線長", "110,120;50,6", "");
            cXml.AddItems("text", "接　点　２", "105,128;50,6", "");
            cXml.AddItems("text", "方向角", "110,134;50,6", "");
        }
        /// <summary>
        /// Adds a scaled sketch below the tables showing the circle, the centre and point names,
        /// and, for tangents, the tangent labels and lines. Ground coordinates map to page units as
        /// horizontal = (Y − centY)/dWari + 110 and vertical = −(X − centX)/dWari + 210, so larger
        /// X plots higher. With the scale from PrnGraphUseCenterCalc, centre (0,0), r 3 and point
        /// (5,0) land at 110,225 and 110,150.
        /// </summary>
        private void PrnGraphMake(clsXmlDocMake cXml)
        {
            double dCent_X = 0; double dCent_Y = 0; double dWari = 0;
            double dKei_X1 = 0;
            double dKei_Y1 = 0;
            double dKei_X2 = 0;
            double dKei_Y2 = 0;
            double dKei_Ry1 = 0; double dKei_Ry2 = 0;
            double dKei_R = 0;
            string sP1 = ""; string sP2 = "";
            string sP3 = ""; string sP4 = "";
            string sP5 = "";string sP6 = "";
            string sP7 = ""; string sP8 = ""; string sP9 = ""; 

            // Fills the ground centre and scale that every mapping below uses.
            PrnGraphUseCenterCalc(ref dCent_X, ref dCent_Y, ref dWari);
            dKei_X2 = 110; dKei_Y2 = 210;
            dKei_R = Convert.ToDouble(dGridView1["X1", 2].Value);
            dKei_X1 = Convert.ToDouble(dGridView1["X1", 0].Value);
            dKei_Y1 = Convert.ToDouble(dGridView1["Y1", 0].Value);
            // X + R with Y − R is the circle's bounding-box corner that maps to the top-left on
            // the page, where the ellipse item is anchored.
            dKei_Ry1 = dKei_X1 + dKei_R;dKei_Ry2 = dKei_Y1 - dKei_R;
            dKei_X1 = -(dKei_X1 - dCent_X) / dWari + dKei_Y2; dKei_Y1 = (dKei_Y1 - dCent_Y) / dWari + dKei_X2;
            sP2 = dKei_Y1.ToString() + "," + dKei_X1.ToString();
            dKei_Ry1 = -(dKei_Ry1 - dCent_X) / dWari + dKei_Y2;dKei_Ry2 = (dKei_Ry2-dCent_Y) / dWari+dKei_X2;
            sP6  = dKei_Ry2.ToString() + "," + dKei_Ry1.ToString();
            sP1 = dGridView1["N1", 0].Value.ToString();
            sP3 = dGridView1["N2", 0].Value.ToString();
            // The circle's diameter converted to page units, used for both the ellipse width and
            // height.
            dKei_R *= 2; dKei_R /= dWari;
            dKei_X1 = Convert.ToDouble(dGridView1["X2", 0].Value);
            dKei_Y1 = Convert.ToDouble(dGridView1["Y2", 0].Value);
            dKei_X1 = -(dKei_X1 - dCent_X) / dWari + dKei_Y2;
            dKei_Y1 = (dKei_Y1 - dCent_Y) / dWari + dKei_X2;
            sP4 = dKei_Y1.ToString() + "," + dKei_X1.ToString();
            cXml.AddItems("textformat", "near,near,");
            cXml.AddItems("font", ", 10, 1,");
            cXml.AddItems("text", sP1, sP2 + ";26,5", "");
            cXml.AddItems("text", sP3, sP4 + ";26,5", "");
            // The tangent labels reuse the P2 text of rows 2 and 4 (接点１, 接点２).
            if (iResultType == 3)
            {
                dKei_X1 = Convert.ToDouble(dGridView1["X2", 2].Value);
                dKei_Y1 = Convert.ToDouble(dGridView1["Y2", 2].Value);
                dKei_X1 = -(dKei_X1 - dCent_X) / dWari + dKei_Y2;dKei_Y1 = (dKei_Y1 - dCent_Y) / dWari + dKei_X2;
                sP5 = dKei_Y1.ToString() + "," + dKei_X1.ToString();
                sP8 = dGridView1["P2", 2].Value.ToString();
                cXml.AddItems("text", sP8, sP5 + ";26,5", "");
                dKei_X1 = Convert.ToDouble(dGridView1["X2", 4].Value);dKei_Y1 = Convert.ToDouble(dGridView1["Y2", 4].Value);
                dKei_X1 = -(dKei_X1 - dCent_X) / dWari + dKei_Y2; dKei_Y1 = (dKei_Y1 - dCent_Y) / dWari + dKei_X2;
                sP7 = dKei_Y1.ToString() + "," + dKei_X1.ToString();
                sP9 = dGridView1["P2", 4].Value.ToString();
                cXml.AddItems("text", sP9, sP7 + ";26,5", "");
            }
            cXml.AddItems("ellipse", "1;" + sP6 + "," + dKei_R.ToString() + "," + dKei_R.ToString());
            cXml.AddItems("lineset", "black,,0.13");
            // Two lines from the point to each tangent point, added only when tangents exist.
            if (iResultType == 3)
            {
                cXml.AddItems("line", sP4 + "," + sP5);
                cXml.AddItems("line", sP4 + "," + sP7);
            }
        }
        /// <summary>
        /// Takes the bounding box of the circle (centre ± radius) together with the point and
        /// returns its middle and a scale so the larger side spans 120 page units. For centre
        /// (0,0), r 3 and point (5,0): X runs −3..5 and Y −3..3, so the middle is (1,0) and dWari =
        /// 8/120.
        /// </summary>
        private void PrnGraphUseCenterCalc(ref double dCentX, ref double dCentY, ref double dWari)
        {
            double dX2 = 0;
            double dY2 = 0;
            double dX3 = 0;
            double dY3 = 0;
            double dHeight = 0;double dWidth = 0;
            double dR = 0;

            dR = Convert.ToDouble(dGridView1["X1", 2].Value);
            dX2 = Convert.ToDouble(dGridView1["X1", 0].Value);
            dY2 = Convert.ToDouble(dGridView1["Y1", 0].Value);
            dHeight = dX2 + dR;
            dWidth = dY2 + dR;
            dX3 = dX2 - dR;
            dY3 = dY2 - dR;
            dX2 = Convert.ToDouble(dGridView1["X2", 0].Value);
            dY2 = Convert.ToDouble(dGridView1["Y2", 0].Value);
            dHeight = Math.Max(dHeight, dX2);
            dWidth = Math.Max(dWidth, dY2);
            dX3 = Math.Min(dX3, dX2);
            dY3 = Math.Min(dY3, dY2);
            dCentX = (dHeight + dX3) / 2; dCentY = (dWidth + dY3) / 2;
            dX2 = (dHeight - dX3) / 120;
            dY2 = (dWidth - dY3) / 120;
            dWari =Math.Max( dX2, dY2);
            // The extent is zero only when the radius is 0 and the point sits on the centre; 1
            // prevents division by zero in PrnGraphMake.
            if (dWari == 0) dWari = 1;
        }
        private string TenkaraKyori(string sX1, string sY1, string sX2, string sY2)
        {
            double dX = Convert.ToDouble(sX1);
            double dY = Convert.ToDouble(sY1);
            double dX2 = Convert.ToDouble(sX2);
            double dY2 = Convert.ToDouble(sY2);
            double dX3 = dX - dX2;
            double dY3 = dY - dY2;
            return Math.Sqrt(dX3 * dX3 + dY3 * dY3).ToString("0.000");
        }
        /// <summary>
        /// Bearing from the first point to the second, measured from +X toward +Y in degrees (90 −
        /// atan2(ΔX,ΔY) equals atan2(ΔY,ΔX)), moved into 0–360 and returned as D-MM-SS text.
        /// </summary>
        private string ChokusenHokokak(string sX1, string sY1, string sX2, string sY2)
        {
            double dX1 = Convert.ToDouble(sX1);
            double dY1 = Convert.ToDouble(sY1);
            double dX2 = Convert.ToDouble(sX2);
            double dY2 = Convert.ToDouble(sY2);
            double d1 = dX2 - dX1;
            double d2 = dY2 - dY1;

            double dHouk = 90 - Math.Atan2(d1, d2) * 180 / Math.PI;
            if (dHouk < 0) dHouk += 360;
            // Coincident points have no direction and are reported as 0.
            if (d1 == 0 && d2 == 0) dHouk = 0;

            // Degrees and minutes are split off through fixed-width text. For 143.130102:
            // "0143.1301" gives 143; 0.130102×60 = 7.80612 gives "07.8061" and so 7 minutes;
            // 0.80612×60 ≈ 48.37 gives 48 seconds, so the result is "143-07-48".
            string sH = dHouk.ToString("0000.0000");
            int iD = Convert.ToInt32(sH.Substring(0, 4));
            double dH = dHouk - Convert.ToDouble(iD);
            dH *= 60;
            sH = dH.ToString("00.0000");
            int iF = Convert.ToInt32(sH.Substring(0, 2));
            dH -= Convert.ToDouble(iF);
            dH *= 60;
            // Convert.ToInt32 rounds to the nearest whole second (ties to even); 60 seconds or 60
            // minutes carry into the next unit.
            int iB = Convert.ToInt32(dH);
            if (iB == 60) { iB = 0; iF++; }
            if (iF == 60) { iF = 0; iD++; }
            return iD.ToString() + "-" + iF.ToString("00") + "-" + iB.ToString("00");
        }
        /// <summary>
        /// Builds a "csvuse" document of comma-separated rows: a header, then the centre with the
        /// radius in the last field. The circumference point is added when row 1 has a name, the
        /// three circle points when row 3 has a name, then the point. With tangents it adds both
        /// tangent points, with bearings recomputed from the 3-decimal grid text and the tangent
        /// length on the first row only.
        /// </summary>
        public XmlDocument CsvUseDocumentMake()
        {
            string sPS = "";
            pxDoc = new XmlDocument();
            clsXmlDocMake clxDc = new clsXmlDocMake();
            clxDc.MakeDeclaration();
            clxDc.MakeRootElement("csvuse");
            clxDc.AddItem1("row", "項目,測点,Ｘ座標,Ｙ座標,角度(方向),距離(半径)");
            sPS = "中心１," + dGridView1["N1", 0].Value.ToString() + "," + dGridView1["X1", 0].Value.ToString() + "," + dGridView1["Y1", 0].Value.ToString() + ",," + dGridView1["X1", 2].Value.ToString();
            clxDc.AddItem1("row", sPS);
            if (dGridView1["N1", 1].Value.ToString() != "")
            {
                 sPS = "円周点," + dGridView1["N1", 1].Value.ToString() + "," + dGridView1["X1", 1].Value.ToString() + "," + dGridView1["Y1", 1].Value.ToString() + ",,";
                 clxDc.AddItem1("row", sPS);
            }
            if (dGridView1["N1", 3].Value.ToString() != "")
            {
                sPS = "周上1-1," + dGridView1["N1", 3].Value.ToString() + "," + dGridView1["X1", 3].Value.ToString() + "," + dGridView1["Y1", 3].Value.ToString() + ",,";
                clxDc.AddItem1("row", sPS);
                sPS = "周上1-2," + dGridView1["N1", 4].Value.ToString() + "," + dGridView1["X1", 4].Value.ToString() + "," + dGridView1["Y1", 4].Value.ToString() + ",,";
                clxDc.AddItem1("row", sPS);
                sPS = "周上1-3," + dGridView1["N1", 5].Value.ToString() + "," + dGridView1["X1", 5].Value.ToString() + "," + dGridView1["Y1", 5].Value.ToString() + ",,";
                clxDc.AddItem1("row", sPS);
            }
            sPS = "点１," + dGridView1["N2", 0].Value.ToString() + "," + dGridView1["X2", 0].Value.ToString() + "," + dGridView1["Y2", 0].Value.ToString() + ",,";
            clxDc.AddItem1("row", sPS);
            if (iResultType == 3)
            {
                sPS = "接点１,," + dGridView1["X2", 2].Value.ToString() + "," + dGridView1["Y2", 2].Value.ToString() + "," +
                    ChokusenHokokak(dGridView1["X2", 0].Value.ToString(), dGridView1["Y2", 0].Value.ToString(),
                    dGridView1["X2", 2].Value.ToString(), dGridView1["Y2", 2].Value.ToString()) + "," + dGridView1["X2", 1].Value.ToString();
                clxDc.AddItem1("row", sPS);
                sPS = "接点２,," + dGridView1["X2", 4].Value.ToString() + "," + dGridView1["Y2", 4].Value.ToString() + "," +
                    ChokusenHokokak(dGridView1["X2", 0].Value.ToString(), dGridView1["Y2", 0].Value.ToString(),
                    dGridView1["X2", 4].Value.ToString(), dGridView1["Y2", 4].Value.ToString()) + ",";
                clxDc.AddItem1("row", sPS);
            }
            clxDc.MakeRootElement();
            pxDoc = clxDc.XDocument;
            clxDc = null;
            return pxDoc;
        }
        /// <summary>
        /// Builds an "sfcuse" document: an EL row with centre and radius, LB rows for the points
        /// that define the circle (chosen by iCalcType), then rows chosen by iResultType. On-circle
        /// adds the point; tangents add the point plus LC rows for the tangent points labelled with
        /// the P2 text. An inside result adds no point row.
        /// </summary>
        public XmlDocument SfcUseDocumentMake()
        {
            string sPS = "";
            pxSfc = new XmlDocument();
            clsXmlDocMake clxDc = new clsXmlDocMake();
            clxDc.MakeDeclaration();
            clxDc.MakeRootElement("sfcuse");
            sPS = "EL,1," + dGridView1["X1", 0].Value.ToString() + "," + dGridView1["Y1", 0].Value.ToString() +
                "," + dGridView1["X1", 2].Value.ToString();
            clxDc.AddItem1("row", sPS);
            switch (iCalcType)
            {
                case 1:
                    sPS = "LB," + dGridView1["N1", 0].Value.ToString() + "," +
                        dGridView1["X1", 0].Value.ToString() + "," + dGridView1["Y1", 0].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    sPS = "LB," + dGridView1["N1", 1].Value.ToString() + "," +
                        dGridView1["X1", 1].Value.ToString() + "," + dGridView1["Y1", 1].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    break;
                case 2:
                    sPS = "LB," + dGridView1["N1", 0].Value.ToString() + "," +
                        dGridView1["X1", 0].Value.ToString() + "," + dGridView1["Y1", 0].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    break;
                case 3:
                    sPS = "LB," + dGridView1["N1", 3].Value.ToString() + "," +
                        dGridView1["X1", 3].Value.ToString() + "," + dGridView1["Y1", 3].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    sPS = "LB," + dGridView1["N1", 4].Value.ToString() + "," +
                        dGridView1["X1", 4].Value.ToString() + "," + dGridView1["Y1", 4].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    sPS = "LB," + dGridView1["N1", 5].Value.ToString() + "," +
                        dGridView1["X1", 5].Value.ToString() + "," + dGridView1["Y1", 5].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    break;
            }
            switch (iResultType)
            {
                case 2:
                    sPS = "LB," + dGridView1["N2", 0].Value.ToString() + "," +
                        dGridView1["X2", 0].Value.ToString() + "," + dGridView1["Y2", 0].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    break;
                case 3:
                    sPS = "LB," + dGridView1["N2", 0].Value.ToString() + "," +
                        dGridView1["X2", 0].Value.ToString() + "," + dGridView1["Y2", 0].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    sPS = "LC," + dGridView1["P2", 2].Value.ToString() + "," +
                        dGridView1["X2", 2].Value.ToString() + "," + dGridView1["Y2", 2].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    sPS = "LC," + dGridView1["P2", 4].Value.ToString() + "," +
                        dGridView1["X2", 4].Value.ToString() + "," + dGridView1["Y2", 4].Value.ToString();
                    clxDc.AddItem1("row", sPS);
                    break;
            }
            clxDc.MakeRootElement();
            pxSfc = clxDc.XDocument;
            clxDc = null;
            return pxSfc;
        }
        /// <summary>
        /// Builds the "msgazo" drawing for the preview panel: a circle at the centre with the
        /// radius text as its range, cyan labels for the centre and the point and, for tangents,
        /// green lines from each tangent point to the point with magenta labels. Each element is
        /// opened with MakeItems(name), given attributes and inner text, then closed with
        /// MakeItems().
        /// </summary>
        private void PannZaAddFromGrid()
        {
            clsXmlDocMake clrXml = new clsXmlDocMake();
            clrXml.MakeDeclaration();
            clrXml.MakeRootElement("msgazo");
            string sP1 = "";
            string sPr = "";
            string sP2 = "";
            sP1 = dGridView1["X1", 0].Value.ToString() + "," + dGridView1["Y1", 0].Value.ToString();
            sPr = dGridView1["X1", 2].Value.ToString();
            sP2 = dGridView1["X2", 0].Value.ToString() + "," + dGridView1["Y2", 0].Value.ToString();
            clrXml.MakeItems("ellipse");
            clrXml.AddAttribute("color", "White");
            clrXml.AddAttribute("width", "2");
            clrXml.AddAttribute("range", sPr);
            clrXml.AddInnerText(sP1);
            clrXml.MakeItems();
            clrXml.MakeItems("text");
            clrXml.AddAttribute("color", "Cyan");
            clrXml.AddAttribute("font", "ＭＳ ゴシック");
            clrXml.AddAttribute("size", "10");
            clrXml.AddAttribute("txt",dGridView1["N1", 0].Value.ToString());
            clrXml.AddInnerText(sP1);
            clrXml.MakeItems();
            clrXml.MakeItems("text");
            clrXml.AddAttribute("color", "Cyan");
            clrXml.AddAttribute("font", "ＭＳ ゴシック");
            clrXml.AddAttribute("size", "10");
            clrXml.AddAttribute("txt", dGridView1["N2", 0].Value.ToString());
            clrXml.AddInnerText(sP2);
            clrXml.MakeItems();
            if (iResultType == 3)
            {
                sP1 = dGridView1["X2", 2].Value.ToString() + "," + dGridView1["Y2", 2].Value.ToString();
                sPr = dGridView1["X2", 4].Value.ToString() + "," + dGridView1["Y2", 4].Value.ToString();
                clrXml.MakeItems("line");
                clrXml.AddAttribute("color", "Green");
                clrXml.AddAttribute("width", "1");
                clrXml.AddInnerText( sP1 + ";" + sP2);
                clrXml.MakeItems();
                clrXml.MakeItems("line");
                clrXml.AddAttribute("color", "Green");
                clrXml.AddAttribute("width", "1");
                clrXml.AddInnerText(sPr + ";" + sP2);
                clrXml.MakeItems();
                clrXml.MakeItems("text");
                clrXml.AddAttribute("color", "Magenta");
                clrXml.AddAttribute("font", "ＭＳ ゴシック");
                clrXml.AddAttribute("size", "10");
                clrXml.AddAttribute("txt", dGridView1["P2", 2].Value.ToString());
                clrXml.AddInnerText(sP1);
                clrXml.MakeItems();
                clrXml.MakeItems("text");
                clrXml.AddAttribute("color", "Magenta");
                clrXml.AddAttribute("font", "ＭＳ ゴシック");
                clrXml.AddAttribute("size", "10");
                clrXml.AddAttribute("txt", dGridView1["P2", 4].Value.ToString());
                clrXml.AddInnerText(sPr);
                clrXml.MakeItems();
            }
            clrXml.MakeRootElement();
            // Assigning the document, enabling the panel and refreshing it makes the new drawing
            // appear.
            uccPanel.GraphXml = clrXml.XDocument;
            uccPanel.Enabled=true;
            uccPanel.Refresh();
        }
        /// <summary>
        /// Full reset of all data cells and of the result state.
        /// </summary>
        private void BtnClearOnClicked(Object obj, EventArgs ea)
        {
            ClearGrid(0);
            btnToroku.Enabled = false;
            iResultType = 0;
        }
        /// <summary>
        /// iTp 1 clears the circle columns 1–3, iTp 2 the point columns 5–7, and 0 (or any other
        /// value) clears columns 1–7; column 4 keeps its labels. The slot counter and result are
        /// reset even for a partial clear, because any result depends on both sides.
        /// </summary>
        private void ClearGrid(int iTp)
        {
            int ist = 1;
            int ien = 8;
            switch (iTp)
            {
                case 1:
                    ien = 4;
                    break;
                case 2:
                    ist = 5;
                    break;
            }
            for (int i = 0; i < 6; i++)
            {
                for (int j = ist; j < ien; j++)
                {
                    if (j != 4) dGridView1[j, i].Value = "";
                }
            }
            // A point-side clear keeps the full-precision radius, since the circle is unchanged.
            if (iTp != 2) sRangLong = "";
            iType = 0;
            iResultType = 0;
            btnToroku.Enabled = false;
        }
        /// <summary>
        /// Only rdoCL2's name ends in "2"; rdoCL1, rdoPP1, rdoPR1 and rdoRL1 end in "1". In circle
        /// mode, clicking any "1" radio clears the circle side, and in point mode clicking rdoCL2
        /// clears the point side. Clicking a method radio while in point mode clears nothing but
        /// still changes iCalcType.
        /// </summary>
        private void RdoEnOnClicked(System.Object obj, System.EventArgs ea)
        {
            RadioButton rdoB = (RadioButton)obj;
            string sN = rdoB.Name.Substring(rdoB.Name.Length - 1, 1);
            rdoB = null;
            
            if (rdoCL1.Checked)
            {
                if (sN == "1") ClearGrid(1);
                // The radius cell can be edited only in centre-and-radius mode; otherwise it is
                // locked again and takes the back colour of X1 row 1 (MistyRose from its row
                // pattern).
                if (rdoPR1.Checked)
                {
                    dGridView1["X1", 2].ReadOnly = false;
                    dGridView1["X1", 2].Style.BackColor = Color.White;
                }
                else
                {
                    dGridView1["X1", 2].ReadOnly = true;
                    dGridView1["X1", 2].Style.BackColor = dGridView1["X1", 1].Style.BackColor;
                }
            }
            else
            {
                if(sN == "2")ClearGrid(2);
            }
            if (rdoPP1.Checked) iCalcType = 1;
            if (rdoPR1.Checked) iCalcType = 2;
            if (rdoRL1.Checked) iCalcType  = 3;
        }
        /// <summary>
        /// Only the radius cell (column 2, row 2) is normalised to 3 decimals; "12.3456" becomes
        /// "12.346". The write-back raises this event again, but the second pass finds identical
        /// text and stops. Non-numeric input throws, shows the message and empties the cell; the
        /// empty value is then skipped.
        /// </summary>
        private void GridCellValueOnChanged(Object obj, System.Windows.Forms.DataGridViewCellEventArgs dce)
        {
            try
            {
                int iCol = dce.ColumnIndex;
                int iRow = dce.RowIndex;
                if (iCol < 0 || iRow < 0) return;
                if (iCol == 2 && iRow == 2)
                {
                    string sRe = dGridView1[iCol, iRow].Value.ToString();
                    if (sRe != "")
                    {
                        sRe = Convert.ToDouble(sRe).ToString("0.000");
                        if (dGridView1[iCol, iRow].Value.ToString() != sRe) dGridView1[iCol, iRow].Value = sRe;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dGridView1[dce.ColumnIndex, dce.RowIndex].Value = "";
            }
        }
        /// <summary>
        /// Needs the centre X, the radius and the point X; the Y cells are read without being
        /// checked.
        /// </summary>
        private void CalcOnClicked(System.Object obj, System.EventArgs ea)
        {
            bool bErr = false;
            if (dGridView1["X1", 0].Value.ToString() == "") bErr = true;
            if (dGridView1["X1", 2].Value.ToString() =="") bErr = true;
            if (dGridView1["X2", 0].Value.ToString() == "") bErr = true;
            if (bErr)
            {
                MessageBox.Show("入力項目が満たされていません", "入力条件不備", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            double dR; double dR1; double dD1; double dD2; double dAo; double dAj;
            double dC1X; double dC1Y; double dC2X; double dC2Y; double dMx; double dMy;
            double dj; double dj2; double dj3;double da;double da1; double dHo1;
            dC1X = Convert.ToDouble(dGridView1["X1", 0].Value);
            dC1Y = Convert.ToDouble(dGridView1["Y1", 0].Value);
            dC2X = Convert.ToDouble(dGridView1["X2", 0].Value);
            dC2Y = Convert.ToDouble(dGridView1["Y2", 0].Value);
            // The full-precision radius from ResultRange is preferred over the rounded grid text
            // when it exists.
            if (sRangLong == "") dR = Convert.ToDouble(dGridView1["X1", 2].Value);
            else dR = Convert.ToDouble(sRangLong);
            dD1 = dC1X - dC2X; dD2 = dC1Y - dC2Y;
            dAo = Math.Sqrt(dD1 * dD1 + dD2 * dD2);
            // Both lengths are rounded to 8 decimals so that floating-point noise below that does
            // not decide between "on the circle" and "tangents".
            dR = Convert.ToDouble(dR.ToString("0.00000000"));
            dAo = Convert.ToDouble(dAo.ToString("0.00000000"));
            dAj = dAo / 2;
            dMx = (dC1X + dC2X) / 2; dMy = (dC1Y + dC2Y) / 2;
            dD1 = dC1X - dMx; dD2 = dC1Y - dMy;
            dGridView1["N2", 2].Value = "";
            // The centre-to-point distance goes into the 距離 row whatever the outcome.
            dGridView1["X2", 1].Value = dAo.ToString("0.000");
            // Distance less than the radius means no tangent, equal means the point is on the
            // circumference, and greater gives two tangents.
            if (dAo < dR)
            {
                dGridView1["N2", 2].Value = "接点なし";
                iResultType = 1;
            }
            else
                if (dAo == dR)
                {
                    dGridView1["N2", 2].Value = "円周上";
                    iResultType = 2;
                }
                else
                {
                    // dR1 is the tangent length by Pythagoras, and da is the angle at the point
                    // between the line to the centre and each tangent. da1 is the direction to the
                    // centre in the convention where X pairs with sin and Y with cos. Turning by
                    // ±da and stepping dR1 gives each tangent point. For centre (0,0), r 3 and
                    // point (5,0): dR1=4, da≈36.87° and da1=−90°, so the tangent points are
                    // (1.8,2.4) and (1.8,−2.4).
                    dR1 = Math.Sqrt(dAo * dAo - dR * dR);
                    da = Math.Atan2(dR,dR1);
                    double dm1 = dC1X - dC2X;
                    double dm2 = dC1Y - dC2Y;
                    da1 = Math.Atan2(dm1,dm2);
                    dHo1 = da1 + da;
                    if (dHo1 > Math.PI * 2)dHo1 -= Math.PI * 2; 
                    dj = dC2X + Math.Sin(dHo1) * dR1;
                    dj2 = dC2Y + Math.Cos(dHo1) * dR1;
                    dHo1 = da1 - da;
                    if (dHo1 < 0) dHo1 += Math.PI * 2;
                    dj3 = dC2X + Math.Sin(dHo1) * dR1;
                    da = dC2Y + Math.Cos(dHo1) * dR1;
                    // Each tangent direction is converted with π/2 − θ into a bearing from +X
                    // toward +Y, moved into 0–2π and changed to degrees. In the example above,
                    // that gives 143-07-48 and 216-52-12.
                    dAj = Math.Atan2((dj - dC2X) , (dj2 - dC2Y));
                    dAj = Math.PI /2- dAj;
                    if (dAj < 0) dAj += Math.PI * 2;
                    dAj =dAj * 180 / Math.PI;
                    da1 = Math.Atan2((dj3 - dC2X), (da - dC2Y));
                    da1 = Math.PI / 2 - da1;
                    if (da1 < 0) da1 += Math.PI * 2;
                    da1 = da1 * 180 / Math.PI;
                    // The tangent length goes to Y2 of row 3, the tangent points to rows 2 and 4,
                    // and the bearings to X2 of rows 3 and 5.
                    dGridView1["Y2", 3].Value = dR1.ToString("0.000");
                    dGridView1["X2", 2].Value = dj.ToString("0.000");
                    dGridView1["Y2", 2].Value = dj2.ToString("0.000");
                    dGridView1["X2", 4].Value = dj3.ToString("0.000");
                    dGridView1["Y2", 4].Value = da.ToString("0.000");
                    dGridView1["X2", 3].Value = KakuString(dAj);
                    dGridView1["X2", 5].Value = KakuString(da1);
                    iResultType = 3;
                }
            // Register is offered for on-circle and tangent results, while the preview is redrawn
            // for every outcome, including an inside point.
            if(iResultType >=2)btnToroku.Enabled = true;
            PannZaAddFromGrid();
        }
        /// <summary>
        /// Converts decimal degrees to D-MM-SS, rounded to whole seconds; callers here pass
        /// bearings already in 0–360. For 10.99999, 0.99999×3600 rounds to 3600, which carries to
        /// "11-00-00".
        /// </summary>
        private string KakuString(double ddK)
        {
            double dSai; double dMin; double dSec;
            dSai = Math.Floor(ddK);
            dMin = ddK - dSai;
            dMin = Math.Round(dMin * 3600);
            if (dMin == 3600)
            {
                dSai++;dMin = 0;dSec = 0;
            }
            else 
            {
                dSec = dMin - Math.Floor(dMin / 60) * 60;
                dMin = Math.Floor(dMin / 60);
            }
            return dSai.ToString() + "-" + dMin.ToString("00") + "-" + dSec.ToString("00");
        }
        /// <summary>
        /// On-circle only shows a message. Tangents send both tangent points to the parent form,
        /// which must be a frmCalcData, named by the P2 labels and using the 3-decimal grid values.
        /// The button is then disabled, so each calculation registers once.
        /// </summary>
        private void BtnTorokuOnClick(Object obj, EventArgs ea)
        {
            switch (iResultType)
            {
                case 2:
                    MessageBox.Show("指示点は円周上にあります", "登録なし", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case 3:
                    frmCalcData frmC = (frmCalcData)this.ParentForm;
                    frmC.RetZahyo(dGridView1["P2", 2].Value.ToString(), Convert.ToDouble(dGridView1["X2", 2].Value),
                        Convert.ToDouble(dGridView1["Y2", 2].Value), 0);
                    frmC.RetZahyo(dGridView1["P2", 4].Value.ToString(), Convert.ToDouble(dGridView1["X2", 4].Value),
                        Convert.ToDouble(dGridView1["Y2", 4].Value), 0);
                    frmC = null;
                    break;
            }
            btnToroku.Enabled = false;
        }

        /// <summary>
        /// Disposes the designer container's components before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel1 is docked to the top with the grid and the button/radio panel3
        /// on its left; panel2 fills the rest and hosts the preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdoPR1 = new System.Windows.Forms.RadioButton();
            this.btnCalc = new System.Windows.Forms.Button();
            this.rdoCL2 = new System.Windows.Forms.RadioButton();
            this.dGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnToroku = new System.Windows.Forms.Button();
            this.rdoCL1 = new System.Windows.Forms.RadioButton();
            this.btnClear = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoRL1 = new System.Windows.Forms.RadioButton();
            this.rdoPP1 = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdoPR1
            // 
            this.rdoPR1.AutoSize = true;
            this.rdoPR1.Location = new System.Drawing.Point(13, 42);
            this.rdoPR1.Name = "rdoPR1";
            this.rdoPR1.Size = new System.Drawing.Size(101, 16);
            this.rdoPR1.TabIndex = 1;
            this.rdoPR1.Text = "中心・半径入力";
            this.rdoPR1.UseVisualStyleBackColor = true;
            // 
            // btnCalc
            // 
            this.btnCalc.BackColor = System.Drawing.Color.GreenYellow;
            this.btnCalc.Location = new System.Drawing.Point(56, 120);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(56, 28);
            this.btnCalc.TabIndex = 5;
            this.btnCalc.TabStop = false;
            this.btnCalc.Text = "計 算";
            this.btnCalc.UseVisualStyleBackColor = false;
            // 
            // rdoCL2
            // 
            this.rdoCL2.AutoSize = true;
            this.rdoCL2.Location = new System.Drawing.Point(88, 8);
            this.rdoCL2.Name = "rdoCL2";
            this.rdoCL2.Size = new System.Drawing.Size(59, 16);
            this.rdoCL2.TabIndex = 4;
            this.rdoCL2.Text = "ポイント";
            this.rdoCL2.UseVisualStyleBackColor = true;
            // 
            // dGridView1
            // 
            this.dGridView1.AllowUserToAddRows = false;
            this.dGridView1.AllowUserToDeleteRows = false;
            this.dGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridView1.Location = new System.Drawing.Point(171, 3);
            this.dGridView1.Name = "dGridView1";
            this.dGridView1.RowTemplate.Height = 21;
            this.dGridView1.Size = new System.Drawing.Size(296, 156);
            this.dGridView1.TabIndex = 1;
            this.dGridView1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.dGridView1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(474, 166);
            this.panel1.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnToroku);
            this.panel3.Controls.Add(this.btnCalc);
            this.panel3.Controls.Add(this.rdoCL2);
            this.panel3.Controls.Add(this.rdoCL1);
            this.panel3.Controls.Add(this.btnClear);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(168, 156);
            this.panel3.TabIndex = 0;
            // 
            // btnToroku
            // 
            this.btnToroku.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnToroku.Location = new System.Drawing.Point(118, 120);
            this.btnToroku.Name = "btnToroku";
            this.btnToroku.Size = new System.Drawing.Size(44, 28);
            this.btnToroku.TabIndex = 6;
            this.btnToroku.TabStop = false;
            this.btnToroku.Text = "登録";
            this.btnToroku.UseVisualStyleBackColor = false;
            // 
            // rdoCL1
            // 
            this.rdoCL1.AutoSize = true;
            this.rdoCL1.Location = new System.Drawing.Point(12, 8);
            this.rdoCL1.Name = "rdoCL1";
            this.rdoCL1.Size = new System.Drawing.Size(59, 16);
            this.rdoCL1.TabIndex = 3;
            this.rdoCL1.Text = "円入力";
            this.rdoCL1.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Plum;
            this.btnClear.Location = new System.Drawing.Point(4, 120);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(44, 28);
            this.btnClear.TabIndex = 2;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "クリア";
            this.btnClear.UseVisualStyleBackColor = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoRL1);
            this.groupBox1.Controls.Add(this.rdoPR1);
            this.groupBox1.Controls.Add(this.rdoPP1);
            this.groupBox1.Location = new System.Drawing.Point(26, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(124, 86);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "円の指定";
            // 
            // rdoRL1
            // 
            this.rdoRL1.AutoSize = true;
            this.rdoRL1.Location = new System.Drawing.Point(13, 64);
            this.rdoRL1.Name = "rdoRL1";
            this.rdoRL1.Size = new System.Drawing.Size(89, 16);
            this.rdoRL1.TabIndex = 2;
            this.rdoRL1.Text = "円周上の３点";
            this.rdoRL1.UseVisualStyleBackColor = true;
            // 
            // rdoPP1
            // 
            this.rdoPP1.AutoSize = true;
            this.rdoPP1.Location = new System.Drawing.Point(13, 20);
            this.rdoPP1.Name = "rdoPP1";
            this.rdoPP1.Size = new System.Drawing.Size(103, 16);
            this.rdoPP1.TabIndex = 0;
            this.rdoPP1.Text = "中心と円周上点";
            this.rdoPP1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 169);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3);
            this.panel2.Size = new System.Drawing.Size(474, 128);
            this.panel2.TabIndex = 5;
            // 
            // ucEnSessen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AntiqueWhite;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ucEnSessen";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(480, 300);
            ((System.ComponentModel.ISupportInitialize)(this.dGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
