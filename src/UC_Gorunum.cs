using System;
using System.Windows.Forms;

namespace server
{
    /// <summary>
    /// "Görünüm" page of the settings dialog: window parts, notify icon and start with the system.
    /// </summary>
    public class UC_Gorunum : UserControl
    {
        /// <summary>
        /// Only the check states are exposed. This page itself neither reads nor writes any
        /// setting.
        /// </summary>
        public CheckBox cb_sonlandir;
        public CheckBox cb_sm;
        public CheckBox cb_ym;
        public CheckBox cb_tb;
        public CheckBox cb_ab;
        public CheckBox cb_sb;
        public CheckBox cb_simge;
        public CheckBox cb_oto_baslat;

        public UC_Gorunum()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cb_sonlandir = new System.Windows.Forms.CheckBox();
            this.cb_sm = new System.Windows.Forms.CheckBox();
            this.cb_ym = new System.Windows.Forms.CheckBox();
            this.cb_tb = new System.Windows.Forms.CheckBox();
            this.cb_ab = new System.Windows.Forms.CheckBox();
            this.cb_sb = new System.Windows.Forms.CheckBox();
            this.cb_simge = new System.Windows.Forms.CheckBox();
            this.cb_oto_baslat = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cb_sonlandir
            // 
            this.cb_sonlandir.AutoSize = true;
            this.cb_sonlandir.Location = new System.Drawing.Point(13, 15);
            this.cb_sonlandir.Name = "cb_sonlandir";
            this.cb_sonlandir.TabIndex = 0;
            this.cb_sonlandir.Text = "Kapatınca programı sonlandır";
            // 
            // cb_sm
            // 
            this.cb_sm.AutoSize = true;
            this.cb_sm.Location = new System.Drawing.Point(13, 40);
            this.cb_sm.Name = "cb_sm";
            this.cb_sm.TabIndex = 1;
            this.cb_sm.Text = "Standart menüyü göster";
            // 
            // cb_ym
            // 
            this.cb_ym.AutoSize = true;
            this.cb_ym.Location = new System.Drawing.Point(13, 65);
            this.cb_ym.Name = "cb_ym";
            this.cb_ym.TabIndex = 2;
            this.cb_ym.Text = "Yan menüyü göster";
            // 
            // cb_tb
            // 
            this.cb_tb.AutoSize = true;
            this.cb_tb.Location = new System.Drawing.Point(13, 90);
            this.cb_tb.Name = "cb_tb";
            this.cb_tb.TabIndex = 3;
            this.cb_tb.Text = "Araç çubuğunu göster";
            // 
            // cb_ab
            // 
            this.cb_ab.AutoSize = true;
            this.cb_ab.Location = new System.Drawing.Point(13, 115);
            this.cb_ab.Name = "cb_ab";
            this.cb_ab.TabIndex = 4;
            this.cb_ab.Text = "Alt bilgiyi göster";
            // 
            // cb_sb
            // 
            this.cb_sb.AutoSize = true;
            this.cb_sb.Location = new System.Drawing.Point(13, 140);
            this.cb_sb.Name = "cb_sb";
            this.cb_sb.TabIndex = 5;
            this.cb_sb.Text = "Durum çubuğunu göster";
            // 
            // cb_simge
            // 
            this.cb_simge.AutoSize = true;
            this.cb_simge.Location = new System.Drawing.Point(13, 165);
            this.cb_simge.Name = "cb_simge";
            this.cb_simge.TabIndex = 6;
            this.cb_simge.Text = "Bildirim alanında simge göster";
            // 
            // cb_oto_baslat
            // 
            this.cb_oto_baslat.AutoSize = true;
            this.cb_oto_baslat.Location = new System.Drawing.Point(13, 190);
            this.cb_oto_baslat.Name = "cb_oto_baslat";
            this.cb_oto_baslat.TabIndex = 7;
            this.cb_oto_baslat.Text = "Sistemle birlikte başlat";
            // 
            // UC_Gorunum
            // 
            this.Controls.Add(this.cb_sonlandir);
            this.Controls.Add(this.cb_sm);
            this.Controls.Add(this.cb_ym);
            this.Controls.Add(this.cb_tb);
            this.Controls.Add(this.cb_ab);
            this.Controls.Add(this.cb_sb);
            this.Controls.Add(this.cb_simge);
            this.Controls.Add(this.cb_oto_baslat);
            this.Name = "UC_Gorunum";
            this.Size = new System.Drawing.Size(325, 366);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
