namespace BriteLin
{
    partial class frmCalcData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitZahyo = new System.Windows.Forms.SplitContainer();
            this.dGridZahyo = new System.Windows.Forms.DataGridView();
            this.colBango = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTenmei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIdo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uccPanel = new BriteLin.uccZahyoPanel();
            this.tabKeisan = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ucTrab1 = new BriteLin.ucTrab();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.uc3DTrab1 = new BriteLin.uc3DTrab();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ucGyak1 = new BriteLin.ucGyak();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.ucChoko1 = new BriteLin.ucChoko();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.ucSuiTai1 = new BriteLin.ucSuiTai();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.ucEnchoko1 = new BriteLin.ucEnchoko();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.ucEnBun1 = new BriteLin.ucEnBun();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.ucEnSessen1 = new BriteLin.ucEnSessen();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.ucEnEnKoten1 = new BriteLin.ucEnEnKoten();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.ucHeron1 = new BriteLin.ucHeron();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.ucZamen1 = new BriteLin.ucZamen();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitZahyo.Panel1.SuspendLayout();
            this.splitZahyo.Panel2.SuspendLayout();
            this.splitZahyo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridZahyo)).BeginInit();
            this.tabKeisan.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.splitZahyo);
            this.splitMain.Panel2.Controls.Add(this.tabKeisan);
            this.splitMain.Size = new System.Drawing.Size(1000, 600);
            this.splitMain.SplitterDistance = 380;
            this.splitMain.TabIndex = 0;
            // 
            // splitZahyo
            // 
            this.splitZahyo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitZahyo.Location = new System.Drawing.Point(0, 0);
            this.splitZahyo.Name = "splitZahyo";
            this.splitZahyo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitZahyo.Panel1.Controls.Add(this.dGridZahyo);
            this.splitZahyo.Panel2.Controls.Add(this.uccPanel);
            this.splitZahyo.Size = new System.Drawing.Size(380, 600);
            this.splitZahyo.SplitterDistance = 220;
            this.splitZahyo.TabIndex = 0;
            // 
            // dGridZahyo
            // 
            this.dGridZahyo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBango,
            this.colTenmei,
            this.colX,
            this.colY,
            this.colZ,
            this.colIdo,
            this.colKed});
            this.dGridZahyo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridZahyo.Location = new System.Drawing.Point(0, 0);
            this.dGridZahyo.Name = "dGridZahyo";
            this.dGridZahyo.RowTemplate.Height = 21;
            this.dGridZahyo.Size = new System.Drawing.Size(380, 220);
            this.dGridZahyo.TabIndex = 0;
            // 
            // colBango
            // 
            this.colBango.HeaderText = "番号";
            this.colBango.Name = "Bango";
            this.colBango.ReadOnly = true;
            this.colBango.Width = 50;
            // 
            // colTenmei
            // 
            this.colTenmei.HeaderText = "点名";
            this.colTenmei.Name = "Tenmei";
            // 
            // colX
            // 
            this.colX.HeaderText = "X";
            this.colX.Name = "X";
            // 
            // colY
            // 
            this.colY.HeaderText = "Y";
            this.colY.Name = "Y";
            // 
            // colZ
            // 
            this.colZ.HeaderText = "Z(標高)";
            this.colZ.Name = "Z";
            // 
            // colIdo
            // 
            this.colIdo.HeaderText = "緯度";
            this.colIdo.Name = "Ido";
            this.colIdo.ReadOnly = true;
            // 
            // colKed
            // 
            this.colKed.HeaderText = "経度";
            this.colKed.Name = "Ked";
            this.colKed.ReadOnly = true;
            // 
            // uccPanel
            // 
            this.uccPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uccPanel.Location = new System.Drawing.Point(0, 0);
            this.uccPanel.Name = "uccPanel";
            this.uccPanel.PnlBackColor = System.Drawing.Color.SlateBlue;
            this.uccPanel.Size = new System.Drawing.Size(380, 376);
            this.uccPanel.TabIndex = 0;
            this.uccPanel.UcBackColor = System.Drawing.Color.SandyBrown;
            // 
            // tabKeisan
            // 
            this.tabKeisan.Controls.Add(this.tabPage1);
            this.tabKeisan.Controls.Add(this.tabPage2);
            this.tabKeisan.Controls.Add(this.tabPage3);
            this.tabKeisan.Controls.Add(this.tabPage4);
            this.tabKeisan.Controls.Add(this.tabPage5);
            this.tabKeisan.Controls.Add(this.tabPage6);
            this.tabKeisan.Controls.Add(this.tabPage7);
            this.tabKeisan.Controls.Add(this.tabPage8);
            this.tabKeisan.Controls.Add(this.tabPage9);
            this.tabKeisan.Controls.Add(this.tabPage10);
            this.tabKeisan.Controls.Add(this.tabPage11);
            this.tabKeisan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabKeisan.Location = new System.Drawing.Point(0, 0);
            this.tabKeisan.Name = "tabKeisan";
            this.tabKeisan.SelectedIndex = 0;
            this.tabKeisan.Size = new System.Drawing.Size(616, 600);
            this.tabKeisan.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.ucTrab1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "トラバース";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ucTrab1
            // 
            this.ucTrab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTrab1.Name = "ucTrab1";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.uc3DTrab1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "３Ｄトラバース";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // uc3DTrab1
            // 
            this.uc3DTrab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc3DTrab1.Name = "uc3DTrab1";
            // 
            // tabPage3
            // 
            this.tabPage3.AutoScroll = true;
            this.tabPage3.Controls.Add(this.ucGyak1);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "逆トラバース";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // ucGyak1
            // 
            this.ucGyak1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGyak1.Name = "ucGyak1";
            // 
            // tabPage4
            // 
            this.tabPage4.AutoScroll = true;
            this.tabPage4.Controls.Add(this.ucChoko1);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "直線交点";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // ucChoko1
            // 
            this.ucChoko1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucChoko1.Name = "ucChoko1";
            // 
            // tabPage5
            // 
            this.tabPage5.AutoScroll = true;
            this.tabPage5.Controls.Add(this.ucSuiTai1);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "垂線対称点";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // ucSuiTai1
            // 
            this.ucSuiTai1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSuiTai1.Name = "ucSuiTai1";
            // 
            // tabPage6
            // 
            this.tabPage6.AutoScroll = true;
            this.tabPage6.Controls.Add(this.ucEnchoko1);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "円と直線の交点";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // ucEnchoko1
            // 
            this.ucEnchoko1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEnchoko1.Name = "ucEnchoko1";
            // 
            // tabPage7
            // 
            this.tabPage7.AutoScroll = true;
            this.tabPage7.Controls.Add(this.ucEnBun1);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Text = "延長分割";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // ucEnBun1
            // 
            this.ucEnBun1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEnBun1.Name = "ucEnBun1";
            // 
            // tabPage8
            // 
            this.tabPage8.AutoScroll = true;
            this.tabPage8.Controls.Add(this.ucEnSessen1);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Text = "円の接線";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // ucEnSessen1
            // 
            this.ucEnSessen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEnSessen1.Name = "ucEnSessen1";
            // 
            // tabPage9
            // 
            this.tabPage9.AutoScroll = true;
            this.tabPage9.Controls.Add(this.ucEnEnKoten1);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Text = "円と円の交点";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // ucEnEnKoten1
            // 
            this.ucEnEnKoten1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEnEnKoten1.Name = "ucEnEnKoten1";
            // 
            // tabPage10
            // 
            this.tabPage10.AutoScroll = true;
            this.tabPage10.Controls.Add(this.ucHeron1);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Text = "ヘロン";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // ucHeron1
            // 
            this.ucHeron1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucHeron1.Name = "ucHeron1";
            // 
            // tabPage11
            // 
            this.tabPage11.AutoScroll = true;
            this.tabPage11.Controls.Add(this.ucZamen1);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Text = "座標面積";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // ucZamen1
            // 
            this.ucZamen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucZamen1.Name = "ucZamen1";
            // 
            // frmCalcData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.splitMain);
            this.Name = "frmCalcData";
            this.Text = "座標データ";
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitZahyo.Panel1.ResumeLayout(false);
            this.splitZahyo.Panel2.ResumeLayout(false);
            this.splitZahyo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridZahyo)).EndInit();
            this.tabKeisan.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitZahyo;
        private System.Windows.Forms.DataGridView dGridZahyo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBango;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTenmei;
        private System.Windows.Forms.DataGridViewTextBoxColumn colX;
        private System.Windows.Forms.DataGridViewTextBoxColumn colY;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIdo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKed;
        private BriteLin.uccZahyoPanel uccPanel;
        private System.Windows.Forms.TabControl tabKeisan;
        private System.Windows.Forms.TabPage tabPage1;
        private BriteLin.ucTrab ucTrab1;
        private System.Windows.Forms.TabPage tabPage2;
        private BriteLin.uc3DTrab uc3DTrab1;
        private System.Windows.Forms.TabPage tabPage3;
        private BriteLin.ucGyak ucGyak1;
        private System.Windows.Forms.TabPage tabPage4;
        private BriteLin.ucChoko ucChoko1;
        private System.Windows.Forms.TabPage tabPage5;
        private BriteLin.ucSuiTai ucSuiTai1;
        private System.Windows.Forms.TabPage tabPage6;
        private BriteLin.ucEnchoko ucEnchoko1;
        private System.Windows.Forms.TabPage tabPage7;
        private BriteLin.ucEnBun ucEnBun1;
        private System.Windows.Forms.TabPage tabPage8;
        private BriteLin.ucEnSessen ucEnSessen1;
        private System.Windows.Forms.TabPage tabPage9;
        private BriteLin.ucEnEnKoten ucEnEnKoten1;
        private System.Windows.Forms.TabPage tabPage10;
        private BriteLin.ucHeron ucHeron1;
        private System.Windows.Forms.TabPage tabPage11;
        private BriteLin.ucZamen ucZamen1;
    }
}
