using System;
using System.Windows.Forms;

namespace server
{
    /// <summary>
    /// "Bağlantı" page of the settings dialog: port, workgroup and automatic login.
    /// </summary>
    public class UC_Baglanti : UserControl
    {
        /// <summary>
        /// port accepts any text. This page does no digit or range check on it.
        /// </summary>
        public TextBox port;
        public TextBox workgrup;
        public CheckBox otomatikoturum;
        private Label label1;
        private Label label2;

        public UC_Baglanti()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.port = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.workgrup = new System.Windows.Forms.TextBox();
            this.otomatikoturum = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Port:";
            // 
            // port
            // 
            this.port.Location = new System.Drawing.Point(100, 12);
            this.port.Name = "port";
            this.port.Size = new System.Drawing.Size(80, 20);
            this.port.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Çalışma grubu:";
            // 
            // workgrup
            // 
            this.workgrup.Location = new System.Drawing.Point(100, 42);
            this.workgrup.Name = "workgrup";
            this.workgrup.Size = new System.Drawing.Size(200, 20);
            this.workgrup.TabIndex = 1;
            // 
            // otomatikoturum
            // 
            this.otomatikoturum.AutoSize = true;
            this.otomatikoturum.Location = new System.Drawing.Point(13, 75);
            this.otomatikoturum.Name = "otomatikoturum";
            this.otomatikoturum.TabIndex = 2;
            this.otomatikoturum.Text = "Açılışta otomatik oturum aç";
            // 
            // UC_Baglanti
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.port);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.workgrup);
            this.Controls.Add(this.otomatikoturum);
            this.Name = "UC_Baglanti";
            this.Size = new System.Drawing.Size(325, 366);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
