using System;
using System.Windows.Forms;

namespace server
{
    /// <summary>
    /// "Diğer" page of the settings dialog: the scan's timeout and start-up options.
    /// </summary>
    public class UC_Diger : UserControl
    {
        /// <summary>
        /// pingtime stays between 100 and 10000 ms in steps of 100, and starts at 500.
        /// </summary>
        public NumericUpDown pingtime;
        public CheckBox acilisping;
        public CheckBox hostadi;
        private Label label1;

        public UC_Diger()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.pingtime = new System.Windows.Forms.NumericUpDown();
            this.acilisping = new System.Windows.Forms.CheckBox();
            this.hostadi = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pingtime)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Tarama zaman aşımı (ms):";
            // 
            // pingtime
            // 
            this.pingtime.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.pingtime.Location = new System.Drawing.Point(160, 12);
            this.pingtime.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.pingtime.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.pingtime.Name = "pingtime";
            this.pingtime.Size = new System.Drawing.Size(80, 20);
            this.pingtime.TabIndex = 0;
            this.pingtime.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // acilisping
            // 
            this.acilisping.AutoSize = true;
            this.acilisping.Location = new System.Drawing.Point(13, 45);
            this.acilisping.Name = "acilisping";
            this.acilisping.TabIndex = 1;
            this.acilisping.Text = "Açılışta ağı tara";
            // 
            // hostadi
            // 
            this.hostadi.AutoSize = true;
            this.hostadi.Location = new System.Drawing.Point(13, 70);
            this.hostadi.Name = "hostadi";
            this.hostadi.TabIndex = 2;
            this.hostadi.Text = "Bilgisayar adlarını al";
            // 
            // UC_Diger
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pingtime);
            this.Controls.Add(this.acilisping);
            this.Controls.Add(this.hostadi);
            this.Name = "UC_Diger";
            this.Size = new System.Drawing.Size(325, 366);
            ((System.ComponentModel.ISupportInitialize)(this.pingtime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
