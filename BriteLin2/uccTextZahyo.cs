/*
 * Shows a caption label beside a text box that holds a coordinate or angle value. Key presses are
 * filtered as they are typed. When focus leaves the box, or Return is released, the text is
 * reformatted by display type: type 0 becomes a decimal with Ketasu places, type 1 is normalized
 * as an angle, and other types are left unchanged. Angles set through KakudoValue are kept in
 * dKakudo and shown as degrees.minutesSeconds text by pKakudoMoji, and KakudoTextValue parses that
 * text back into decimal degrees.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BriteLin
{
	public class uccTextZahyo : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblCap;
		private System.Windows.Forms.TextBox textBox1;
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ){
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.lblCap = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblCap
			// 
			this.lblCap.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblCap.Location = new System.Drawing.Point(1, 1);
			this.lblCap.Name = "lblCap";
			this.lblCap.Size = new System.Drawing.Size(42, 20);
			this.lblCap.TabIndex = 0;
			this.lblCap.Text = "label1";
			this.lblCap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// textBox1
			//
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Location = new System.Drawing.Point(43, 1);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(106, 19);
			this.textBox1.TabIndex = 1;
			// 
			// uccTextZahyo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.lblCap);
			this.Name = "uccTextZahyo";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Size = new System.Drawing.Size(150, 22);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		

		/// <summary>
		/// 必要なデザイナ変数。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private int iKetaV=3;
		private	int iType=0;
		/// <summary>
		/// Format string matching iKetaV; the defaults agree (3 places, "0.000"), and Ketasu
		/// rebuilds both together.
		/// </summary>
		private string sKetaV="0.000";
		private double dKakudo=0.0;
		private bool bZero=false;
		
		public uccTextZahyo()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			textBox1.Leave+=new EventHandler(ZahyoHyojiOnLeave);
			textBox1.KeyUp+=new KeyEventHandler(ZahyoHyojiOnKeyUp);
			textBox1.KeyPress+=new KeyPressEventHandler(ZahyoHyojiOnKeyPress);
		}

		// 座標名称の設定
		public string ZahyoCaption{	set{ lblCap.Text=value; } }
		// 座標名称色の設定
		public Color CaptionForeColor{ set{ lblCap.ForeColor=value; } }
		// 座標名称背景色の設定
		public Color CaptionBackColor{ set{ lblCap.BackColor=value; } }
		// 座標名称フォントの設定
		public Font CaptionFont{ set{ lblCap.Font=value; } }
		// 座標名称ラベルの横幅を設定
		public int CaptionWidth{ set{ lblCap.Width=value; } }
		// 表示桁を設定(2002.2.3小数点以下の桁数）
		public int Ketasu{
			// Builds one "0" per decimal place, e.g. 2 gives "0.00", which ZahyoValue's setter
			// then uses.
			set{ iKetaV=value;
				sKetaV="0.";
				for(int i=0;i<iKetaV;i++) sKetaV+="0";
			}
		}
		// 文字左寄せ、右寄せ設定
		public HorizontalAlignment HyojiAlign{ set{ textBox1.TextAlign=value; } }
		// フォント指定
		public Font ZahyoFont{ set{ textBox1.Font=value; } }
		// 前景色指定
		public Color ZahyoForeColor{ set{ textBox1.ForeColor=value; } }
		// 背景色指定
		public Color ZahyoBackColor{ set{ textBox1.BackColor=value; } }


		// 2002.3.9座標値を数値として設定
		public double ZahyoValue{
			get{ if(textBox1.Text=="")return 0;
					return Convert.ToDouble(textBox1.Text);
			}
			// Rounds to the Ketasu places, e.g. 1.23456 with 3 places shows "1.235".
			set{ textBox1.Text=value.ToString(sKetaV); }
		}
		// 座標値を文字として設定
		public string KakudoString{
			get{ return textBox1.Text; }
			set{ textBox1.Text=value; }	
		}
		// 座標値を数値として返すプロパティ
		public double KakudoValue{
			get{ return dKakudo; }
			// The getter returns this stored value, not the text, so later edits in the box do not
			// change it.
			set{ dKakudo=value;
				textBox1.Text=pKakudoMoji();
			}
		}
		// 座標値を数値として返すプロパティ
		public double KakudoTextValue{
			get{ double d=0.0;
				// Reads D.MMSS text, e.g. "35.3015" gives 35 + 30/60 + 15/3600 = 35.50417; it
				// needs a '.' followed by at least four digits.
				if(textBox1.Text!=""){d+=Convert.ToDouble(textBox1.Text.Substring(0,textBox1.Text.IndexOf('.')));
						d+=Convert.ToDouble(textBox1.Text.Substring(textBox1.Text.IndexOf('.')+1,2))/60.0;
						d+=Convert.ToDouble(textBox1.Text.Substring(textBox1.Text.IndexOf('.')+3,2))/3600.0;
				}
				return d;
			}
		}
		// 表示形式を設定する（0−通常表示、1−角度形式、2−経緯度(読込専用）
		public int HyojiType{ set{ iType=value; } }
		// 角度のゼロを判定してゼロ表示すしない（デフォルトＦＡＬＳＥ）
		public bool IsZeroSet{
			get{ return bZero; }
			set{ bZero=value;
				textBox1.Text=pKakudoMoji();
			}
		}
		// 読込み専用の設定
		public bool TextReadOnly{
			get{ return textBox1.ReadOnly; }
			set{ textBox1.ReadOnly=value; }
		}
		// 入力欄からフォーカスが離れたときのイベント処理
		private void ZahyoHyojiOnLeave(Object obj,EventArgs ea)
		{
			ZahyoHyoji();
		}
		// リターンキーが押されたときのイベント処理
		private void ZahyoHyojiOnKeyUp(Object obj,KeyEventArgs kea)
		{
			if(kea.KeyCode==Keys.Return) ZahyoHyoji();
		}
	
		// 数値以外のキー入力を無効にする
		private void ZahyoHyojiOnKeyPress(Object obj,KeyPressEventArgs kea)
		{
			// Type 2 accepts every key.
			if(iType==2) return;
			// Only digits, backspace (8), '.' and '-' get through; any other key is marked handled
			// so the box ignores it.
			if ( !(kea.KeyChar>='0' && kea.KeyChar <='9') && 
					!(kea.KeyChar==8 || kea.KeyChar == '.') && 
					(kea.KeyChar!='-') ){
				kea.Handled=true;
			}
		}
		// 座標値表示用のメソッド
		private void ZahyoHyoji()
		{
			if(textBox1.Text=="") return; 

			string s=textBox1.Text;
			switch(iType){
				case 0:
					s=sTekisetsuString(1,iKetaV,textBox1.Text); 
					break;
				case 1:
					s=pKakudoString();
					break;
			}	
			textBox1.Text=s;
		}
		//////////--------------------------
		private string pKakudoString()
		{
			// The text is cleaned to 4 places and its sign dropped, then 360 is subtracted while
			// above 360, e.g. 725.5 becomes 5.5.
			string sZahyo=sTekisetsuString(1,4,textBox1.Text);
			double dZ=Math.Abs(Convert.ToDouble(sZahyo));
			while(dZ>360.0) dZ-=360.0;
			// In "0000.0000" the characters at index 5-6 are minutes and 7-8 are seconds; e.g. 5.5
			// gives "0005.5000", so 50 minutes and 00 seconds.
			string sTheta=dZ.ToString("0000.0000");
			int ibun=Convert.ToInt32(sTheta.Substring(5,2));
			int ibyou=Convert.ToInt32(sTheta.Substring(7,2));
			// This only warns; the value is still returned and displayed.
			if(ibun>=60 || ibyou>=60) MessageBox.Show("分か秒に不適当な値があります",
				"数値確認",
				MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			return dZ.ToString("0.0000");
		}
		//////////--------------------------
		private string pKakudoMoji()
		{
			// Example: 35.5041667 gives 35 degrees; the remainder times 60 is 30.25, so 30
			// minutes; 0.25 times 60 is 15 seconds, giving "35.3015".
			string sTheta=dKakudo.ToString("0000.0000");
			int nIchi=Convert.ToInt32(sTheta.Substring(0,4));
			double dIchi=dKakudo-Convert.ToDouble(nIchi);
			dIchi*=60.0;
			sTheta=dIchi.ToString("00.0000");
			int nNi=Convert.ToInt32(sTheta.Substring(0,2));
			dIchi-=Convert.ToDouble(nNi);
			dIchi*=60.0;
			int nSan=Convert.ToInt32(dIchi);
			// Convert.ToInt32 rounds, so seconds can reach 60; this carries into minutes, then
			// minutes into degrees.
			if(nSan==60){ nSan=0; nNi++; }
			if(nNi==60){ nNi=0; nIchi++; }

			// With IsZeroSet on, the computed value is replaced by zero text.
			if(bZero == true) return "0.0000";

			return nIchi.ToString()+"."+nNi.ToString("00")+nSan.ToString("00");
		}
		//////////--------------------------
		// 数値かどうかのチェック
		// 0:符号付き整数,1:符号付き小数,2:符号なし整数,3:符号なし小数
		private string sTekisetsuString(int iType,int iKetasu,string sData)
		{
			// The iType parameter hides the field; only 1 filters characters, while 0 leaves sMoji
			// empty and so returns zero.
			string s="";
			string sMoji="";
			bool bSeisu=false;
			int i;
			double dData;
			switch(iType){
				case 0:
					break;
				case 1:
					// Keeps ASCII and full-width digits, the first '.' and a '-' only at the
					// start, e.g. "-１2.3.4a" becomes "-12.34".
					for(i=0;i<sData.Length;i++){
						s=sData.Substring(i,1);
						switch(s){
							case "1":
							case "2":
							case "3":
							case "4":
							case "5":
							case "6":
							case "7":
							case "8":
							case "9":
							case "0":
								sMoji+=s;
								continue;
							case ".":
								if(bSeisu==false) sMoji+=s;
								bSeisu=true;
								continue;
							case "-":
								if(sMoji=="") sMoji+=s;
								continue;
							case "１":
								sMoji+="1";
								continue;
							case "２":
								sMoji+="2";
								continue;
							case "３":
								sMoji+="3";
								continue;
							case "４":
								sMoji+="4";
								continue;
							case "５":
								sMoji+="5";
								continue;
							case "６":
								sMoji+="6";
								continue;
							case "７":
								sMoji+="7";
								continue;
							case "８":
								sMoji+="8";
								continue;
							case "９":
								sMoji+="9";
								continue;
							case "０":
								sMoji+="0";
								continue;
							case "．":
								if(bSeisu==false) sMoji+=".";
								bSeisu=true;
								continue;
							default:
								continue;
						} // end of switch(s)
					}// end of for(i=0
					break;
			} //end of switch(iType)
			// A failed parse leaves dData at 0.
			double.TryParse(sMoji,out dData);	// 「-」や「.」だけなら０
			s="0.";
			for(i=0;i<iKetasu;i++) s+="0";
			// Rounds to iKetasu places, e.g. 4 places gives "-12.3400".
			sMoji=dData.ToString(s);
			return sMoji;
		}
	}
}
