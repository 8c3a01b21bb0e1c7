/*
 * Computes a triangle's three sides, interior angles, perimeter and area (by Heron's formula) in a
 * WinForms user control. It works either from three points pushed in through the ZahyoName, ZahyoX
 * and ZahyoY setters or from three side lengths typed into the grid. The grid is the working
 * store: inputs, formatted results and a status flag all live in its cells, and the numeric area
 * is also kept in dMensek. After each calculation ResultPanelXmlMake hands a drawing description
 * to the embedded uccZahyoPanel. ResultPrintDocumentGet, CsvUseDocumentMake and SfcUseDocumentMake
 * then read the filled cells back to build print, CSV-row and SFC-row XML documents.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace BriteLin
{
	/// <summary>
	/// ucHeron の概要の説明です。
  /// </summary>
  public class ucHeron : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// panel1 is docked at the top and holds the grid plus panel3's strip of mode radios and
    /// buttons; panel2 fills the rest and receives the drawing panel in StartUP.
    /// </summary>
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    /// <summary>
    /// Rows 0 to 2 are labelled A, B and C, and row 3 holds the results: L3 is the perimeter, K3
    /// the area text with unit, and X3 the string form of BtnCalcOnClicked's no-triangle flag.
    /// </summary>
    private System.Windows.Forms.DataGridView dGridView;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.RadioButton rdoLength;
    private System.Windows.Forms.RadioButton rdoPoint;
    private System.Windows.Forms.Button btnClear;
    private System.Windows.Forms.Button btnCalc;
    //計算結果内容描画ユーザーパネル
    uccZahyoPanel uccPanel = new uccZahyoPanel();
    //外部提供ＤＯＭ
    XmlDocument pxDoc = new XmlDocument();
    //計算書式ＰＤＯＭ
    XmlDocument ppDoc    = new XmlDocument();
    //ＳＦＣ形式ＤＯＭ
    XmlDocument pxSfc=new XmlDocument();
    //印刷用帳票形式ＤＯＭ
    XmlDocument pxPrn=new XmlDocument();
    //点入力元になる座標
    double    dPointX   =0;
    double    dPointY   =0;
    /// <summary>
    /// Area as a plain number; print, CSV and SFC output read it instead of K3, whose text carries
    /// grouping separators and a unit.
    /// </summary>
    double    dMensek   =0;
    //入力ポイント名
    string    sPointN   ="";
    //ポイント等のグリッド入力フレーム
    int       iType    =0;
    //環境選択
    bool[]    bSetKan  ={true,true,true,true,true,true};
    //印文書保存用文書名
    string    sDocumentName ="";
    //計算済み　辺長を変更したら印刷不可
    bool      bCalc=false;
    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// InitializeComponent must come first because StartUP configures the controls it creates.
    /// </summary>
    public ucHeron()
    {
      InitializeComponent();
      StartUP();
		}
    //プロパティ
    public int InputType
    { set { iType=value; } }
    //点名
    public string ZahyoName
    { set { sPointN=value;
        // iType is the row (0 to 2) for the next incoming point. Points are accepted only in point
        // mode and while iType is below 3. Only the Y setter advances iType, so a caller has to
        // set the name and X before Y for each point.
        if( iType<3 && rdoPoint.Checked )
          dGridView["N",iType].Value=sPointN;
      } }
    //点Ｘ座標
    public double ZahyoX
    { set {dPointX=value;
        if(iType<3 && rdoPoint.Checked)//ポイント入力
          dGridView["X",iType].Value=dPointX.ToString("0.000");
      } }
    //点Ｙ座標
    public double ZahyoY
    { set {
        // The field is updated even when the grid is not written, for example in length mode.
        dPointY=value;
        if(iType<3 && rdoPoint.Checked )//ポイント入力
        {
          dGridView["Y",iType].Value=dPointY.ToString("0.000");
          iType++;
          // The third Y completes the triangle and triggers the calculation and drawing
          // automatically. iType then stays at 3, so later points are ignored until GClear resets
          // it.
          if( iType==3 )
          {
            CalcFromPoints();
            ResultPanelXmlMake();
          }
        }
      } }
    //印刷用ＤＯＭ名称
    public string InsatsuUseDocumentName
    { get { return sDocumentName; } }
    //計算済みフラグを与える
    public bool  KeisanShimashitayo
    { get { return bCalc; } }
    //Ｐｏｉｎｔから情報交換用XmlDocumentを与える
    public XmlDocument InsatsuUseXmlDocument
    { get { return pxPrn; } }
    //計算にあたっての辺長優先を与える
    public bool CalcUseHencho
    { get { return rdoLength.Checked; } }

    /// <summary>
    /// Builds the grid columns and rows, sets colours and tooltips, and wires events; it runs once,
    /// from the constructor.
    /// </summary>
    private void StartUP()
    {
      //ユーザーコントロールの貼り付け
      uccPanel.Parent=panel2;
      uccPanel.Dock=System.Windows.Forms.DockStyle.Fill;
      uccPanel.UcBackColor=System.Drawing.Color.SandyBrown;
      uccPanel.PnlBackColor=System.Drawing.Color.SlateBlue;
      // Stays disabled until ResultPanelXmlMake first enables it after a calculation.
      uccPanel.Enabled=false;//スタート時使用不可
      //
      //グリッドビューの設定
      //
      dGridView.BackgroundColor=System.Drawing.Color.LightSkyBlue;
      //セルの横方向割り付け
      dGridView.DefaultCellStyle.Alignment =
        System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      //行ヘッダーの方向割り付けと塗色
      dGridView.RowHeadersDefaultCellStyle.Alignment =
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dGridView.RowHeadersDefaultCellStyle.BackColor=
        System.Drawing.Color.Firebrick;
      //グリッド線の塗色
      dGridView.GridColor=
        System.Drawing.Color.Navy;
      //見物
      dGridView.AllowUserToAddRows    =false;
      dGridView.RowHeadersVisible     =false;
      // Overrides the designer's row height of 21.
      dGridView.RowTemplate.Height    =22;
      //列
      GridColumnAdd(dGridView,"P"," 　 点",60, 
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
        true);
      // Columns are added in the order P, N, L, K, X, Y, giving indices 0 to 5. GClear and
      // GridCellValueOnChanged address columns by these numbers, and column 2 is L.
      GridColumnAdd(dGridView,"N","　　点　　 名",90,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
        true);
      GridColumnAdd(dGridView,"L"," 向かいの辺長",90,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
        System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
        true);
      GridColumnAdd(dGridView,"K","　　　内　　　角",100,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
        true);
      GridColumnAdd(dGridView,"X","　　　　Ｘ",80,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
        System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
        true);
      GridColumnAdd(dGridView,"Y","　　　　Ｙ",80,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
        System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
        true);
      //列入力不可個所、候補指定等使えるものこの際使う
      //"1"セルを入力不可、罫線不可(lavender)
      GridRowAdd("311111","A");
      // Each code string has one character per column, P to Y. A 1, 2 or 3 makes the cell
      // read-only with a colour, and any other character leaves it editable. With "311111" rows A
      // to C start fully read-only; L becomes editable only in length mode through
      // RdoJyokenOnChanged.
      GridRowAdd("311111","B");
      GridRowAdd("311111","C");
      GridRowAdd("321122","結果");
      // GClear never touches N3, so this label survives clearing.
      dGridView["N",3].Value="周長と面積";
      //
      //このユーザーコントロールの設置と初期設定
      //
      ToolTip  tip=new ToolTip();
      tip.SetToolTip(btnCalc,"計算");
      tip.SetToolTip(btnClear,"計算のクリア");
      // Checked is set before the handlers are attached, so RdoJyokenOnChanged does not run here.
      // Point mode starts with the row codes' read-only L cells and, at the end of this method, a
      // hidden calculate button.
      rdoPoint.Checked=true;
      rdoPoint.CheckedChanged     +=new EventHandler(RdoJyokenOnChanged);
      rdoLength.CheckedChanged    +=new EventHandler(RdoJyokenOnChanged);
      btnCalc.Click               +=new EventHandler(BtnCalcOnClicked);
      btnClear.Click            +=new EventHandler(BtnClearOnClicked);
      //
      //グリッドイベント
      //
      dGridView.CellValueChanged+=
        new DataGridViewCellEventHandler(GridCellValueOnChanged);
      // Point mode calculates automatically from ZahyoY, so the manual button is shown only in
      // length mode.
      btnCalc.Visible=false;
    }
    //
    //グリッドビューの列を追加
    //
    private void GridColumnAdd(DataGridView dGrid,string sName,string sHead,int iWidth,
      DataGridViewContentAlignment dcAlign,DataGridViewColumnSortMode dgSort,bool bVisi)
    {
      //列要素の作成
      DataGridViewTextBoxColumn dcol=new DataGridViewTextBoxColumn();
      //追加
      dcol.Name=sName;
      dcol.HeaderText=sHead;
      //幅などの情報の設定
      dcol.Width=iWidth;
      //セルスタイル
      dcol.DefaultCellStyle.Alignment=dcAlign;
      //とくに今回は列のソートは禁止
      dcol.SortMode=dgSort;
      //列の表示非表示
      dcol.Visible=bVisi;
      dGrid.Columns.Add(dcol);
    }
    //
    //グリッドビューの行を追加
    //
    private void GridRowAdd(string sROnly,string sPoin)
    {
      //行の追加
      dGridView.Rows.Add();
      // AllowUserToAddRows is false, so there is no trailing new-row placeholder and the last
      // index is the row just added.
      int iR=dGridView.Rows.Count-1;
      //ポイント記号
      if( sPoin!="")
        dGridView["P",iR].Value=sPoin;
      // The code string must not be longer than the column count, because each character indexes a
      // column.
      for(int i=0;i<sROnly.Length;i++)
      {
        //入力不可セルの背景色
        if( sROnly.Substring(i,1)=="1" )
        {
          dGridView[i,iR].ReadOnly=true;
          dGridView[i,iR].Style.BackColor=System.Drawing.Color.Thistle;
        }

        if( sROnly.Substring(i,1)=="2" )
        {
          dGridView[i,iR].ReadOnly=true;
          dGridView[i,iR].Style.BackColor=System.Drawing.Color.Goldenrod;
        }

        if( sROnly.Substring(i,1)=="3" )
        {
          dGridView[i,iR].ReadOnly=true;
          dGridView[i,iR].Style.BackColor=System.Drawing.Color.SteelBlue;
        }
      }
    }

    private void pXmlDocGet()
    {
      // The control must be hosted on a frmCalcData for this cast to yield the form whose
      // ZXDocument is copied into ppDoc.
      frmCalcData  frmParnt=(frmCalcData)this.ParentForm;

      ppDoc=frmParnt.ZXDocument;
      frmParnt=null;
    }

    /// <summary>
    /// Builds a "chohyo" layout through clsXmlDocMake and converts it to a PrintDocument with
    /// PrinDocMake. It reads the L, K and N cells with ToString, so it expects a finished
    /// calculation to have filled them. Position strings are "first,second;width,height".
    /// </summary>
    public PrintDocument ResultPrintDocumentGet()
    {
      PrintDocument prndoc=new PrintDocument();
      //csv用DOM作成関数のメッソド
      clsXmlDocMake pXml=new clsXmlDocMake();
      //印刷用関数のメッソド
      PrinDocMake pPrin=new PrinDocMake(); 
      
      string              sFName   ="";//印刷文書名
      string              sTitle;
      string              sTitle2   ="";
      string              sYmd      ="";//年月日　時刻
      //
      //１．文書題名
      //
      sTitle="ヘロンの公式による計算";
      //
      //２．発行年月日
      //
      if( bSetKan[3])
        sYmd=System.DateTime.Now.ToLongDateString();
      // Index 3 of bSetKan adds the date and index 4 appends the time. With only index 4 set the
      // text starts with two spaces; with neither set, PrnPageHead skips the date item.
      if( bSetKan[4])
        sYmd=sYmd+"  "+System.DateTime.Now.ToLongTimeString();
      //
      //３．ページ数
      //
     
      {
        // PrnPageHead opens the item list with MakeItems(false), and the closing MakeItems(true)
        // and argument-less MakeRootElement below must follow every AddItems call.
        pXml.MakeDeclaration();
        pXml.MakeRootElement("chohyo");
        pXml.MakeVersion("2.0");
        pXml.MakeSettings("A4","false","false","default","1","false");
        sTitle2="";
        // sTitle2 is empty, so PrnPageHead writes no page-number text.
        PrnPageHead(pXml,0,0,sTitle,sTitle2,sYmd);
        
        //配置
        if( rdoPoint.Checked )//ポイントからのとき
        {
          pXml.AddItems("text","ポイント入力による計算","30,60;80,6","");
          pXml.AddItems("text","点Ａ：","40,70;40,6","");
          pXml.AddItems("text","点Ｂ：","40,90;40,6","");
          pXml.AddItems("text","点Ｃ：","40,110;40,6","");
          pXml.AddItems("text","X =","85,70;20,6","");
          pXml.AddItems("text","Y =","125,70;20,6","");
          pXml.AddItems("text","X =","85,90;20,6","");
          pXml.AddItems("text","Y =","125,90;20,6","");
          pXml.AddItems("text","X =","85,110;20,6","");
          pXml.AddItems("text","Y =","125,110;20,6","");
          pXml.AddItems("text","対辺長　ａ ＝","85,76;40,6","");
          pXml.AddItems("text","対辺長　ｂ ＝","85,96;40,6","");
          pXml.AddItems("text","対辺長　ｃ ＝","85,116;40,6","");
          pXml.AddItems("text","内　角：","140,76;40,6","");
          pXml.AddItems("text","内　角：","140,96;40,6","");
          pXml.AddItems("text","内　角：","140,116;40,6","");
          pXml.AddItems("text","周　長：","90,130;40,6","");
          pXml.AddItems("text","面　積：","140,130;40,6","");
          pXml.AddItems("text",dGridView["N",0].Value.ToString(),
                        "55,70;28,6","");
          pXml.AddItems("text",dGridView["N",1].Value.ToString(),
                        "55,90;28,6","");
          pXml.AddItems("text",dGridView["N",2].Value.ToString(),
                        "55,110;28,6","");
          //ここで座標値を右詰め
          pXml.AddItems("textformat","far,,");
         
          // The "far" textformat set just above stays in force for every following text, so all
          // values below are right-aligned in their boxes.
          pXml.AddItems("text",dGridView["X",0].Value.ToString(),
                        "95,70;22,6","");
          pXml.AddItems("text",dGridView["Y",0].Value.ToString(),
                        "135,70;22,6","");
          pXml.AddItems("text",dGridView["X",1].Value.ToString(),
                        "95,90;22,6","");
          pXml.AddItems("text",dGridView["Y",1].Value.ToString(),
                        "135,90;22,6","");
          pXml.AddItems("text",dGridView["X",2].Value.ToString(),
                        "95,110;22,6","");
          pXml.AddItems("text",dGridView["Y",2].Value.ToString(),
                        "135,110;22,6","");
          pXml.AddItems("text",dGridView["L",0].Value.ToString(),
                        "110,76;20,6","");
          pXml.AddItems("text",dGridView["K",0].Value.ToString(),
                        "155,76;24,6","");
          pXml.AddItems("text",dGridView["L",1].Value.ToString(),
                        "110,96;20,6","");
          pXml.AddItems("text",dGridView["K",1].Value.ToString(),
                        "155,96;24,6","");
          pXml.AddItems("text",dGridView["L",2].Value.ToString(),
                        "110,116;20,6","");
          pXml.AddItems("text",dGridView["K",2].Value.ToString(),
                        "155,116;24,6","");
          // L3 is the perimeter. The area comes from dMensek at six decimals rather than from K3's
          // formatted text.
          pXml.AddItems("text",dGridView["L",3].Value.ToString(),
                        "110,130;20,6","");
          pXml.AddItems("text",dMensek.ToString("0.000000"),
                        "155,130;34,6","");
        }
        else//辺長からのとき
        {
          // In length mode the coordinates CalcFromLength wrote into X and Y are not printed; only
          // sides, angles, perimeter and area are.
          pXml.AddItems("text","辺長による計算","30,60;40,6","");
          pXml.AddItems("text","辺長　ａ ＝","40,70;40,6","");
          pXml.AddItems("text","辺長　ｂ ＝","40,90;40,6","");
          pXml.AddItems("text","辺長　ｃ ＝","40,110;40,6","");
          pXml.AddItems("text","対頂角　Ａ：","120,70;40,6","");
          pXml.AddItems("text","対頂角　Ｂ：","120,90;40,6","");
          pXml.AddItems("text","対頂角　Ｃ：","120,110;40,6","");
          pXml.AddItems("text","周　長：","90,130;40,6","");
          pXml.AddItems("text","面　積：","140,130;40,6","");
          pXml.AddItems("textformat","far,,");
          pXml.AddItems("text",dGridView["L",0].Value.ToString(),
                        "70,70;20,6","");
          pXml.AddItems("text",dGridView["K",0].Value.ToString(),
                        "155,70;24,6","");
          pXml.AddItems("text",dGridView["L",1].Value.ToString(),
                        "70,90;20,6","");
          pXml.AddItems("text",dGridView["K",1].Value.ToString(),
                        "155,90;24,6","");
          pXml.AddItems("text",dGridView["L",2].Value.ToString(),
                        "70,110;20,6","");
          pXml.AddItems("text",dGridView["K",2].Value.ToString(),
                        "155,110;24,6","");
          pXml.AddItems("text",dGridView["L",3].Value.ToString(),
                        "110,130;20,6","");
          pXml.AddItems("text",dMensek.ToString("0.000000"),
                        "155,130;34,6","");
        }

        //図形
        if(bSetKan[5])
        {
          // bSetKan index 5 controls whether the triangle figure is added.
          PrnGraphMake(pXml);
        }
        //
        //文書作成
        //
        pXml.MakeItems(true);
        pXml.MakeRootElement();
        //消去検索閲覧付き
        //１．文書名の作成
        sFName="";
        // The name is the four-digit year followed by two-digit month, day, hour, minute and
        // second, all taken from the current clock.
        sFName=sFName+
          System.DateTime.Now.Year.ToString()+
          System.DateTime.Now.Month.ToString("00")+
          System.DateTime.Now.Day.ToString("00")+
          System.DateTime.Now.Hour.ToString("00")+
          System.DateTime.Now.Minute.ToString("00")+
          System.DateTime.Now.Second.ToString("00");
        //PDoc印刷
        pPrin.XDocument=pXml.XDocument;
        // PrinDocMake needs XDocument and DocumentName before ReturnPrintDocument, and PDocument
        // is read only afterwards.
        pPrin.DocumentName=sFName;
        pPrin.ReturnPrintDocument();
        prndoc=pPrin.PDocument;
        //
        //PrintDocumentをxmlDocumentに変換することができない
        //
        //出力Ｘｍｌ用　念のため
        pxPrn=pXml.XDocument;
        // These are exposed through InsatsuUseXmlDocument and InsatsuUseDocumentName, so those
        // getters reflect the most recent call to this method.
        sDocumentName=sFName;
        pXml=null;
        pPrin=null;
      }
      return prndoc;
    }

    private void PrnPageHead(clsXmlDocMake cXml,int iKaishi,int iGyoNum,
                             string sTitle,string sPage,string sHiduke)
    {
      //
      //ページヘッダー用文字列
      //
      cXml.MakeItems(false);
      // Four short segments ending in a long bar form a root sign over the formula text placed at
      // 40,45; the full-width spaces after Ｓ＝ leave room for it.
      cXml.AddItems("lineset","black,,0.13");//１が0.3mmだから
      cXml.AddItems("line","50.5,47.5,51,46.8");
      cXml.AddItems("line","51,46.8,52,49.3");
      cXml.AddItems("line","52,49.3,53,45");
      cXml.AddItems("line","53,45,115,45");
      //書式の変更
      cXml.AddItems("font","ＭＳ ゴシック, 15, 2,");
      //右にずらす45mm
      cXml.AddItems("textformat","center,center,false");
      cXml.AddItems("text",sTitle,"45,20;130,9","");
      cXml.AddItems("font",", 10, 1,");
      cXml.AddItems("textformat","far,,");
      // Empty strings add no text item.
      if( sPage !=""  )
        cXml.AddItems("text",sPage,"135,10;65,6","");
      if( sHiduke !="" )
        cXml.AddItems("text",sHiduke,"115,28;85,7","");
      //
      //ヘロンの公式
      //
      cXml.AddItems("textformat","near,,");
      cXml.AddItems("text","ヘロンの公式","26,36;40,7","");
      cXml.AddItems("text","Ｓ＝　　ｓ（ｓ－ａ）（ｓ－ｂ）（ｓ－ｃ）　　　ただし ｓ＝（ａ＋ｂ＋ｃ）／２",
                    "40,45;160,6","");
    }

    //
    //図形描画部
    //
    private void PrnGraphMake(clsXmlDocMake cXml)
    {
      // Maps the three grid points onto the page, draws the triangle, and labels sides, angles and
      // vertices. The grid's Y becomes the first page coordinate around 110, and the grid's X,
      // negated, becomes the second around 210.
      double    dCentX=0;//三点の中心座標
      double    dCentY=0;
      double    dWari=0;//中心と三点の比率
      double    dPointX;//描画座標
      double    dPointY;
      double    dXCviewC=0,dYCviewC=0;//描画パネルの中心座標210，110
      double    dSengenN,dSengenX,dSengenY,dSengenV;//中心座標算出用
      string    sLenA="",sLenB="",sLenC="",sKakuA="",sKakuB="",sKakuC="";
      string    sHA="",sHB="",sHC="";
      string    sPoinA="",sPoinB="",sPoinC="";
      string    sLinA="",sLinB="",sLinC="";

      //
      //計算に使う中心点と最小倍率を求める
      //
      PrnGraphUseCenterCalc(ref dCentX, ref dCentY, ref dWari);
      //
      //各座標値と三角形諸数値を求めて文字列にする
      //
      dXCviewC=210;
      dYCviewC=110;

      //Ａ点
      dPointX=Convert.ToDouble(dGridView["X",0].Value);
      dPointY=Convert.ToDouble(dGridView["Y",0].Value);

      // Example: points (0,0), (0,100), (60,0) give centre (30,50) and dWari 100/120 ≈ 0.833.
      // Point A maps to second coordinate 210+30/0.833 = 246 and first 110−50/0.833 = 50, so
      // sPoinA is "50,246".
      dPointX=-(dPointX-dCentX)/dWari+dXCviewC;
      dPointY=(dPointY-dCentY)/dWari+dYCviewC;
      //１点の座標
      dSengenN=dSengenX=dPointX;
      dSengenY=dSengenV=dPointY;
      sPoinA=dPointY.ToString()+","+dPointX.ToString();
      //線描
      dPointX=dPointX+5;
      sLinA=dPointY.ToString()+","+dPointX.ToString();
      //次の点

      //Ｂ点
      dPointX=Convert.ToDouble(dGridView["X",1].Value);
      dPointY=Convert.ToDouble(dGridView["Y",1].Value);

      dPointX=-(dPointX-dCentX)/dWari+dXCviewC;
      dPointY=(dPointY-dCentY)/dWari+dYCviewC;
      //点Ａ点Ｂの辺中心
      dSengenN=dSengenN+dPointX;
      dSengenY=dSengenY+dPointY;
      dSengenN/=2;
      dSengenY/=2;
      sHC=dSengenY.ToString()+","+dSengenN.ToString();
      //点座標
      sPoinB=dPointY.ToString()+","+dPointX.ToString();
      dPointX=dPointX+5;
      sLinB=dPointY.ToString()+","+dPointX.ToString();
      //中点を与える
      dSengenN=dPointX-5;
      dSengenY=dPointY;

      //Ｃ点のレンダリング
      dPointX=Convert.ToDouble(dGridView["X",2].Value);
      dPointY=Convert.ToDouble(dGridView["Y",2].Value);

      dPointX=-(dPointX-dCentX)/dWari+dXCviewC;
      dPointY=(dPointY-dCentY)/dWari+dYCviewC;
      //点Ｂ点Ｃの辺中心
      dSengenN=dSengenN+dPointX;
      dSengenY=dSengenY+dPointY;
      dSengenN/=2;
      dSengenY/=2;
      sHA=dSengenY.ToString()+","+dSengenN.ToString();
      //点座標
      sPoinC=dPointY.ToString()+","+dPointX.ToString();
      dPointX=dPointX+5;
      sLinC=dPointY.ToString()+","+dPointX.ToString();
      //点Ｃ点Ａの辺中心
      dSengenN=(dSengenX+dPointX-5)/2;
      dSengenY=(dSengenV+dPointY)/2;
      sHB=dSengenY.ToString()+","+dSengenN.ToString();
      //
      //グリッドの値を取得
      //
      sLenA=dGridView["L",0].Value.ToString();
      sLenB=dGridView["L",1].Value.ToString();
      sLenC=dGridView["L",2].Value.ToString();
      sKakuA=dGridView["K",0].Value.ToString();
      sKakuB=dGridView["K",1].Value.ToString();
      sKakuC=dGridView["K",2].Value.ToString();
      //
      //三角形の描画
      //
      string sPointN;
      string sPointP;
      
      sPointN=sPoinA+","+sPoinB;
      sPointP=sPoinB+","+sPoinC;
      string sPointS;
      sPointS=sPoinC+","+sPoinA;
      
      //グラフ作成部
      cXml.AddItems("lineset","black,,0.3");
      cXml.AddItems("line",sPointN);
      cXml.AddItems("line",sPointP);
      cXml.AddItems("line",sPointS);
      //
      //辺長を付ける
      //
      cXml.AddItems("textformat","near,near,");
      cXml.AddItems("font",", 6, 1,");
      if( rdoLength.Checked )
      {
        // In length mode grid rows 0, 1 and 2 hold vertices C, B and A (see CalcFromLength). Each
        // side's length therefore goes at the midpoint opposite that lettered vertex, and each
        // angle at that vertex's label position.
        sPointN="C";
        sPointP="B";
        sPointS="A";
        cXml.AddItems("text",sLenA,sHC+";26,5","");
        cXml.AddItems("text",sLenB,sHB+";26,5","");
        cXml.AddItems("text",sLenC,sHA+";26,5","");
        cXml.AddItems("text",sKakuA,sLinC+";26,5","");
        cXml.AddItems("text",sKakuB,sLinB+";26,5","");
        cXml.AddItems("text",sKakuC,sLinA+";26,5","");
      }
      else
      {
        // In point mode rows 0 to 2 are vertices A, B and C in order, so L0 (side BC) sits at the
        // B–C midpoint sHA.
        sPointN=dGridView["N",0].Value.ToString();
        sPointP=dGridView["N",1].Value.ToString();
        sPointS=dGridView["N",2].Value.ToString();
        cXml.AddItems("text",sLenA,sHA+";26,5","");
        cXml.AddItems("text",sLenB,sHB+";26,5","");
        cXml.AddItems("text",sLenC,sHC+";26,5","");
        cXml.AddItems("text",sKakuA,sLinA+";26,5","");
        cXml.AddItems("text",sKakuB,sLinB+";26,5","");
        cXml.AddItems("text",sKakuC,sLinC+";26,5","");
      }
      cXml.AddItems("font",", 10, 1,");
      cXml.AddItems("text",sPointN,sPoinA+";26,5","");
      cXml.AddItems("text",sPointP,sPoinB+";26,5","");
      cXml.AddItems("text",sPointS,sPoinC+";26,5","");
    }
    //
    //図形の中央値を求めて図形拡大費を返す。
    //
    private void PrnGraphUseCenterCalc(ref double dCentX,ref double dCentY,ref double dWari)
    {
      // Takes the bounding box of the three grid points. Its centre becomes dCentX and dCentY, and
      // the larger span divided by 120 becomes dWari, so the wider extent spans 120 page units.
      double    dXMin=0,dXMax=0,dYMin=0,dYMax=0;
      double    dValu;
      double    dValv;

      dXMax=Convert.ToDouble(dGridView["X",0].Value);
      dYMax=Convert.ToDouble(dGridView["Y",0].Value);
      dXMin=dXMax;
      dYMin=dYMax;
      //１点でもだめだがね
      for(int i=1;i<3;i++)
      {
        dValu=Convert.ToDouble(dGridView["X",i].Value);
        dValv=Convert.ToDouble(dGridView["Y",i].Value);
        dXMax=System.Math.Max(dXMax,dValu);
        dYMax=System.Math.Max(dYMax,dValv);
        dXMin=System.Math.Min(dXMin,dValu);
        dYMin=System.Math.Min(dYMin,dValv);
      }
      //中心
      dCentX=(dXMax+dXMin)/2;
      dCentY=(dYMax+dYMin)/2;
      //X辺巾とY辺巾の除数の大きい方か幅の2割程大きく
      //普通は前者のので　幅は丁度120として考えるんだョ
      dValu=dXMax-dXMin;
      dValv=dYMax-dYMin;
      dValu/=120;
      dValv/=120;
      dWari=System.Math.Max(dValu,dValv);
      // All three points coinciding gives zero spans; 1 keeps PrnGraphMake's division by dWari
      // finite.
      if (dWari==0)
        dWari=1;
      return;
    }
    //メモ
    private string TenkaraKyori(string sX1,string sY1,string sX2,string sY2)
    {
//2点間の距離　    L={(x2-x1)^2+(y2-y1)^2}^0.5
      double    x1=Convert.ToDouble(sX1);
      double    y1=Convert.ToDouble(sY1);
      double    x2=Convert.ToDouble(sX2);
      double    y2=Convert.ToDouble(sY2);
      double    dx=x1-x2;
      double    dy=y1-y2;
      return System.Math.Sqrt(dx*dx+dy*dy).ToString("0.000");

    }
    /// <summary>
    /// Direction angle from point 1 to point 2, measured from the X axis toward Y in 0 to 360,
    /// returned as "deg-mm-ss". For example dx=1, dy=0 gives 0, dx=0, dy=1 gives 90, and dx=0,
    /// dy=−1 gives −90+360 = 270.
    /// </summary>
    private string ChokusenHokokak(string sX1,string sY1,string sX2,string sY2)
    {//２点間の方向角算定　
      //　方向角tanθ=(x2-x1)/(y2-y1)
      //　方向角θ=atan{(x2-x1)/(y2-y1)}

      double    x1=Convert.ToDouble(sX1);
      double    y1=Convert.ToDouble(sY1);
      double    x2=Convert.ToDouble(sX2);
      double    y2=Convert.ToDouble(sY2);
      double    dx=x2-x1;
      double    dy=y2-y1;
      double    dH=90-System.Math.Atan2(dx,dy)*180/System.Math.PI;
      if (dH<0)
        dH=dH+360;
      if(dx==0 && dy==0)
        dH=0;
      string sH=dH.ToString("0000.0000");
      // The four-digit padding lets the first four characters be the whole degrees. For example
      // 45.5 formats as "0045.5000", giving 45 degrees and 0.5×60 = 30 minutes, so the result is
      // "45-30-00".
      int i1=Convert.ToInt32(sH.Substring(0,4));
      double d1=dH-Convert.ToDouble(i1);
      d1=d1*60;
      sH=d1.ToString("00.0000");
      int i2=Convert.ToInt32(sH.Substring(0,2));
      d1=d1-Convert.ToDouble(i2);
      d1=d1*60;
      int i3=Convert.ToInt32(d1);
      // Rounding seconds to 60 carries into minutes, and minutes of 60 carry into degrees.
      if(i3==60) { i3=0; i2++; }
      if(i2==60) { i2=0; i1++; }
      return i1.ToString()+"-"+i2.ToString("00")+"-"+i3.ToString("00");
    }
    public void KankyoSentai(bool[] bSet)
    {
      // The caller's array is kept by reference, so later changes to it affect printing.
      // ResultPrintDocumentGet reads indices 3 to 5, so the array needs at least six entries.
      bSetKan=bSet;
    }
    //
    //情報交換用XmlDocumentをつくる
    //
    public XmlDocument CsvUseDocumentMake()
    {
      // Each AddItem1 "row" holds one comma-separated line. The trailing empty fields on the
      // perimeter and area lines put the value under the side-length column of the header above.
      pxDoc=new XmlDocument();
      clsXmlDocMake pCsv=new clsXmlDocMake();
      //
      //csv用DOM作成
      //
      pCsv.MakeDeclaration();
      pCsv.MakeRootElement("csvuse");
      pCsv.AddItem1("row","ヘロンの公式");
      pCsv.AddItem1("row","Ｓ＝　　ｓ（ｓ－ａ）（ｓ－ｂ）（ｓ－ｃ）　　　ただし ｓ＝（ａ＋ｂ＋ｃ）／２");
      if( rdoPoint.Checked )
      {
        pCsv.AddItem1("row","ポイント入力による計算");
        pCsv.AddItem1("row","点名,Ｘ座標,Ｙ座標,対辺長,内角");
        for(int i=0;i<3;i++)
        {
          pCsv.AddItem1("row",
            dGridView["N",i].Value.ToString()+","+
            dGridView["X",i].Value.ToString()+","+
            dGridView["Y",i].Value.ToString()+","+
            dGridView["L",i].Value.ToString()+","+
            dGridView["K",i].Value.ToString());
        }
        // With "周長：,,," the perimeter lands in the fourth field, matching 対辺長 in the header row.
        pCsv.AddItem1("row","周長：,,,"+dGridView["L",3].Value.ToString()+",");
        pCsv.AddItem1("row","面積：,,,"+dMensek.ToString()+",");
      }
      else
      {
        pCsv.AddItem1("row","辺長による計算");
        pCsv.AddItem1("row","名称,辺長,対頂角");
        pCsv.AddItem1("row","辺ａ 角Ａ,"+
          dGridView["L",0].Value.ToString()+","+
          dGridView["K",0].Value.ToString());
        pCsv.AddItem1("row","辺ｂ 角Ｂ,"+
          dGridView["L",1].Value.ToString()+","+
          dGridView["K",1].Value.ToString());
        pCsv.AddItem1("row","辺ｃ 角Ｃ,"+
          dGridView["L",2].Value.ToString()+","+
          dGridView["K",2].Value.ToString());
        pCsv.AddItem1("row","周長：,"+dGridView["L",3].Value.ToString()+",");
        pCsv.AddItem1("row","面積：,"+dMensek.ToString()+",");
      }

      //
      //csv用DOM作成
      //
      pCsv.MakeRootElement();
      pxDoc=pCsv.XDocument;
      pCsv=null;
      return pxDoc;

    }

    //
    //ＳＦＣ情報交換用XmlDocumentをつくる
    //
    public XmlDocument SfcUseDocumentMake()
    {
      // When CalcFromLength has marked a failed triangle with "三角形に" in K0, only one message row
      // is written. Otherwise one LD row carries point C's (row 2) coordinates, each point gets an
      // LJ row with its name, and LI rows are added for angles, sides, perimeter and area.
      string    sKyori;
      double    dX=0;
      double     dY=0;
      // A sentinel above any expected coordinate, so the first label position always becomes the
      // minimum.
      double    dSfcMinX=99999999;
      double    dSfcMinY=99999999;

      pxSfc=new XmlDocument();
      clsXmlDocMake pxSfcMake=new clsXmlDocMake();
      pxSfcMake.MakeDeclaration();
      pxSfcMake.MakeRootElement("sfcuse");
      if( dGridView["K",0].Value.ToString() =="三角形に")
      {
        sKyori="LI,三角形が形成できません,0,0";
        pxSfcMake.AddItem1("row",sKyori);
      }
      else
      {
        //図形をステータスのカレント点へ移動
        sKyori="LD,,"+
          dGridView["X",2].Value.ToString()+","+
          dGridView["Y",2].Value.ToString();
        pxSfcMake.AddItem1("row",sKyori);
        for(int i=0;i<3;i++)
        {
          dX=Convert.ToDouble(dGridView["X",i].Value.ToString());
          dY=Convert.ToDouble(dGridView["Y",i].Value.ToString());
          sKyori="LJ,"+dGridView["N",i].Value.ToString()+","+dX.ToString()+","+dY.ToString();
          pxSfcMake.AddItem1("row",sKyori);
          // Example: a point at (10,20) puts its angle label at (7,23) and its side label at
          // (4,23). The minimum is taken from the side-label position only.
          dX=dX-3;
          dY=dY+3;
          sKyori="LI,内角:"+dGridView["K",i].Value.ToString()+","+dX.ToString()+","+dY.ToString();
          pxSfcMake.AddItem1("row",sKyori);
          dX=dX-3;
          sKyori="LI,対辺長:"+dGridView["L",i].Value.ToString()+","+dX.ToString()+","+dY.ToString();
          pxSfcMake.AddItem1("row",sKyori);
          dSfcMinX=System.Math.Min(dSfcMinX,dX);
          dSfcMinY=System.Math.Min(dSfcMinY,dY);
        }
        //周長面積
        dSfcMinX=dSfcMinX-5;
        dSfcMinY=dSfcMinY-5;

        sKyori="LI,周長:"+dGridView["L",3].Value.ToString()+","+dSfcMinX.ToString()+","+dSfcMinY.ToString();
        pxSfcMake.AddItem1("row",sKyori);
        dSfcMinX=dSfcMinX-3;
        sKyori="LI,面積:"+dMensek.ToString("0.000")+","+dSfcMinX.ToString()+","+dSfcMinY.ToString();
        pxSfcMake.AddItem1("row",sKyori);
      }
      //
      //ＤＯＭ作成
      //
      pxSfcMake.MakeRootElement();
      pxSfc=pxSfcMake.XDocument;
      pxSfcMake=null;
      return pxSfc;
    }
    //
    //イベント処理
    //
    //ポイントからか辺長からか
    private void RdoJyokenOnChanged(Object obj,EventArgs ea)
    {
      // Both radio buttons share this handler, so one switch can run it twice. Each run reads
      // rdoPoint.Checked, so the last run leaves the grid matching the final mode.
      if( rdoPoint.Checked )
      {
        dGridView.Columns["X"].Visible=true;
        dGridView.Columns["Y"].Visible=true;
        for(int i=0;i<3;i++)
        {
          dGridView["L",i].Style.BackColor=Color.Thistle;
          dGridView["L",i].ReadOnly=true;
        }
        dGridView.Columns["L"].HeaderText=" 向かいの辺長";
        dGridView.Columns["K"].HeaderText="　　　内　　　角";
        //ボタンを使用不可
        btnCalc.Visible=false;
      }
      else
      {
        dGridView.Columns["X"].Visible=false;
        dGridView.Columns["Y"].Visible=false;
        for(int i=0;i<3;i++)
        {
          dGridView["L",i].Style.BackColor=Color.White;
          // Only in length mode does L become typed input; its edits are normalised by
          // GridCellValueOnChanged.
          dGridView["L",i].ReadOnly=false;
        }
        dGridView.Columns["L"].HeaderText="　　辺　　長";
        dGridView.Columns["K"].HeaderText="　　　対　頂　角";
        //ボタンを表示
        btnCalc.Visible=true;
      }
      //初期化
      GClear();
      // GClear also resets iType, so point input restarts at row A after a mode change.
      bCalc=false;
    }
    //手動計算ボタン
    private void BtnCalcOnClicked(Object obj,EventArgs ea)
    {
      //ブール値は"X"列の3行目に記入
      dGridView["X",3].Value="true";

      // X3 is set to "true" before the checks, so an empty side length leaves it "true". The
      // button is visible only after RdoJyokenOnChanged has run GClear, so these cells hold empty
      // strings rather than null.
      bool  bNoSankaku=false;
      //長さは空欄不許可
      if(      dGridView["L",0].Value.ToString()=="" ) return;
      else if( dGridView["L",1].Value.ToString()=="" ) return;
      else if( dGridView["L",2].Value.ToString()=="" ) return;
      else if( rdoPoint.Checked )
        CalcFromPoints();//既知の３点から
      else
        CalcFromLength(ref bNoSankaku);
      // X3 now records whether the lengths failed the triangle test.
      dGridView["X",3].Value=bNoSankaku.ToString();

      if( bNoSankaku )
        return;//エラー三角形が形成できない
      //計算終了なら
      //描画部分をつくる
      ResultPanelXmlMake();
      // This must come after the calculation, because CalcFromLength writes L3 and every column-L
      // write runs GridCellValueOnChanged, which clears bCalc.
      bCalc=true;

    }
    //
    //３点の座標から計算
    //
    private void CalcFromPoints()
    {
      //座標を読み出す
      double    x1=Convert.ToDouble(dGridView["X",0].Value);
      double    x2=Convert.ToDouble(dGridView["X",1].Value);
      double    x3=Convert.ToDouble(dGridView["X",2].Value);
      double    y1=Convert.ToDouble(dGridView["Y",0].Value);
      double    y2=Convert.ToDouble(dGridView["Y",1].Value);
      double    y3=Convert.ToDouble(dGridView["Y",2].Value);
      double    dx,dy,l1;
      double    s=0;
      double    d1,d2;
      double    s1,s2,s3;
      dx=x1-x2;
      dy=y1-y2;
      l1=System.Math.Sqrt(dx*dx+dy*dy);
      s=l1;
      s1=l1;
      dGridView["L",2].Value=l1.ToString("0.000");
      dx=x2-x3;
      dy=y2-y3;
      l1=System.Math.Sqrt(dx*dx+dy*dy);
      s=s+l1;
      s3=l1;
      dGridView["L",0].Value=l1.ToString("0.000");
      dx=x3-x1;
      dy=y3-y1;
      l1=System.Math.Sqrt(dx*dx+dy*dy);
      s=s+l1;
      s2=l1;
      dGridView["L",1].Value=l1.ToString("0.000");

      // The angle at A is the gap between bearings to B and C. In the example, bearings of −90°
      // and 180° differ by 270°, which folds to "90-00-00".
      d1=System.Math.Atan2(x1-x2,y1-y2);
      d2=System.Math.Atan2(x1-x3,y1-y3);
      double d3=DblDakuDegrees(d1,d2);
      dGridView["K",0].Value=KakuString(d3);
      d1=System.Math.Atan2(x2-x3,y2-y3);
      d2=System.Math.Atan2(x2-x1,y2-y1);
      d3=DblDakuDegrees(d1,d2);
      dGridView["K",1].Value=KakuString(d3);

      d1=System.Math.Atan2(x3-x1,y3-y1);
      d2=System.Math.Atan2(x3-x2,y3-y2);
      d3=DblDakuDegrees(d1,d2);
      dGridView["K",2].Value=KakuString(d3);
      dGridView["L",3].Value=s.ToString("0.000");
      double   t=s/2;
      // s1, s3 and s2 are AB, BC and CA, so factor order does not matter. Collinear points give a
      // zero product, or, from rounding, a tiny negative one whose square root is NaN.
      double   z=t*(t-s1)*(t-s3)*(t-s2);
      z=System.Math.Sqrt(z);
      dGridView["K",3].Value=z.ToString("#,##0.000 ㎡");
      dMensek=z;
      // Set after the L writes above, since each of them runs GridCellValueOnChanged and clears
      // bCalc.
      bCalc=true;
      return;

    }
    //
    //２角とその夾辺から求めた３点の座標から計算
    //
    private void CalcFromLength(ref bool bNoSankaku)
    {
      // The triangle test dS <= 2·side is the same as one side being at least the sum of the other
      // two. Example: 1, 2 and 3 give dS 6, which equals 2·3, so they fail.
      double    dA=Convert.ToDouble(dGridView["L",0].Value);
      double    dB=Convert.ToDouble(dGridView["L",1].Value);
      double    dC=Convert.ToDouble(dGridView["L",2].Value);
      double    dS=dA+dB+dC;
      if( dS<=dA*2 || dS<=dB*2 || dS<=dC*2)
        bNoSankaku=true;
      if(bNoSankaku)
      {
        //はみだし判定　３がゼロ　三角形に　なりません
        //他の場合はだめです
        dGridView["K",0].Value="三角形に";
        dGridView["K",1].Value="なりません";
        dGridView["K",2].Value="(１辺が他の";
        dGridView["K",3].Value="２辺の和以上)";
      }
      else
      {
        // Example 3, 4, 5: perimeter 12, half 6, area √(6·3·2·1) = 6.
        dGridView["L",3].Value=dS.ToString("0.000");
        dS=dS/2;
        double   dz=dS*(dS-dA)*(dS-dB)*(dS-dC);
        dz=System.Math.Sqrt(dz);
        dGridView["K",3].Value=dz.ToString("#,##0.000 ㎡");
        dMensek=dz;
        //
        //座標値
        dGridView["X",0].Value=0;
        dGridView["Y",0].Value=0;
        dGridView["X",1].Value=0;
        // Copies L0's already-formatted text rather than the number.
        dGridView["Y",1].Value=dGridView["L",0].Value;
        
        //点ＡＢ点Ｃの夾角から求める
        double    c1=(dA*dA+dB*dB-dC*dC)/(2*dA*dB);
        double    d1=System.Math.Acos(c1);//角Ｂ
        double    y1=dB*System.Math.Cos(d1);
        double    x1=dB*System.Math.Sin(d1);
        //Ａ点にからむものか
        double    c3=(dA*dA+dC*dC-dB*dB)/(2*dA*dC);
        double    d3=System.Math.Acos(c3);//角Ｃ
        // The third angle comes from the angle sum. For 3, 4, 5, d3 = acos(0.6) ≈ 53.13° and d2 ≈
        // 36.87°.
        double    d2=System.Math.PI-d1-d3;//角Ａ

        //各座標値
        dGridView["X",2].Value=x1.ToString("0.000");
        dGridView["Y",2].Value=y1.ToString("0.000");

        //
        //各対角の有線分度数の結果を書く
        //
        dGridView["K",0].Value=KakuString(d2*180/System.Math.PI);
        dGridView["K",1].Value=KakuString(d3*180/System.Math.PI);
        dGridView["K",2].Value=KakuString(d1*180/System.Math.PI);
      }
    }
    //
    //ラジアンを角度に
    //
    private double DblDakuDegrees(double dH1,double dH2)
    {
      //ラジアン単位をdegに直して0-180に
      double    dd1=dH1*180/System.Math.PI;
      double    dd2=dH2*180/System.Math.PI;
      double    ddd=System.Math.Abs(dd1-dd2);
      if(ddd>180)
      {
        ddd=360-ddd;
      }
      return ddd;
    }
    //
    //度数を文字列に
    //
    private string KakuString(double ddK)
    {
      // The fraction is rounded to whole seconds. Example: 36.8699 gives 0.8699×3600 ≈ 3132 s,
      // i.e. 52 min 12 s, so "36-52-12".
      double    dD=System.Math.Floor(ddK);
      double    dF=ddK-dD;
      dF=System.Math.Round(dF*3600);
      double    dM=0;
      double    dS=0;
      // A fraction that rounds to 3600 s carries into the degrees. For example 59.99999 becomes
      // "60-00-00".
      if(dF==3600)
        dD++;
      else
      {
        dM=System.Math.Floor(dF/60);
        dS=dF-dM*60;
      }
      return dD.ToString()+"-"+dM.ToString("00")+"-"+dS.ToString("00");
    }
    //
    //描画用
    //
    private void ResultPanelXmlMake()
    {
      // Builds an "msgazo" document with three yellow lines, a cyan point per vertex and a white
      // label per vertex, using raw grid coordinates. Each element opens with MakeItems(name) and
      // is followed by the argument-less MakeItems() before the next begins.
      string sTen="";
      uccPanel.Enabled=true;//計算ボタンで使用可　使用可にした場合にははずさないこと
      //計算書式ＰＤＯＭ
      ppDoc=null;
      ppDoc=new XmlDocument();
      //
      //ポイント上のポイント表示
      clsXmlDocMake    cXml=new clsXmlDocMake();
      cXml.MakeDeclaration();
      cXml.MakeRootElement("msgazo");
      cXml.MakeItems("line");
      cXml.AddAttribute("color","Yellow");
      cXml.AddAttribute("width","2");
      sTen=dGridView["X",0].Value.ToString()+","+dGridView["Y",0].Value.ToString()+";"+
        dGridView["X",1].Value.ToString()+","+dGridView["Y",1].Value.ToString();
      cXml.AddInnerText(sTen);
      cXml.MakeItems();
      cXml.MakeItems("line");
      cXml.AddAttribute("color","Yellow");
      cXml.AddAttribute("width","2");
      sTen=dGridView["X",1].Value.ToString()+","+dGridView["Y",1].Value.ToString()+";"+
        dGridView["X",2].Value.ToString()+","+dGridView["Y",2].Value.ToString();
      cXml.AddInnerText(sTen);
      cXml.MakeItems();
      cXml.MakeItems("line");
      cXml.AddAttribute("color","Yellow");
      cXml.AddAttribute("width","2");
      sTen=dGridView["X",2].Value.ToString()+","+dGridView["Y",2].Value.ToString()+";"+
        dGridView["X",0].Value.ToString()+","+dGridView["Y",0].Value.ToString();
      cXml.AddInnerText(sTen);
      cXml.MakeItems();
      string sTenName;
      string sTenP;
      for(int i=0;i<3;i++)
      {
        sTen=dGridView["X",i].Value.ToString()+","+dGridView["Y",i].Value.ToString();
        cXml.MakeItems("point");
        cXml.AddAttribute("color","Cyan");
        cXml.AddInnerText(sTen);
        cXml.MakeItems();
        //頂点の名称は点名が付いてれば点名。違う場合はP欄
        sTenName=dGridView["N",i].Value.ToString();
        // In length mode the N cells are read-only and emptied by GClear, so labels fall back to P
        // letters in mirrored order (row 0 is C).
        sTenP=dGridView["P",2-i].Value.ToString();	//辺長からは１行目の座標がＣ点
        if( rdoPoint.Checked ) sTenP=dGridView["P",i].Value.ToString();
        cXml.MakeItems("text");
        cXml.AddAttribute("color","White");
        cXml.AddAttribute("font","ＭＳ ゴシック");
        cXml.AddAttribute("size","10");
        if( sTenName !="" )
          cXml.AddAttribute("txt",sTenName);
        else
          cXml.AddAttribute("txt",sTenP);
        cXml.AddInnerText(sTen);
        cXml.MakeItems();
      }
      cXml.MakeRootElement();
      // Assigning GraphXml and then calling Refresh makes the panel redraw with the new figure.
      uccPanel.GraphXml=cXml.XDocument;
      uccPanel.Refresh();
      cXml=null;
    }
    //
    //クリアボタン
    //
    private void BtnClearOnClicked(Object obj,EventArgs ea)
    {
      GClear();
      bCalc=false;
    }
    //
    //クリア
    //
    private void GClear()
    {
      // Clears N, L, K, X and Y (columns 1 to 5) for rows A to C. The P letters and N3's label are
      // kept. The "" written to L cells passes through GridCellValueOnChanged without parsing.
      for(int i=1;i<6;i++)
        for(int j=0;j<3;j++)
          dGridView[i,j].Value="";
      dGridView["L",3].Value="";
      dGridView["K",3].Value="";
      dGridView["X",3].Value="";
      dGridView["Y",3].Value="";
      // Point input restarts at row A.
      iType=0;
    }
    //
    //グリッドイベント
    //
    private void GridCellValueOnChanged(Object obj,DataGridViewCellEventArgs dce)
    {
      try
      {
        int iCol=dce.ColumnIndex;
        int iRow=dce.RowIndex;
        double   dValu=0;
        // Header clicks and other events outside the cells come with negative indices.
        if(iCol<0 || iRow<0)  return;
        if(iCol==2)//辺長
        {
          // Any change to an L cell, typed or written by the calculation methods, marks the
          // results as stale.
          bCalc=false;
          string sLen=dGridView[iCol,iRow].Value.ToString();
          if(sLen!="")
          {
            // A trailing "m" is accepted and dropped. For example "12.5m" becomes "12.500".
            if( sLen.Substring(sLen.Length-1,1)=="m")
              dValu=Convert.ToDouble(sLen.Substring(0,sLen.Length-1));
            else
              dValu=Convert.ToDouble(sLen);
            sLen=dValu.ToString("0.000");
            // Writing back raises this event again, but the second pass finds the text already
            // normalised and stops.
            if(dGridView[iCol,iRow].Value.ToString()!=sLen) dGridView[iCol,iRow].Value=sLen;
          }
        }
      }
      catch(Exception ex)
      {
        // Text that will not parse is reported and the cell is emptied; that write re-enters with
        // "" and does nothing else.
        MessageBox.Show(ex.Message,"エラー",
            MessageBoxButtons.OK,MessageBoxIcon.Warning );
        dGridView[dce.ColumnIndex,dce.RowIndex].Value="";
      }
    }

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
    {
      this.panel1 = new System.Windows.Forms.Panel();
      this.dGridView = new System.Windows.Forms.DataGridView();
      this.panel3 = new System.Windows.Forms.Panel();
      this.btnClear = new System.Windows.Forms.Button();
      this.btnCalc = new System.Windows.Forms.Button();
      this.rdoLength = new System.Windows.Forms.RadioButton();
      this.rdoPoint = new System.Windows.Forms.RadioButton();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dGridView)).BeginInit();
      this.panel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel1.Controls.Add(this.dGridView);
      this.panel1.Controls.Add(this.panel3);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(3, 3);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(3);
      this.panel1.Size = new System.Drawing.Size(394, 152);
      this.panel1.TabIndex = 0;
      // 
      // dGridView
      // 
      this.dGridView.AllowUserToAddRows = false;
      this.dGridView.AllowUserToDeleteRows = false;
      this.dGridView.AllowUserToResizeColumns = false;
      this.dGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dGridView.Location = new System.Drawing.Point(3, 33);
      this.dGridView.Name = "dGridView";
      this.dGridView.RowTemplate.Height = 21;
      this.dGridView.Size = new System.Drawing.Size(384, 112);
      this.dGridView.TabIndex = 1;
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.Color.PaleGreen;
      this.panel3.Controls.Add(this.btnClear);
      this.panel3.Controls.Add(this.btnCalc);
      this.panel3.Controls.Add(this.rdoLength);
      this.panel3.Controls.Add(this.rdoPoint);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel3.Location = new System.Drawing.Point(3, 3);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(384, 30);
      this.panel3.TabIndex = 0;
      // 
      // btnClear
      // 
      this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClear.BackColor = System.Drawing.Color.MediumAquamarine;
      this.btnClear.Location = new System.Drawing.Point(313, 2);
      this.btnClear.Name = "btnClear";
      this.btnClear.Size = new System.Drawing.Size(68, 24);
      this.btnClear.TabIndex = 3;
      this.btnClear.Text = "クリア";
      this.btnClear.UseVisualStyleBackColor = false;
      // 
      // btnCalc
      // 
      this.btnCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCalc.BackColor = System.Drawing.Color.Yellow;
      this.btnCalc.Location = new System.Drawing.Point(230, 2);
      this.btnCalc.Name = "btnCalc";
      this.btnCalc.Size = new System.Drawing.Size(68, 24);
      this.btnCalc.TabIndex = 2;
      this.btnCalc.Text = "計算";
      this.btnCalc.UseVisualStyleBackColor = false;
      // 
      // rdoLength
      // 
      this.rdoLength.AutoSize = true;
      this.rdoLength.Location = new System.Drawing.Point(116, 6);
      this.rdoLength.Name = "rdoLength";
      this.rdoLength.Size = new System.Drawing.Size(65, 16);
      this.rdoLength.TabIndex = 1;
      this.rdoLength.TabStop = true;
      this.rdoLength.Text = "辺長から";
      this.rdoLength.UseVisualStyleBackColor = true;
      // 
      // rdoPoint
      // 
      this.rdoPoint.AutoSize = true;
      this.rdoPoint.Location = new System.Drawing.Point(13, 6);
      this.rdoPoint.Name = "rdoPoint";
      this.rdoPoint.Size = new System.Drawing.Size(77, 16);
      this.rdoPoint.TabIndex = 0;
      this.rdoPoint.TabStop = true;
      this.rdoPoint.Text = "ポイントから";
      this.rdoPoint.UseVisualStyleBackColor = true;
      // 
      // panel2
      // 
      this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(3, 155);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(394, 142);
      this.panel2.TabIndex = 1;
      // 
      // ucHeron
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.DarkSeaGreen;
      this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Name = "ucHeron";
      this.Padding = new System.Windows.Forms.Padding(3);
      this.Size = new System.Drawing.Size(400, 300);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dGridView)).EndInit();
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.ResumeLayout(false);

    }
		#endregion
	}
}
