/*
 * Dialog for choosing a latitude/longitude origin, either from a fixed table of nineteen numbered
 * systems in Genten2000 or by free entry that starts from the midpoint of a bounding area. The
 * caller sets Zahyokei before ArgIdoKed, because the ArgIdoKed setter branches on iZaKei. A number
 * above zero fills and locks the value boxes, while zero switches to free entry. Radio clicks and
 * changes to the system number recompute the boxes. After closing, KmResultIdo, KmResultKed and
 * Zahyokei read the controls as they are at that moment.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BriteLin
{
	/// <summary>
	/// frmQZakei の概要の説明です。
	/// </summary>
	public class frmQZakei : System.Windows.Forms.Form
	{
		private int[]	iZahyoKei = new int[5]; // 座標系のリスト。
		/// <summary>
		/// Indexes 0 and 1 are latitudes and 2 and 3 are longitudes; the layout puts [0] beside the
		/// south label, [1] north, [2] west and [3] east.
		/// </summary>
		private	double[]	dIdoKed = new double[4]; // 座標系が任意の場合の緯度経度の値を格納。
		private	double	dResultIdo = 0.0; // 座標原点の任意値の場合の緯度の結果。
		private	double	dResultKed = 0.0; // 座標原点の任意値の場合の経度の結果。
		/// <summary>
		/// Zero means free entry; 1 to 19 select a case in Genten2000, which also rewrites this
		/// field.
		/// </summary>
		private	int		iZaKei = 0; // 座標系の番号。

		#region デザイナ変数

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The designer limits the latitude box to ±90 and the longitude box to ±180, both with 12
		/// decimal places, and assigning a value outside these limits throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private NumericUpDown numUDSetIdo;
		private NumericUpDown numUDSetKed;
		private Label label1;
		private Label label2;
		private Button btnOK;
		private Label lblKei1;
		private Label lblKei2;
		private Label lblIdo1;
		private Label lblIdo2;
		private RadioButton rdoNin;
		private RadioButton rdoKei;
		/// <summary>
		/// Accepts 0 to 19 and starts at 9, so assigning 9 raises no ValueChanged.
		/// </summary>
		private NumericUpDown numUDK;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmQZakei()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			#region UI-init

			rdoKei.Checked = true;

			// イベントを接続。
			btnOK.Click += new EventHandler(this.BtnOkOnClick);
			// Each change of the system number refills the value boxes through Genten2000,
			// including changes made in code by Zahyokei and RdoIdoKedSet.
			numUDK.ValueChanged += new EventHandler(this.NumUdOnChanged);
			rdoKei.Click += new EventHandler(this.RdoIdoKedSet);
			rdoNin.Click += new EventHandler(this.RdoIdoKedSet);
			#endregion
		}
		#region Properties
		/// <summary>
		/// Accessor
		/// </summary>
		public double[] ArgIdoKed
		{
			set
			{
				dIdoKed = value;
				// The sign picks the hemisphere prefix and the absolute value is shown, so -12.5
				// displays as 南緯: 12.500000000000.
				if (dIdoKed[0] >= 0)
					lblIdo1.Text = "北緯: "	+ dIdoKed[0].ToString("0.000000000000");
				else
					lblIdo1.Text = "南緯: "	+ (-dIdoKed[0]).ToString("0.000000000000");

				if (dIdoKed[1] >= 0)
					lblIdo2.Text = "北緯: "	+ dIdoKed[1].ToString("0.000000000000");
				else
					lblIdo2.Text = "南緯: "	+ ( -dIdoKed[1]).ToString("0.000000000000");

				if (dIdoKed[2] >= 0)
					lblKei1.Text = "東経: "	+ dIdoKed[2].ToString("0.000000000000");
				else
					lblKei1.Text = "西経: "	+ (-dIdoKed[2]).ToString("0.000000000000");

				if (dIdoKed[3] >= 0)
					lblKei2.Text = "東経: "	+ dIdoKed[3].ToString("0.000000000000");
				else
					lblKei2.Text = "西経: "	+ (-dIdoKed[3]).ToString("0.000000000000");

				if (iZaKei > 0)
				{
					Genten2000(iZaKei);
					numUDSetIdo.Enabled = false;
					numUDSetKed.Enabled = false;
				}
				else
				{
					// The midpoint is rounded down to a whole degree: bounds 35.6 and 36.2 give
					// 71.8 / 2 = 35.9, shown as 35.
					numUDSetIdo.Value = Convert.ToDecimal((Math.Floor((dIdoKed[0] + dIdoKed[1]) / 2)));
					numUDSetKed.Value = Convert.ToDecimal((Math.Floor((dIdoKed[2] + dIdoKed[3]) / 2)));
					// Setting Checked in code raises no Click, so RdoIdoKedSet does not run here.
					rdoNin.Checked = true;
					numUDK.Enabled = false;
				}
			}

		}

		/// <summary>
		/// Accessor
		/// </summary>
		public	double	KmResultIdo
		{
			get
			{
				// Reads the box at call time, so edits made in free mode are what is returned.
				dResultIdo = Convert.ToDouble(numUDSetIdo.Value);
				return dResultIdo;
			}
		}

		/// <summary>
		/// Accessor
		/// </summary>
		public	double	KmResultKed
		{
			get
			{
				dResultKed = Convert.ToDouble(numUDSetKed.Value);
				return dResultKed;
			}
		}

		/// <summary>
		/// Accessor
		/// </summary>
		public int Zahyokei
		{
			get
			{
				iZaKei = Convert.ToInt16(numUDK.Value);
				return iZaKei;
			}
			set
			{
				iZaKei = value;
				// When the number differs from the current value, this raises ValueChanged, which
				// runs Genten2000.
				numUDK.Value = Convert.ToDecimal(iZaKei);
			}
		}
		#endregion

		#region Method

		/// <summary>
		/// 緯度、経度のRadioButton'sのクリックイベント
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="ea"></param>
		private void RdoIdoKedSet(object obj, EventArgs ea)
		{
			RadioButton rdo = (RadioButton)obj;
			// Dispatches on the control's Name, so renaming either radio button in the designer
			// stops its branch from matching.
			switch (rdo.Name)
			{
				case "rdoNin":
					// This fires NumUdOnChanged, so Genten2000(0) first zeroes the results and
					// iZaKei before the midpoint overwrites them.
					numUDK.Value = 0;
					dResultIdo	= (dIdoKed[0] + dIdoKed[1])/2; // 両緯度の中間を自動でセットする。
					dResultKed	= (dIdoKed[2] + dIdoKed[3])/2; // 両経度の中間を自動でセットする。
					// Unlike the ArgIdoKed setter, this midpoint is not floored: 35.6 and 36.2
					// stay 35.9.
					numUDSetIdo.Value = Convert.ToDecimal(dResultIdo);
					numUDSetKed.Value = Convert.ToDecimal(dResultKed);
					numUDK.Enabled = false;
					numUDSetIdo.Enabled = true;
					numUDSetKed.Enabled = true;
					break;
				case "rdoKei":
					numUDK.Enabled = true;
					numUDSetIdo.Enabled = false;
					numUDSetKed.Enabled = false;
					// If free mode left numUDK at 0, this yields 0 and 0 until a number is picked.
					Genten2000(Convert.ToInt16(numUDK.Value));
					break;
			}
		}
		private void BtnOkOnClick(object obj, EventArgs ea)
		{
			// btnOK carries DialogResult OK from the designer, so a ShowDialog caller receives OK.
			Close();
		}

		private void NumUdOnChanged(object obj, EventArgs ea)
		{
			Genten2000(Convert.ToInt16(numUDK.Value));
		}

		/// <summary>
		/// Looks up a fixed origin for each system number, and any number without a case, 0
		/// included, leaves both values at 0. Case 12, for example, gives 142 + 15/60 = 142.25.
		/// Results go to the result fields, iZaKei and both value boxes.
		/// </summary>
		private void Genten2000(int iKei)
		{
			double dK = 0;
			double dI = 0;

			switch (iKei)
			{
				case 	1:
					dI =  33.0;
					dK =  129.5;
					break;
				case 	2:
					dI =  33.0;
					dK =  131.0;
					break;
				case 	3:
					dI =  36.0;
					dK =  132.166666666666;
					break;
				case 	4:
					dI =  33.0;
					dK =  133.5;
					break;
				case 	5:
					dI =  36.0;
					dK =  134.333333333333;
					break;
				case 	6:
					dI =  36.0;
					dK =  136.0;
					break;
				case 	7:
					dI =  36.0;
					dK =  137.166666666666;
					break;
				case 	8:
					dI =  36.0;
					dK =  138.5;
					break;
				case 	9:
					dI =  36.0;
					dK =  139.8333333333333;
					break;
				case 	10:
					dI =  40.0;
					dK =  140.833333333333;
					break;
				case 	11:
					dI =  44.0;
					dK =  140.25;
					break;
				case 	12:
					dI =  44.0;
					dK =  (142.0 + (15.0/60.0));
					break;
				case 	13:
					dI =  44.0;
					dK =  (144.0 + (15.0/60.0));
					break;
				case 	14:
					dI =  26.0;
					dK =  142.0;
					break;
				case 	15:
					dI =  26.0;
					dK =  127.5;
					break;
				case 	16:
					dI =  26.0;
					dK =  124.0;
					break;
				case 	17:
					dI =  26.0;
					dK =  131.0;
					break;
				case 	18:
					dI =  20.0;
					dK =  136.0;
					break;
				case 	19:
					dI =  26.0;
					dK =  154.0;
					break;
			}
			dResultIdo = dI;
			dResultKed = dK;
			iZaKei	= iKei;
			numUDSetIdo.Value = Convert.ToDecimal(dResultIdo);
			numUDSetKed.Value = Convert.ToDecimal(dResultKed);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQZakei));
			this.numUDSetIdo = new System.Windows.Forms.NumericUpDown();
			this.numUDSetKed = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblKei1 = new System.Windows.Forms.Label();
			this.lblKei2 = new System.Windows.Forms.Label();
			this.lblIdo1 = new System.Windows.Forms.Label();
			this.lblIdo2 = new System.Windows.Forms.Label();
			this.rdoNin = new System.Windows.Forms.RadioButton();
			this.rdoKei = new System.Windows.Forms.RadioButton();
			this.numUDK = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numUDSetIdo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUDSetKed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUDK)).BeginInit();
			this.SuspendLayout();
			// 
			// numUDSetIdo
			// 
			this.numUDSetIdo.DecimalPlaces = 12;
			this.numUDSetIdo.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numUDSetIdo.Location = new System.Drawing.Point(52, 190);
			this.numUDSetIdo.Maximum = new decimal(new int[4] {90, 0, 0, 0});
			this.numUDSetIdo.Minimum = new decimal(new int[4] {90, 0, 0, -2147483648});
			this.numUDSetIdo.Name = "numUDSetIdo";
			this.numUDSetIdo.Size = new System.Drawing.Size(157, 23);
			this.numUDSetIdo.TabIndex = 0;
			this.numUDSetIdo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numUDSetKed
			// 
			this.numUDSetKed.DecimalPlaces = 12;
			this.numUDSetKed.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numUDSetKed.Location = new System.Drawing.Point(52, 219);
			this.numUDSetKed.Maximum = new decimal(new int[4] {180, 0, 0, 0});
			this.numUDSetKed.Minimum = new decimal(new int[4] {180, 0, 0, -2147483648});
			this.numUDSetKed.Name = "numUDSetKed";
			this.numUDSetKed.Size = new System.Drawing.Size(157, 23);
			this.numUDSetKed.TabIndex = 1;
			this.numUDSetKed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 196);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "緯度";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 225);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "経度";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.Chartreuse;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(218, 219);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 32);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "ＯＫ";
			this.btnOK.UseVisualStyleBackColor = false;
			// 
			// lblKei1
			// 
			this.lblKei1.BackColor = System.Drawing.Color.Ivory;
			this.lblKei1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblKei1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lblKei1.Location = new System.Drawing.Point(45, 72);
			this.lblKei1.Name = "lblKei1";
			this.lblKei1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lblKei1.Size = new System.Drawing.Size(170, 22);
			this.lblKei1.TabIndex = 6;
			this.lblKei1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblKei2
			// 
			this.lblKei2.BackColor = System.Drawing.Color.Ivory;
			this.lblKei2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblKei2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lblKei2.Location = new System.Drawing.Point(92, 102);
			this.lblKei2.Name = "lblKei2";
			this.lblKei2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lblKei2.Size = new System.Drawing.Size(170, 22);
			this.lblKei2.TabIndex = 7;
			this.lblKei2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIdo1
			// 
			this.lblIdo1.BackColor = System.Drawing.Color.Ivory;
			this.lblIdo1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblIdo1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lblIdo1.Location = new System.Drawing.Point(71, 39);
			this.lblIdo1.Name = "lblIdo1";
			this.lblIdo1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lblIdo1.Size = new System.Drawing.Size(160, 22);
			this.lblIdo1.TabIndex = 8;
			this.lblIdo1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIdo2
			// 
			this.lblIdo2.BackColor = System.Drawing.Color.Ivory;
			this.lblIdo2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblIdo2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lblIdo2.Location = new System.Drawing.Point(71, 9);
			this.lblIdo2.Name = "lblIdo2";
			this.lblIdo2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lblIdo2.Size = new System.Drawing.Size(160, 22);
			this.lblIdo2.TabIndex = 9;
			this.lblIdo2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rdoNin
			// 
			this.rdoNin.AutoSize = true;
			this.rdoNin.Location = new System.Drawing.Point(43, 153);
			this.rdoNin.Name = "rdoNin";
			this.rdoNin.Size = new System.Drawing.Size(47, 16);
			this.rdoNin.TabIndex = 10;
			this.rdoNin.TabStop = true;
			this.rdoNin.Text = "任意";
			this.rdoNin.UseVisualStyleBackColor = true;
			// 
			// rdoKei
			// 
			this.rdoKei.AutoSize = true;
			this.rdoKei.Location = new System.Drawing.Point(107, 153);
			this.rdoKei.Name = "rdoKei";
			this.rdoKei.Size = new System.Drawing.Size(59, 16);
			this.rdoKei.TabIndex = 11;
			this.rdoKei.TabStop = true;
			this.rdoKei.Text = "系指定";
			this.rdoKei.UseVisualStyleBackColor = true;
			// 
			// numUDK
			// 
			this.numUDK.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numUDK.Location = new System.Drawing.Point(190, 149);
			this.numUDK.Maximum = new decimal(new int[4] {19, 0, 0, 0});
			this.numUDK.Name = "numUDK";
			this.numUDK.Size = new System.Drawing.Size(63, 23);
			this.numUDK.TabIndex = 12;
			this.numUDK.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numUDK.Value = new decimal(new int[4] {9, 0, 0, 0});
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(45, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 12);
			this.label3.TabIndex = 13;
			this.label3.Text = "北";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(45, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(17, 12);
			this.label4.TabIndex = 14;
			this.label4.Text = "南";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 78);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(17, 12);
			this.label5.TabIndex = 15;
			this.label5.Text = "西";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(69, 108);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(17, 12);
			this.label6.TabIndex = 16;
			this.label6.Text = "東";
			// 
			// frmQZakei
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.ClientSize = new System.Drawing.Size(284, 263);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numUDK);
			this.Controls.Add(this.rdoKei);
			this.Controls.Add(this.rdoNin);
			this.Controls.Add(this.lblIdo2);
			this.Controls.Add(this.lblIdo1);
			this.Controls.Add(this.lblKei2);
			this.Controls.Add(this.lblKei1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numUDSetKed);
			this.Controls.Add(this.numUDSetIdo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQZakei";
			this.Text = "frmQZakei";
			((System.ComponentModel.ISupportInitialize)(this.numUDSetIdo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUDSetKed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUDK)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region リソースの破棄

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Container-held components are released only on explicit disposal, not during
			// finalization.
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
