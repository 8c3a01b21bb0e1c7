/*
 * Shows a small fixed dialog with a clickable link to the address given through KeijibanURL. A
 * click first passes the address straight to Process.Start, and if that throws a Win32Exception it
 * retries through xdg-open. The link is marked visited only after one of the two starts succeeds.
 * Any other failure, including a failure of the retry, appears as a warning message instead of
 * escaping the handler.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BriteLin
{
	/// <summary>
	/// frmToiawase : 問い合わせ（要望掲示板の案内）の画面です。
	/// </summary>
	public class frmToiawase : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays empty until KeijibanURL is set; the link's text always mirrors it.
		/// </summary>
		private string	sKeijibanURL = ""; // 要望掲示板のアドレス。

		#region デザイナ変数

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Label lblSetsumei;
		private LinkLabel lnkKeijiban;
		private Button btnClose;

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmToiawase()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// イベントを接続。
			lnkKeijiban.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LnkKeijibanOnClick);
		}

		#region Properties
		/// <summary>
		/// 要望掲示板のアドレス
		/// </summary>
		public string KeijibanURL
		{
			set
			{
				sKeijibanURL = value;
				lnkKeijiban.Text = sKeijibanURL;
			}
		}
		#endregion

		#region Method

		// リンクのクリックで掲示板をブラウザで開く。
		private void LnkKeijibanOnClick(object obj, LinkLabelLinkClickedEventArgs ea)
		{
			try
			{
				try
				{
					Process.Start(sKeijibanURL);
				}
				catch (System.ComponentModel.Win32Exception)
				{
					// Mono（Linux）は URL を直接開けないので xdg-open に渡す。
					Process.Start("xdg-open", sKeijibanURL);
				}
				// Reached only when one of the two Process.Start calls returned without throwing.
				lnkKeijiban.LinkVisited = true;
			}
			catch (Exception err)
			{
				// Also catches exceptions thrown by the xdg-open retry inside the inner catch.
				MessageBox.Show(err.Message, "ブラウザを開けません", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSetsumei = new System.Windows.Forms.Label();
			this.lnkKeijiban = new System.Windows.Forms.LinkLabel();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSetsumei
			// 
			this.lblSetsumei.Location = new System.Drawing.Point(12, 12);
			this.lblSetsumei.Name = "lblSetsumei";
			this.lblSetsumei.Size = new System.Drawing.Size(416, 20);
			this.lblSetsumei.TabIndex = 0;
			this.lblSetsumei.Text = "ご要望・お問い合わせは下記の掲示板へお寄せください。";
			// 
			// lnkKeijiban
			// 
			this.lnkKeijiban.Location = new System.Drawing.Point(12, 40);
			this.lnkKeijiban.Name = "lnkKeijiban";
			this.lnkKeijiban.Size = new System.Drawing.Size(416, 20);
			this.lnkKeijiban.TabIndex = 1;
			this.lnkKeijiban.TabStop = true;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(353, 72);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 25);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "閉じる";
			// 
			// frmToiawase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(440, 109);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lnkKeijiban);
			this.Controls.Add(this.lblSetsumei);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmToiawase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "問い合わせ";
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
