/*
 * Shows a print document in a preview control and lets the user step through its pages, print, or
 * save the report's XML. The caller must set PrevDocument, then call PrevDocSet, which hooks the
 * document's print events and hands it to the preview control. While the control renders the
 * preview, those events reset, count and publish the page total into the page spinner. The spinner
 * value is one-based, while the control's StartPage is zero-based. Printing asks the open
 * frmMochiMDI window for a new document instead of reprinting pDoc. Saving writes xDoc to a file
 * the user picks, named after the report by default.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace BriteLin
{
	/// <summary>
	/// frmPreview : 帳票のプリビュー画面です。
	/// </summary>
	public class frmPreview : System.Windows.Forms.Form
	{
		private PrintDocument	pDoc = null; // プリビューする印刷ドキュメント。
		private XmlDocument		xDoc = null; // 帳票のXML。
		private string			sInsatsuName = ""; // 帳票の名前。
		/// <summary>
		/// Written only by the three print-event handlers: set to 0 at BeginPrint, raised by one
		/// per page at PrintPage, and read at EndPrint.
		/// </summary>
		private int				iPageSu = 0; // プリビューで数えたページ数。

		#region デザイナ変数

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private PrintPreviewControl ppcPreview;
		private Panel pnlButton;
		private Button btnPrint;
		private Button btnSave;
		private Button btnClose;
		private Label lblPage;
		private NumericUpDown numUDPage;

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmPreview()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// イベントを接続。
			btnPrint.Click += new EventHandler(this.BtnPrintOnClick);
			btnSave.Click += new EventHandler(this.BtnSaveOnClick);
			numUDPage.ValueChanged += new EventHandler(this.NumUdPageOnChanged);
		}

		#region Properties
		/// <summary>
		/// プリビューする印刷ドキュメント
		/// </summary>
		public PrintDocument PrevDocument
		{
			// Set-only; it must be assigned before PrevDocSet, because that method attaches
			// handlers to pDoc without a null check.
			set { pDoc = value; }
		}

		/// <summary>
		/// 帳票のXML（保存用）
		/// </summary>
		public XmlDocument InsatsuXDocument
		{
			set
			{
				xDoc = value;
				// Setting null disables the Save button, so its handler cannot be clicked through
				// to xDoc.Save after a null assignment.
				btnSave.Enabled = (xDoc != null);
			}
		}

		/// <summary>
		/// 帳票の名前（タイトルと保存ファイル名に使う）
		/// </summary>
		public string InsatsuName
		{
			set
			{
				sInsatsuName = value;
				// The same name later becomes the default file name in the save dialog.
				this.Text = "プリビュー － " + sInsatsuName;
			}
		}
		#endregion

		#region Method

		/// <summary>
		/// 印刷ドキュメントをプリビューに表示する。
		/// </summary>
		public void PrevDocSet()
		{
			// ページ数を数えるためのイベントを接続。
			pDoc.BeginPrint += new PrintEventHandler(this.PDocOnBeginPrint);
			// These handlers run each time the preview control renders the document, so the count
			// is rebuilt on every render rather than kept from an earlier one.
			pDoc.PrintPage += new PrintPageEventHandler(this.PDocOnPrintPage);
			pDoc.EndPrint += new PrintEventHandler(this.PDocOnEndPrint);
			// Assigning the document last means the counting handlers are already attached when
			// the control first renders pages.
			ppcPreview.Document = pDoc;
		}

		// プリビュー作成の開始でページ数を戻す。
		private void PDocOnBeginPrint(object obj, PrintEventArgs pea)
		{
			// Without this reset, a second render would add its pages to the old total.
			iPageSu = 0;
		}

		// 1ページごとに数える。
		private void PDocOnPrintPage(object obj, PrintPageEventArgs ppea)
		{
			iPageSu++;
		}

		// プリビュー作成の終了でページ指定の最大値を決める。
		private void PDocOnEndPrint(object obj, PrintEventArgs pea)
		{
			// The spinner's Minimum is 1, so a document that produced 0 pages still gets a Maximum
			// of 1; for example, 5 counted pages allow values 1 to 5.
			numUDPage.Maximum = Math.Max(iPageSu, 1);
		}

		// 表示するページを変える。
		private void NumUdPageOnChanged(object obj, EventArgs ea)
		{
			// The spinner is one-based and StartPage is zero-based, so choosing page 3 shows
			// StartPage 2.
			ppcPreview.StartPage = Convert.ToInt32(numUDPage.Value) - 1;
		}

		// 印刷ボタン：frmMochiMDIから新しい印刷ドキュメントをもらって印刷する。
		private void BtnPrintOnClick(object obj, EventArgs ea)
		{
			// Only the first frmMochiMDI found is used; if none is open, nothing prints and no
			// message appears.
			foreach (Form frm in Application.OpenForms)
			{
				frmMochiMDI MdiForm = frm as frmMochiMDI;
				if (MdiForm != null)
				{
					// Print runs to completion before the message box below appears, so "finished"
					// is shown only after printing returns.
					MdiForm.PrevUsePrintDocGet().Print();
					MessageBox.Show("終了しました", "印刷", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
		}

		// 保存ボタン：帳票のXMLをファイルに保存する。
		private void BtnSaveOnClick(object obj, EventArgs ea)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "XMLファイル(*.xml)|*.xml";
			sfd.DefaultExt = "xml";
			sfd.FileName = sInsatsuName;
			DialogResult dlg = sfd.ShowDialog();
			// The file name is read before Dispose so it is still available after the dialog is
			// released.
			string sFile = sfd.FileName;
			sfd.Dispose();
			sfd = null;
			if (dlg != DialogResult.OK) return;
			// Guards against an OK result that comes with an empty file name.
			if (sFile == "") return;
			// XmlDocument.Save replaces any existing file at that path.
			xDoc.Save(sFile);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.ppcPreview = new System.Windows.Forms.PrintPreviewControl();
			this.pnlButton = new System.Windows.Forms.Panel();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblPage = new System.Windows.Forms.Label();
			this.numUDPage = new System.Windows.Forms.NumericUpDown();
			this.pnlButton.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDPage)).BeginInit();
			this.SuspendLayout();
			// 
			// ppcPreview
			// 
			this.ppcPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ppcPreview.Location = new System.Drawing.Point(0, 40);
			this.ppcPreview.Name = "ppcPreview";
			this.ppcPreview.Size = new System.Drawing.Size(640, 440);
			this.ppcPreview.TabIndex = 1;
			this.ppcPreview.UseAntiAlias = true;
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.Add(this.numUDPage);
			this.pnlButton.Controls.Add(this.lblPage);
			this.pnlButton.Controls.Add(this.btnClose);
			this.pnlButton.Controls.Add(this.btnSave);
			this.pnlButton.Controls.Add(this.btnPrint);
			this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButton.Location = new System.Drawing.Point(0, 0);
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new System.Drawing.Size(640, 40);
			this.pnlButton.TabIndex = 0;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(8, 8);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 25);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "印刷";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(89, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 25);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "保存";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(170, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 25);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "閉じる";
			// 
			// lblPage
			// 
			this.lblPage.AutoSize = true;
			this.lblPage.Location = new System.Drawing.Point(264, 14);
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(35, 12);
			this.lblPage.TabIndex = 3;
			this.lblPage.Text = "ページ";
			// 
			// numUDPage
			// 
			this.numUDPage.Location = new System.Drawing.Point(305, 10);
			this.numUDPage.Maximum = new decimal(new int[4] {1, 0, 0, 0});
			this.numUDPage.Minimum = new decimal(new int[4] {1, 0, 0, 0});
			this.numUDPage.Name = "numUDPage";
			this.numUDPage.Size = new System.Drawing.Size(60, 19);
			this.numUDPage.TabIndex = 4;
			this.numUDPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numUDPage.Value = new decimal(new int[4] {1, 0, 0, 0});
			// 
			// frmPreview
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.ppcPreview);
			this.Controls.Add(this.pnlButton);
			this.Name = "frmPreview";
			this.ShowInTaskbar = false;
			this.Text = "プリビュー";
			this.pnlButton.ResumeLayout(false);
			this.pnlButton.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDPage)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region リソースの破棄

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

	}
}
