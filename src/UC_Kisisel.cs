using System;
using System.Windows.Forms;

namespace server
{
    /// <summary>
    /// "Kişisel" page of the settings dialog: the nick.
    /// </summary>
    public class UC_Kisisel : UserControl
    {
        /// <summary>
        /// pc takes any text. This page does no check on it.
        /// </summary>
        public TextBox pc;
        private Label label1;

        public UC_Kisisel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.pc = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Kullanıcı adı:";
            // 
            // pc
            // 
            this.pc.Location = new System.Drawing.Point(100, 12);
            this.pc.Name = "pc";
            this.pc.Size = new System.Drawing.Size(200, 20);
            this.pc.TabIndex = 0;
            // 
            // UC_Kisisel
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pc);
            this.Name = "UC_Kisisel";
            this.Size = new System.Drawing.Size(325, 366);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
