using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace server
{
    /// <summary>
    /// Main window. Keeps the settings of Ayarlar.xml, lists the peers of table, listens for them on
    /// LocalIP:port and opens their chat windows and the settings dialog.
    /// </summary>
    public class chatform : Form
    {
        public System.Xml.XmlDocument AyarlarXML = new System.Xml.XmlDocument();
        public string nick;
        public int port;
        public string dizin_avatar;
        public RegistryKey autorunkey;
        public DataTable table = new DataTable();
        /// <summary>
        /// Indexed by table row, so a row index above 255 does not fit.
        /// </summary>
        public ChatWindow[] f = new ChatWindow[256];
        public MemoryStream webcam_image = new MemoryStream();
        private TcpListener dinleyici;

        public chatform()
        {
            InitializeComponent();
            AyarlarXML.Load(Path.Combine(Application.StartupPath, "Ayarlar.xml"));
            nick = AyarOku("Kisisel", "Nick");
            // Convert.ToInt32 throws on non-numeric text, including the "" of a missing setting.
            port = Convert.ToInt32(AyarOku("Baglanti", "Port"));
            // The trailing separator lets a file name be appended by plain concatenation, as in
            // dizin_avatar + name.
            dizin_avatar = Path.Combine(Application.StartupPath, "Avatarlar") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dizin_avatar);
            // CreateSubKey opens the key when it already exists.
            autorunkey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
            table.Columns.Add("ip");
            table.Columns.Add("nick");
            table.Columns.Add("acik");
            // Every row change rebuilds kisiler in row order, so an item's index equals its row
            // index.
            table.RowChanged += new DataRowChangeEventHandler(table_RowChanged);
            ikon.Icon = this.Icon;
            ikon.Visible = AyarOku("Gorunum", "BildirimSimgesi") == "Evet";
        }

        private System.Xml.XmlNode ayar_dugumu(string bolum, string ayar)
        {
            // ayar is placed inside single quotes in the XPath, so it must not contain a single
            // quote.
            return AyarlarXML.SelectSingleNode("/Ayarlar/" + bolum + "/Ayar[@AyarId='" + ayar + "']");
        }

        public string AyarOku(string bolum, string ayar)
        {
            System.Xml.XmlNode node = ayar_dugumu(bolum, ayar);
            // A missing setting reads as "", so every check against "Evet" is false for it.
            return node == null ? "" : node.InnerText;
        }

        /// <summary>
        /// Sets one setting, adding its node when missing, and saves Ayarlar.xml.
        /// </summary>
        public void AyarKaydet(string bolum, string ayar, string deger)
        {
            System.Xml.XmlNode node = ayar_dugumu(bolum, ayar);
            if (node == null)
            {
                System.Xml.XmlNode grup = AyarlarXML.SelectSingleNode("/Ayarlar/" + bolum);
                if (grup == null)
                {
                    // DocumentElement must exist. A new section goes at the end of the root.
                    grup = AyarlarXML.DocumentElement.AppendChild(AyarlarXML.CreateElement(bolum));
                }
                System.Xml.XmlElement yeni = AyarlarXML.CreateElement("Ayar");
                yeni.SetAttribute("AyarId", ayar);
                node = grup.AppendChild(yeni);
            }
            node.InnerText = deger;
            // Every call rewrites the whole file.
            AyarlarXML.Save(Path.Combine(Application.StartupPath, "Ayarlar.xml"));
        }

        private void chatform_Load(object sender, EventArgs e)
        {
            // LocalIP must parse as an address. Start throws if the port is already taken.
            dinleyici = new TcpListener(IPAddress.Parse(AyarOku("Baglanti", "LocalIP")), port);
            dinleyici.Start();
            // Listening starts before the scan, so replies to the login that follows are not
            // missed.
            arka_planda(dinle);
            if (AyarOku("Baglanti", "AcilistaPing") == "Evet")
            {
                // The login runs after the scan so that table already holds the peers found.
                tara_baslat(AyarOku("Baglanti", "OtomatikOturumAc") == "Evet");
            }
        }

        private void chatform_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stop makes the pending AcceptTcpClient throw, which ends dinle.
            dinleyici.Stop();
            ikon.Visible = false;
        }

        private static void arka_planda(ThreadStart is_)
        {
            Thread t = new Thread(is_);
            // Background threads do not keep the process alive once the main window closes.
            t.IsBackground = true;
            t.Start();
        }

        private void table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            kisiler.Items.Clear();
            foreach (DataRow d in table.Rows)
            {
                kisiler.Items.Add(new ListViewItem(new string[] { d["nick"].ToString(), d["ip"].ToString() }));
            }
        }

        private int kisi_bul(string ip)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (table.Rows[i]["ip"].ToString() == ip)
                {
                    return i;
                }
            }
            // Returns the first matching row, or -1 when ip is absent.
            return -1;
        }

        private int kisi_ekle(string ip, string ad)
        {
            int satir = kisi_bul(ip);
            if (satir < 0)
            {
                // An ip is added only once. The new row is last, so its index is Count - 1.
                table.Rows.Add(ip, ad, "0");
                satir = table.Rows.Count - 1;
            }
            return satir;
        }

        /// <summary>
        /// Opens the chat window of table's row satir, or returns it when it is already open.
        /// </summary>
        private ChatWindow pencere_ac(int satir)
        {
            if (f[satir] == null)
            {
                f[satir] = new ChatWindow(this);
                f[satir].ip = table.Rows[satir]["ip"].ToString();
                f[satir].id = satir;
                f[satir].Owner = this;
                f[satir].Text = "Sohbet - " + table.Rows[satir]["nick"];
                f[satir].Show();
            }
            return f[satir];
        }

        private void kisiler_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem kisi = kisiler.GetItemAt(e.X, e.Y);
            if (kisi != null)
            {
                // The item index is also the row index, as kept by table_RowChanged.
                pencere_ac(kisi.Index).Activate();
            }
        }

        private void ayarlarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Ayarlar(this).Show(this);
        }

        private void taraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tara_baslat(false);
        }

        private void oturumAcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            oturumac();
        }

        private void tara_baslat(bool sonra_oturumac)
        {
            // The scan runs off the UI thread. The login goes back to the UI thread because
            // oturumac reads table, which only the UI thread changes.
            arka_planda(delegate()
            {
                tara();
                if (sonra_oturumac)
                {
                    BeginInvoke(new MethodInvoker(oturumac));
                }
            });
        }

        /// <summary>
        /// Tries a TCP connection to port on every other address of LocalIP's /24, each giving up
        /// after PingTimeOut ms, and adds each that answers to table.
        /// </summary>
        public void tara()
        {
            string yerel = AyarOku("Baglanti", "LocalIP");
            string onek = yerel.Remove(yerel.LastIndexOf('.') + 1);
            bool host_adi = AyarOku("Baglanti", "HostAdiniAl") == "Evet";
            // Size 255 lets i (1 to 254) index directly. Slot 0 is unused.
            TcpClient[] yoklama = new TcpClient[255];
            IAsyncResult[] sonuc = new IAsyncResult[255];
            for (int i = 1; i < 255; i++)
            {
                // The own address is skipped by text comparison with LocalIP.
                if (onek + i != yerel)
                {
                    yoklama[i] = new TcpClient();
                    sonuc[i] = yoklama[i].BeginConnect(IPAddress.Parse(onek + i), port, null, null);
                }
            }
            // All connects start first, then share one deadline. With 500 ms, the whole wait is
            // about 500 ms in total rather than 500 ms per host, plus any DNS lookups.
            DateTime son = DateTime.Now.AddMilliseconds(Convert.ToInt32(AyarOku("Baglanti", "PingTimeOut")));
            for (int i = 1; i < 255; i++)
            {
                if (yoklama[i] == null)
                {
                    continue;
                }
                TimeSpan kalan = son - DateTime.Now;
                // The handle is signalled on refusal too. Only Connected tells an answer apart.
                if (sonuc[i].AsyncWaitHandle.WaitOne(kalan > TimeSpan.Zero ? kalan : TimeSpan.Zero) && yoklama[i].Connected)
                {
                    string ip = onek + i;
                    string ad = ip;
                    if (host_adi)
                    {
                        try
                        {
                            // If the reverse lookup fails, the address stays as the name.
                            ad = Dns.GetHostEntry(ip).HostName;
                        }
                        catch (SocketException)
                        {
                        }
                    }
                    // table is changed only on the UI thread.
                    BeginInvoke(new MethodInvoker(delegate() { kisi_ekle(ip, ad); }));
                }
                // Every probe is closed. The peer sees a connection with no bytes, which
                // baglanti_isle ignores.
                yoklama[i].Close();
            }
        }

        /// <summary>
        /// Sends the login, &lt;0x002&gt;~nick~, to every peer in table.
        /// </summary>
        public void oturumac()
        {
            foreach (DataRow d in table.Rows)
            {
                // The text after the last ~ is empty. The receiver splits into at most three
                // parts.
                gonder(d["ip"].ToString(), "<0x002>~" + nick + "~");
            }
        }

        private void gonder(string ip, string veri)
        {
            // Each send uses its own thread and connection. Failures are dropped silently.
            arka_planda(delegate()
            {
                try
                {
                    TcpClient istemci = new TcpClient();
                    // Peers are expected to listen on this program's own port.
                    istemci.Connect(ip, port);
                    byte[] b = Encoding.UTF8.GetBytes(veri);
                    istemci.GetStream().Write(b, 0, b.Length);
                    istemci.Close();
                }
                catch (SocketException)
                {
                }
            });
        }

        private void dinle()
        {
            try
            {
                while (true)
                {
                    TcpClient istemci = dinleyici.AcceptTcpClient();
                    arka_planda(delegate() { baglanti_isle(istemci); });
                }
            }
            catch (SocketException)
            {
                // dinleyici.Stop() ends the wait when the window closes.
            }
        }

        private static byte[] oku(Stream akis, int uzunluk)
        {
            byte[] b = new byte[uzunluk];
            int okunan = 0, n;
            // Stops at uzunluk bytes, or earlier when Read returns 0 at end of stream.
            while (okunan < uzunluk && (n = akis.Read(b, okunan, uzunluk - okunan)) > 0)
            {
                okunan += n;
            }
            // An early close gives a shorter array. A probe's empty read gives kod "", which
            // matches no case.
            Array.Resize(ref b, okunan);
            return b;
        }

        private static byte[] sonuna_kadar_oku(Stream akis)
        {
            MemoryStream ms = new MemoryStream();
            // Reads until the sender closes, with no size limit.
            akis.CopyTo(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// Handles one connection by its first 7 bytes, as ChatWindow writes them. A connection
        /// closed before that, such as a scan's probe, is ignored.
        /// </summary>
        private void baglanti_isle(TcpClient istemci)
        {
            try
            {
                NetworkStream akis = istemci.GetStream();
                // The sender's address comes from the socket, not from the message.
                string ip = ((IPEndPoint)istemci.Client.RemoteEndPoint).Address.ToString();
                string kod = Encoding.ASCII.GetString(oku(akis, 7));
                switch (kod)
                {
                    case "<0x000>":
                    case "<0x001>":
                    case "<0x002>":
                        // The payload must hold at least two '~'. For "x~Ali~hi~there" the parts
                        // are "x", "Ali" and "hi~there".
                        string[] parca = Encoding.UTF8.GetString(sonuna_kadar_oku(akis)).Split(new char[] { '~' }, 3);
                        BeginInvoke(new MethodInvoker(delegate() { ileti_isle(ip, kod, parca[1], parca[2]); }));
                        break;
                    case "<0x007>":
                        string resim = dizin_avatar + AyarOku("Kisisel", "Goruntu");
                        if (AyarOku("Guvenlik", "ResimPaylas") == "Evet" && File.Exists(resim))
                        {
                            byte[] b = File.ReadAllBytes(resim);
                            // The reply goes back on the same connection: the code, then the image
                            // bytes, or "<ex007>" alone when sharing is off or the file is
                            // missing.
                            akis.Write(Encoding.ASCII.GetBytes(kod), 0, 7);
                            akis.Write(b, 0, b.Length);
                        }
                        else
                        {
                            akis.Write(Encoding.ASCII.GetBytes("<ex007>"), 0, 7);
                        }
                        break;
                    case "<0x008>":
                        // Only the latest frame is kept. It is set from this worker thread.
                        webcam_image = new MemoryStream(sonuna_kadar_oku(akis));
                        break;
                    case "<0x009>":
                        // The name is a zero-padded 256-byte UTF-8 field. GetFileName drops any
                        // folder part, so the file lands in klasor. The next 256 bytes are read
                        // and ignored.
                        string dosya = Path.GetFileName(Encoding.UTF8.GetString(oku(akis, 256)).TrimEnd('\0'));
                        oku(akis, 256);
                        // The content is read in full whether or not it is accepted.
                        byte[] icerik = sonuna_kadar_oku(akis);
                        if (AyarOku("Guvenlik", "DosyaKabul") == "Evet")
                        {
                            string klasor = Path.Combine(Application.StartupPath, "Gelen Dosyalar");
                            Directory.CreateDirectory(klasor);
                            // A file with the same name is overwritten.
                            File.WriteAllBytes(Path.Combine(klasor, dosya), icerik);
                            BeginInvoke(new MethodInvoker(delegate() { ileti_isle(ip, kod, ip, dosya); }));
                        }
                        break;
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                // Every connection is closed here, whatever its code or outcome.
                istemci.Close();
            }
        }

        /// <summary>
        /// Shows a message, nudge or received file in the sender's window, opening it when it is
        /// closed, or takes a login. A sender not in table is added.
        /// </summary>
        private void ileti_isle(string ip, string kod, string ad, string metin)
        {
            // Checked before kisi_ekle, which would otherwise always find the row.
            bool yeni = kisi_bul(ip) < 0;
            int satir = kisi_ekle(ip, ad);
            if (kod == "<0x002>")
            {
                // A login also renames a peer that is already known.
                table.Rows[satir]["nick"] = ad;
                if (yeni)
                {
                    // Only a new peer gets a login back, so two peers do not answer each other
                    // endlessly.
                    gonder(ip, "<0x002>~" + nick + "~");
                }
                return;
            }
            ChatWindow w = pencere_ac(satir);
            if (kod == "<0x000>")
            {
                // The closing brace is cut, the name is appended, and the text is re-closed with
                // ":}".
                w.chatbox.Rtf = w.chatbox.Rtf.Remove(w.chatbox.Rtf.LastIndexOf('}')) + "\\viewkind4\\uc1\\cf1\\f0" + ad + ":}";
                // metin must contain "\par". The text from its last "\par" onward is dropped.
                w.chatbox.Rtf = w.chatbox.Rtf.Remove(w.chatbox.Rtf.LastIndexOf('}')) + "   " + metin.Remove(metin.LastIndexOf(@"\par"));
            }
            else
            {
                if (w.chatbox.Text.Length != 0)
                {
                    w.chatbox.AppendText("\n");
                }
                if (kod == "<0x001>")
                {
                    w.chatbox.AppendText(ad + " size bir titreşim gönderdi.");
                    w.timer1.Start();
                }
                else
                {
                    w.chatbox.AppendText("Dosya alındı: " + metin);
                }
            }
            w.chatbox.ScrollToCaret();
        }

        /// <summary>
        /// Makes a genislik x yukseklik thumbnail of the image at yol, saves it in dizin_avatar
        /// under the file name of dosya as the own picture, and returns it.
        /// </summary>
        public Image GenerateThumbnail(string dosya, string yol, ImageFormat bicim, int genislik, int yukseklik, bool oran_koru)
        {
            Bitmap kucuk;
            // Disposing im releases the file before saving, which matters when yol is inside
            // dizin_avatar.
            using (Image im = Image.FromFile(yol))
            {
                if (oran_koru)
                {
                    // For example, an 800x600 image into 100x100 gives oran 0.125 and a 100x75
                    // thumbnail.
                    double oran = Math.Min((double)genislik / im.Width, (double)yukseklik / im.Height);
                    // Max keeps each side at least 1 pixel for very thin images.
                    genislik = Math.Max(1, (int)(im.Width * oran));
                    yukseklik = Math.Max(1, (int)(im.Height * oran));
                }
                kucuk = new Bitmap(im, genislik, yukseklik);
            }
            string ad = Path.GetFileName(dosya);
            // A file with the same name is overwritten. The returned bitmap belongs to the caller.
            kucuk.Save(dizin_avatar + ad, bicim);
            // The setting is saved only after the file is written.
            AyarKaydet("Kisisel", "Goruntu", ad);
            return kucuk;
        }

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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.taraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oturumAcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ayarlarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kisiler = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ikon = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.taraToolStripMenuItem,
            this.oturumAcToolStripMenuItem,
            this.ayarlarToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(264, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // taraToolStripMenuItem
            // 
            this.taraToolStripMenuItem.Name = "taraToolStripMenuItem";
            this.taraToolStripMenuItem.Text = "Ağı Tara";
            this.taraToolStripMenuItem.Click += new System.EventHandler(this.taraToolStripMenuItem_Click);
            // 
            // oturumAcToolStripMenuItem
            // 
            this.oturumAcToolStripMenuItem.Name = "oturumAcToolStripMenuItem";
            this.oturumAcToolStripMenuItem.Text = "Oturum Aç";
            this.oturumAcToolStripMenuItem.Click += new System.EventHandler(this.oturumAcToolStripMenuItem_Click);
            // 
            // ayarlarToolStripMenuItem
            // 
            this.ayarlarToolStripMenuItem.Name = "ayarlarToolStripMenuItem";
            this.ayarlarToolStripMenuItem.Text = "Ayarlar";
            this.ayarlarToolStripMenuItem.Click += new System.EventHandler(this.ayarlarToolStripMenuItem_Click);
            // 
            // kisiler
            // 
            this.kisiler.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.kisiler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kisiler.FullRowSelect = true;
            this.kisiler.MultiSelect = false;
            this.kisiler.Name = "kisiler";
            this.kisiler.TabIndex = 1;
            this.kisiler.UseCompatibleStateImageBehavior = false;
            this.kisiler.View = System.Windows.Forms.View.Details;
            this.kisiler.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.kisiler_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Kişi";
            this.columnHeader1.Width = 130;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "IP";
            this.columnHeader2.Width = 110;
            // 
            // ikon
            // 
            this.ikon.Text = "Sohbet";
            // 
            // chatform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 400);
            this.Controls.Add(this.kisiler);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "chatform";
            this.Text = "Sohbet";
            this.Load += new System.EventHandler(this.chatform_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.chatform_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem taraToolStripMenuItem;
        private ToolStripMenuItem oturumAcToolStripMenuItem;
        private ToolStripMenuItem ayarlarToolStripMenuItem;
        private ListView kisiler;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        public NotifyIcon ikon;
    }
}
