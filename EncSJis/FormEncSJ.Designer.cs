using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EncSJis
{
    public partial class FormEncSJ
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


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEncSJ));
            this.SuspendLayout();
            // 
            // FormEncSJ
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormEncSJ";
            this.Text = "シフトＪＩＳにエンコード";
            this.ResumeLayout(false);

        }

    }
}
