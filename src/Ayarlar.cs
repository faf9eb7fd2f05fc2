/*
 * Lets the user edit the owning chat window's settings in one dialog whose side panel shows one of
 * five page controls at a time. On load, values are read from the owner through AyarOku and its
 * autorun key, and go into fields and the Görünüm checkboxes. Switching pages first copies the
 * page on screen back into the fields, then fills the chosen page from them. On OK the same copy
 * runs once more and every value is written back through AyarKaydet as text, with flags stored as
 * "Evet" or "Hayır", while the security flags go to a separately saved XML document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace server
{
    /// <summary>
    /// The handlers read and write through Owner, so the form must be shown with a chatform as its
    /// owner; otherwise f1 is null in Load, in page switching and on OK.
    /// </summary>
    public class Ayarlar : Form
    {
        /// <summary>
        /// Working copies of settings that outlive the page controls: a page writes into these only
        /// while it is on screen, so an edit survives switching to another page and back.
        /// </summary>
        string ayar_ip;
        string ayar_ad;
        string ayar_port;
        string ayar_pingtimeout;
        string ayar_WG;
        /// <summary>
        /// These flags start false and Load only ever sets them to true, so any stored value other
        /// than exactly "Evet" counts as off.
        /// </summary>
        bool ayar_acilisping;
        bool ayar_host;
        bool ayar_otomatikoturum;
        bool ayar_otobaslat;

        /// <summary>
        /// Stays null until the Güvenlik page is opened; OK uses that to decide whether the
        /// security flags are saved.
        /// </summary>
        System.Xml.XmlDocument doc;

        private IContainer components = null;
        private Button tamam;
        private ListView ayarlarl;
        private ImageList icons;
        private Panel yanpanel;
        private Button iptal;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// One instance of each page lives as long as the dialog, so a page keeps its control state
        /// while it is out of the panel.
        /// </summary>
        UC_Baglanti uc1 = new UC_Baglanti();
        UC_Diger uc2 = new UC_Diger();
        UC_Guvenlik uc3 = new UC_Guvenlik();
        UC_Gorunum uc4 = new UC_Gorunum();
        UC_Kisisel uc5 = new UC_Kisisel();

        /// <summary>
        /// Set only by the second constructor; the handlers below use Owner rather than this field.
        /// </summary>
        public chatform OwnerChat;

        public Ayarlar()
        {
           InitializeComponent();
        }

        public Ayarlar(chatform f1)
        {
           InitializeComponent();
           this.OwnerChat = f1;
        }

        private void iptal_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        /// <summary>
        /// Only the Görünüm checkboxes are set straight from storage here; the other pages are
        /// filled from the fields when they are selected, apart from the port and the Kişisel name
        /// below.
        /// </summary>
        private void Ayarlar_Load(object sender, EventArgs e)
        {
            chatform f1;
            f1 = Owner as chatform;
            ayar_ip = f1.AyarOku("Baglanti", "LocalIP");
            ayar_ad = f1.AyarOku("Kisisel", "Nick");
            ayar_port = f1.AyarOku("Baglanti", "Port");
            ayar_pingtimeout = f1.AyarOku("Baglanti", "PingTimeOut");
            ayar_WG = f1.AyarOku("Baglanti", "Workgroup");
            if (f1.AyarOku("Gorunum", "ProgramKapatma") == "Evet")
            {
                uc4.cb_sonlandir.Checked = true;
            }
            if (f1.AyarOku("Gorunum", "StandartMenu") == "Evet")
            {
                uc4.cb_sm.Checked = true;
            }
            if (f1.AyarOku("Gorunum", "YanMenu") == "Evet")
            {
                uc4.cb_ym.Checked = true;
            }
            if (f1.AyarOku("Gorunum", "Araclar") == "Evet")
            {
                uc4.cb_tb.Checked = true;
            }
            if (f1.AyarOku("Gorunum", "AltBilgi") == "Evet")
            {
                uc4.cb_ab.Checked = true;
            }
            if (f1.AyarOku("Gorunum", "DurumCubugu") == "Evet")
            {
                uc4.cb_sb.Checked = true;
            }

            if (f1.AyarOku("Gorunum", "BildirimSimgesi") == "Evet")
            {
                uc4.cb_simge.Checked = true;
            }
            if (f1.AyarOku("Baglanti", "AcilistaPing") == "Evet")
            {
                ayar_acilisping = true;
            }
            if (f1.AyarOku("Baglanti", "HostAdiniAl") == "Evet")
            {
                ayar_host = true;
            }
            if (f1.AyarOku("Baglanti", "OtomatikOturumAc") == "Evet")
            {
                ayar_otomatikoturum = true;
            }
            // Autostart counts as on when the autorun key has any value named "NetManager",
            // whatever path it holds.
            if (f1.autorunkey.GetValue("NetManager") != null)
            {
                ayar_otobaslat = true;
            }
            // The loaded port also goes into uc1, so it is already filled in if uc1 is shown.
            uc1.port.Text = ayar_port;
            uc5.pc.Text = ayar_ad;
            // Kişisel is put in the panel while no list item is selected yet, so it is the first
            // page on screen and the one ayar_yukle reads if OK is pressed straight away.
            yanpanel.Controls.Add(uc5);
        }

        /// <summary>
        /// Example: the user sets the port on Bağlantı to 5000 and then picks Diğer. The switch
        /// copies "5000" into ayar_port while uc1 is still in the panel. At OK only uc2 is in the
        /// panel, so ayar_port keeps "5000" and is saved below.
        /// </summary>
        private void tamam_Click(object sender, EventArgs e)
        {
            // Must run first so the edits on the page shown at OK reach the fields before they are
            // saved.
            ayar_yukle();

            chatform f1;
            f1 = Owner as chatform;
            f1.AyarKaydet("Baglanti", "LocalIP", ayar_ip);
            f1.AyarKaydet("Kisisel", "Nick", ayar_ad);
            f1.AyarKaydet("Baglanti", "Port", ayar_port);
            f1.AyarKaydet("Baglanti", "PingTimeOut", ayar_pingtimeout);
            f1.AyarKaydet("Baglanti", "Workgroup", ayar_WG);
            // Besides being stored, the new nick is put into the owner's nick field so the running
            // chat window changes at once.
            f1.nick = ayar_ad;

            if (ayar_acilisping)
            {
                f1.AyarKaydet("Baglanti", "AcilistaPing", "Evet");
            }
            else
            {
                f1.AyarKaydet("Baglanti", "AcilistaPing", "Hayır");
            }
            if (ayar_host)
            {
                f1.AyarKaydet("Baglanti", "HostAdiniAl", "Evet");
            }
            else
            {
                f1.AyarKaydet("Baglanti", "HostAdiniAl", "Hayır");
            }
            if (ayar_otomatikoturum)
            {
                f1.AyarKaydet("Baglanti", "OtomatikOturumAc", "Evet");
            }
            else
            {
                f1.AyarKaydet("Baglanti", "OtomatikOturumAc", "Hayır");
            }
            if (ayar_otobaslat)
            {
                f1.autorunkey.SetValue("NetManager", Application.ExecutablePath);
            }
            else
            {
                // Passing false makes DeleteValue do nothing when the value is absent, so turning
                // autostart off when it was never on does not throw.
                f1.autorunkey.DeleteValue("NetManager", false);
            }

            // doc is assigned once the "Güvenlik" page has been shown, so its flags are saved
            // whenever that page was visited, also when another page is on screen at OK.
            if (doc != null)
            {
                guvenlik();
            }

            if (uc4.cb_sonlandir.Checked)
            {
                f1.AyarKaydet("Gorunum", "ProgramKapatma", "Evet");
            }
            else
            {
                f1.AyarKaydet("Gorunum", "ProgramKapatma", "Hayır");
            }
            if (uc4.cb_sm.Checked)
            {
                f1.AyarKaydet("Gorunum", "StandartMenu", "Evet");
            }
            else
            {
                f1.AyarKaydet("Gorunum", "StandartMenu", "Hayır");
            }
            if (uc4.cb_ym.Checked)
            {
                f1.AyarKaydet("Gorunum", "YanMenu", "Evet");
            }
            else
            {
                f1.AyarKaydet("Gorunum", "YanMenu", "Hayır");
            }
            if (uc4.cb_tb.Checked)
            {
                f1.AyarKaydet("Gorunum", "Araclar", "Evet");
            }
            else
            {
                f1.AyarKaydet("Gorunum", "Araclar", "Hayır");
            }
            if (uc4.cb_ab.Checked)
            {
                f1.AyarKaydet("Gorunum", "AltBilgi", "Evet");
            }
            else
            {
                f1.AyarKaydet("Gorunum", "AltBilgi", "Hayır");
            }
            if (uc4.cb_sb.Checked)
            {
                f1.AyarKaydet("Gorunum", "DurumCubugu", "Evet");
            }
            else
            {
                f1.AyarKaydet("Gorunum", "DurumCubugu", "Hayır");
            }
            // Besides saving the choice, the tray icon's visibility is applied at once.
            if (uc4.cb_simge.Checked)
            {
                f1.AyarKaydet("Gorunum", "BildirimSimgesi", "Evet");
                f1.ikon.Visible = true;
            }
            else
            {
                f1.AyarKaydet("Gorunum", "BildirimSimgesi", "Hayır");
                f1.ikon.Visible = false;
            }
            this.Close();
        }

        /// <summary>
        /// Copies each security item's check state into the matching Ayar node of doc and rewrites
        /// the settings file. Each node's AyarId attribute must be the key of an item in
        /// uc3.ayargrup, because IndexOfKey returns -1 for a missing key and the indexer then
        /// throws.
        /// </summary>
        private void guvenlik()
        {
            System.Xml.XmlNodeList xlist;
            System.Xml.XmlElement root = doc.DocumentElement;
            xlist = root.SelectNodes("//Ayarlar/Guvenlik/Ayar");
            ListViewItem lvi;
            foreach (System.Xml.XmlNode node in xlist)
            {
                lvi = uc3.ayargrup.Items[uc3.ayargrup.Items.IndexOfKey(node.Attributes["AyarId"].Value)];
                if (lvi.Checked)
                {
                    node.InnerXml = "Evet";
                }
                else
                {
                    node.InnerXml = "Hayır";
                }
            }
            // FileMode.Truncate needs Ayarlar.xml to exist in the program folder already; it
            // empties the file first, so the whole document replaces the old content.
            System.IO.FileStream fs = new System.IO.FileStream(Application.StartupPath + @"\Ayarlar.xml", System.IO.FileMode.Truncate, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
            doc.Save(fs);
            fs.Close();
        }

        /// <summary>
        /// With MultiSelect off, moving to another item raises this event once for the deselection,
        /// with no item selected, and once for the new selection.
        /// </summary>
        private void ayarlarl_SelectedIndexChanged(object sender, EventArgs e)
        {
            chatform f1;
            f1 = Owner as chatform;
            // Skips the deselection call, so the pages are read and swapped only once per move.
            if (ayarlarl.SelectedItems.Count == 1)
            {
                // Runs while the old page is still in yanpanel, because ayar_yukle only reads
                // pages whose ParentForm is set; clearing the panel first would lose that page's
                // edits.
                ayar_yukle();
                if (ayarlarl.SelectedItems[0].Text == "Bağlantı")
                {
                    yanpanel.Controls.Clear();
                    uc1.port.Text = ayar_port;
                    uc1.workgrup.Text = ayar_WG;
                    if (ayar_otomatikoturum)
                    {
                        uc1.otomatikoturum.Checked = true;
                    }
                    yanpanel.Controls.Add(uc1);
                    
                }
                if (ayarlarl.SelectedItems[0].Text == "Diğer")
                {
                    yanpanel.Controls.Clear();
                    // ayar_pingtimeout must hold a whole number here; Convert.ToInt32 throws
                    // FormatException on text such as an empty string.
                    uc2.pingtime.Value = Convert.ToInt32(ayar_pingtimeout);
                    if (ayar_acilisping)
                    {
                        uc2.acilisping.Checked = true;
                    }
                    if (ayar_host)
                    {
                        uc2.hostadi.Checked = true;
                    }
                    yanpanel.Controls.Add(uc2);
                }
                if (ayarlarl.SelectedItems[0].Text == "Güvenlik")
                {
                    // uc3 and this form now hold the same XmlDocument as the owner's AyarlarXML,
                    // so guvenlik saves that shared object.
                    uc3.doc = doc = f1.AyarlarXML;
                    yanpanel.Controls.Clear();
                    yanpanel.Controls.Add(uc3);
                }
                if (ayarlarl.SelectedItems[0].Text == "Görünüm")
                {
                    yanpanel.Controls.Clear();
                    if (ayar_otobaslat)
                    {
                        uc4.cb_oto_baslat.Checked = true;
                    }
                    yanpanel.Controls.Add(uc4);
                }
                if (ayarlarl.SelectedItems[0].Text == "Kişisel")
                {
                    yanpanel.Controls.Clear();
                    uc5.pc.Text = ayar_ad;
                    yanpanel.Controls.Add(uc5);
                }
            }
        }

        /// <summary>
        /// Pulls values only from the pages now in the form: a control removed from yanpanel has no
        /// ParentForm, so pages off screen are skipped and the values last copied from them stay in
        /// the fields. The security page is not read here; its state stays in uc3's list.
        /// </summary>
        private void ayar_yukle()
        {
            if (uc1.ParentForm != null)
            {
                ayar_port = uc1.port.Text;
                ayar_WG = uc1.workgrup.Text;
                if (uc1.otomatikoturum.Checked)
                {
                    ayar_otomatikoturum = true;
                }
                else
                {
                    ayar_otomatikoturum = false;
                }
            }
            if (uc4.ParentForm != null)
            {
                if (uc4.cb_oto_baslat.Checked)
                {
                    ayar_otobaslat = true;
                }
                else
                {
                    ayar_otobaslat = false;
                }
            }
            if (uc5.ParentForm != null)
            {
                ayar_ad = uc5.pc.Text;
            }
            if (uc2.ParentForm != null)
            {
                ayar_pingtimeout = uc2.pingtime.Value.ToString();
                if (uc2.acilisping.Checked)
                {
                    ayar_acilisping = true;
                }
                else
                {
                    ayar_acilisping = false;
                }
                if (uc2.hostadi.Checked)
                {
                    ayar_host = true;
                }
                else
                {
                    ayar_host = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The pages that are not in yanpanel at close are not its children, so they are
            // disposed here.
            if (disposing)
            {
                uc1.Dispose();
                uc2.Dispose();
                uc3.Dispose();
                uc4.Dispose();
                uc5.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Each list item's image key matches a name given to an image in icons, and each item's
        /// Text is the string the selection handler compares against to pick a page.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Kişisel", "kisisel.png");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Görünüm", "viewsettings.png");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Güvenlik", "security.png");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Bağlantı", "connection.png");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Diğer", "settings2.png");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ayarlar));
            this.tamam = new System.Windows.Forms.Button();
            this.ayarlarl = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.icons = new System.Windows.Forms.ImageList(this.components);
            this.yanpanel = new System.Windows.Forms.Panel();
            this.iptal = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tamam
            // 
            this.tamam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tamam.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.tamam.Location = new System.Drawing.Point(370, 378);
            this.tamam.Name = "tamam";
            this.tamam.Size = new System.Drawing.Size(78, 22);
            this.tamam.TabIndex = 5;
            this.tamam.Text = "Tamam";
            this.tamam.UseVisualStyleBackColor = true;
            this.tamam.Click += new System.EventHandler(this.tamam_Click);
            // 
            // ayarlarl
            // 
            this.ayarlarl.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.ayarlarl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ayarlarl.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5});
            this.ayarlarl.LargeImageList = this.icons;
            this.ayarlarl.Location = new System.Drawing.Point(4, 5);
            this.ayarlarl.MultiSelect = false;
            this.ayarlarl.Name = "ayarlarl";
            this.ayarlarl.ShowGroups = false;
            this.ayarlarl.Size = new System.Drawing.Size(113, 367);
            this.ayarlarl.SmallImageList = this.icons;
            this.ayarlarl.TabIndex = 7;
            this.ayarlarl.TileSize = new System.Drawing.Size(100, 30);
            this.ayarlarl.UseCompatibleStateImageBehavior = false;
            this.ayarlarl.View = System.Windows.Forms.View.Tile;
            this.ayarlarl.SelectedIndexChanged += new System.EventHandler(this.ayarlarl_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Ayarlar";
            // 
            // icons
            // 
            this.icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons.ImageStream")));
            this.icons.TransparentColor = System.Drawing.Color.Transparent;
            this.icons.Images.SetKeyName(0, "connection.png");
            this.icons.Images.SetKeyName(1, "settings2.png");
            this.icons.Images.SetKeyName(2, "security.png");
            this.icons.Images.SetKeyName(3, "viewsettings.png");
            this.icons.Images.SetKeyName(4, "kisisel.png");
            // 
            // yanpanel
            // 
            this.yanpanel.Location = new System.Drawing.Point(123, 6);
            this.yanpanel.Name = "yanpanel";
            this.yanpanel.Size = new System.Drawing.Size(325, 366);
            this.yanpanel.TabIndex = 8;
            // 
            // iptal
            // 
            this.iptal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.iptal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.iptal.Location = new System.Drawing.Point(285, 378);
            this.iptal.Name = "iptal";
            this.iptal.Size = new System.Drawing.Size(78, 22);
            this.iptal.TabIndex = 5;
            this.iptal.Text = "İptal";
            this.iptal.UseVisualStyleBackColor = true;
            this.iptal.Click += new System.EventHandler(this.iptal_Click);
            // 
            // Ayarlar
            // 
            this.AcceptButton = this.tamam;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.iptal;
            this.ClientSize = new System.Drawing.Size(455, 406);
            this.Controls.Add(this.yanpanel);
            this.Controls.Add(this.ayarlarl);
            this.Controls.Add(this.iptal);
            this.Controls.Add(this.tamam);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Ayarlar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ayarlar";
            this.Load += new System.EventHandler(this.Ayarlar_Load);
            this.ResumeLayout(false);

        }
    }
}
