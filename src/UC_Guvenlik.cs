using System;
using System.Windows.Forms;

namespace server
{
    /// <summary>
    /// "Güvenlik" page of the settings dialog. Each item of ayargrup is one Guvenlik setting, named
    /// by its AyarId.
    /// </summary>
    public class UC_Guvenlik : UserControl
    {
        public System.Xml.XmlDocument doc;
        public ListView ayargrup;
        private ColumnHeader columnHeader1;

        public UC_Guvenlik()
        {
            InitializeComponent();
        }

        private void UC_Guvenlik_Load(object sender, EventArgs e)
        {
            // doc must be set before the control loads, or this line throws.
            foreach (System.Xml.XmlNode node in doc.SelectNodes("/Ayarlar/Guvenlik/Ayar"))
            {
                // Items are found by Name, so each AyarId must be DosyaKabul or ResimPaylas. An
                // unknown id makes the indexer return null, and setting Checked on it throws.
                ayargrup.Items[node.Attributes["AyarId"].Value].Checked = node.InnerText == "Evet";
            }
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Gelen dosyaları kabul et");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Görüntü resmimi paylaş");
            this.ayargrup = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            listViewItem1.Name = "DosyaKabul";
            listViewItem2.Name = "ResimPaylas";
            // 
            // ayargrup
            // 
            this.ayargrup.CheckBoxes = true;
            this.ayargrup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.ayargrup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ayargrup.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ayargrup.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.ayargrup.Name = "ayargrup";
            this.ayargrup.TabIndex = 0;
            this.ayargrup.UseCompatibleStateImageBehavior = false;
            this.ayargrup.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Güvenlik";
            this.columnHeader1.Width = 300;
            // 
            // UC_Guvenlik
            // 
            this.Controls.Add(this.ayargrup);
            this.Name = "UC_Guvenlik";
            this.Size = new System.Drawing.Size(325, 366);
            this.Load += new System.EventHandler(this.UC_Guvenlik_Load);
            this.ResumeLayout(false);
        }
    }
}
