using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace server
{
    public class ChatWindow : Form
    {
        public NetManagerDLL.NetManagerLibrary NMlibrary = new NetManagerDLL.NetManagerLibrary();
        public chatform OwnerChatForm;
        UC_Kamera rem_webcam = new UC_Kamera();
        UC_Kamera webcam = new UC_Kamera(); 
        public ChatWindow()
        {
            InitializeComponent();
        }
        public ChatWindow(chatform f1)
        {
            InitializeComponent();
            this.OwnerChatForm = f1;
        }

        private void cikis_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void send_Click(object sender, EventArgs e)
        {
            chatform cform = this.Owner as chatform;
            chatbox.Rtf = chatbox.Rtf.Remove(chatbox.Rtf.LastIndexOf('}')) + "\\viewkind4\\uc1\\cf1\\f0" + cform.nick + ":}";
            chatbox.Rtf = chatbox.Rtf.Remove(chatbox.Rtf.LastIndexOf('}')) + "   " + sendbox.Rtf.Remove(sendbox.Rtf.LastIndexOf(@"\par"));
            string veri = "<0x000>~" + cform.nick + "~" + sendbox.Rtf;
            veri_gonder(veri, ip);
            sendbox.ResetText();
            chatbox.ScrollToCaret();
            sendbox.Focus();
        }
        public void p_MouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
        {

            this.mouse_pos.X = e.X;
            this.mouse_pos.Y = e.Y;
            this.mouse_is_down = true;

        }
        public void p_MouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
        {

            if (this.mouse_is_down == true)
            {
                Point mouse_pos = Control.MousePosition;
                mouse_pos.X = mouse_pos.X - this.mouse_pos.X;
                mouse_pos.Y = mouse_pos.Y - this.mouse_pos.Y;

                this.Location = mouse_pos;

            }

        }
        public void p_MouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Opacity = 1;
            this.mouse_is_down = false;
        }

        private void sendbox_TextChanged(object sender, EventArgs e)
        {
            if (sendbox.Text.Length < 1)
            {
                this.send.Enabled = false;
            }
            else
            {
                this.send.Enabled = true;
            }
        }

        private void titres_Click(object sender, EventArgs e)
        {
            chatform cform = this.Owner as chatform;
            string veri = "<0x001>~" + cform.nick + "~ ";
            if (chatbox.Text.Length != 0)
            {
                chatbox.AppendText("\n");
            }
            chatbox.AppendText("Şu anda bir titreşim gönderdiniz.");
            timer1.Start();
            chatbox.ScrollToCaret();
            veri_gonder(veri, ip);
        }

        private void ChatWindow_Load(object sender, EventArgs e)
        {
        
            chatform form = this.Owner as chatform;
            foreach (DataRow d in form.table.Rows)
            {
                if (d["ip"].ToString() == this.ip)
                {
                    d["acik"] = "1";
                    break;
                }
            }
            string img_url = form.dizin_avatar + form.AyarOku("Kisisel", "Goruntu");
            if (File.Exists(img_url))
            {
                Image im = Image.FromFile(img_url);
                own_img.Image = im.GetThumbnailImage(im.Width, im.Height, null, IntPtr.Zero);
                im.Dispose();
            }


            try
            {
                string veri = "<0x007>";
                image_get = true;
                veri_gonder(veri, ip);
            }
            catch
            {
            }
            sendbox.Focus();
            sendbox.Refresh();
        }

        private int x = 0;
        private void timer1_Tick(object sender, EventArgs e)
        {
            x++;
            if (x == 1)
            {
                this.Location = new Point(this.Location.X + 3, this.Location.Y);
            }
            if (x == 2)
            {
                this.Location = new Point(this.Location.X - 3, this.Location.Y - 2);
            }
            if (x == 3)
            {
                this.Location = new Point(this.Location.X - 3, this.Location.Y);
            }
            if (x == 4)
            {
                this.Location = new Point(this.Location.X + 3, this.Location.Y + 2);
            }
            if (x == 5)
            {
                this.Location = new Point(this.Location.X - 3, this.Location.Y);
            }
            if (x == 6)
            {
                this.Location = new Point(this.Location.X + 3, this.Location.Y + 2);
            }
            if (x == 7)
            {
                this.Location = new Point(this.Location.X + 3, this.Location.Y);
            }
            if (x == 8)
            {
                this.Location = new Point(this.Location.X - 3, this.Location.Y - 2);
            }
            if (x == 9)
            {
                this.Location = new Point(this.Location.X + 3, this.Location.Y);
            }
            if (x == 10)
            {
                this.Location = new Point(this.Location.X - 3, this.Location.Y - 2);
            }
            if (x == 11)
            {
                this.Location = new Point(this.Location.X - 3, this.Location.Y);
            }
            if (x == 12)
            {
                this.Location = new Point(this.Location.X + 3, this.Location.Y + 2);
            }
            if (x == 13)
            {
                this.Location = new Point(this.Location.X - 3, this.Location.Y);
            }
            if (x == 14)
            {
                this.Location = new Point(this.Location.X + 3, this.Location.Y);
            }
            if (x > 14)
            {
                x = 0;
                timer1.Stop();
            }
        }

        private Thread senddatathread;
        public bool mouse_is_down;
        public Point mouse_pos;
        private string ip_adres;
        private TcpClient gonder;
        private bool image_get = false;
        public string ip;
        public int id;
        public void veri_gonder(string veri, string ip)
        {
            ip_adres = ip;
            this.senddatathread = new Thread(ileti_gonder);
            senddatathread.Priority = ThreadPriority.Highest;
            senddatathread.Start(veri);
        }

        /// <summary>
        /// Sends veri on a connection of its own, so that sends started close together do not
        /// take each other's data or connection. Only the picture request waits for an answer.
        /// </summary>
        public void ileti_gonder(object veri)
        {
            bool b_err = false;
            chatform cform = this.Owner as chatform;
            TcpClient gonder = new TcpClient();
            try
            {
                gonder.Connect(ip, cform.port);
            }
            catch (SocketException e1)
            {
                b_err = true;
                MessageBox.Show(e1.Message);
                NMlibrary.Gunlukle(e1.Message, "\r\n" + e1.StackTrace);
            }
            if (b_err == false)
            {
                NetworkStream strRemote = gonder.GetStream();
                Byte[] sendBytes = Encoding.UTF8.GetBytes((string)veri);
                if (strRemote.CanWrite)
                {
                    strRemote.Write(sendBytes, 0, sendBytes.Length);
                }
                if (strRemote.CanRead && image_get == true && (string)veri == "<0x007>")
                {
                    image_get = false;

                    byte[] buffer = new byte[7];
                    strRemote.Read(buffer, 0, 7);

                    string kod_str = Encoding.UTF8.GetString(buffer);
                    if (kod_str != "<ex007>")
                    {
                        int bytes = 0;
                        MemoryStream sw = new MemoryStream();
                        byte[] buf = new byte[256];
                        while ((bytes = strRemote.Read(buf, 0, buf.Length)) > 0)
                        {
                            sw.Write(buf, 0, bytes);
                        }
                        sw.Position = 0;
                        goruntuyu_isle(sw);
                    }
                }
                else
                {
                    gonder.Close();
                    return;
                }
                gonder.Close();
            }
            Thread.CurrentThread.Abort();

        }

        private void ChatWindow_FormClosing(object sender, FormClosingEventArgs e)
        {

            chatform form = this.Owner as chatform;
            foreach (DataRow d in form.table.Rows)
            {
                if (d["ip"].ToString() == this.ip)
                {
                    d["acik"] = "0";
                }
            }
            form.f[id] = null;
            if (webcam.ParentForm != null)
            {
                webcam.durdur(sender, e);
            }    
        }

        private void görüntüResmimiDeğiştirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            resim_ac.ShowDialog();
        }
        private void resim_ac_FileOk(object sender, CancelEventArgs e)
        {
            chatform cform = this.Owner as chatform;
            resim_ac.InitialDirectory = cform.dizin_avatar;
            own_img.Image = cform.GenerateThumbnail(resim_ac.SafeFileName, resim_ac.FileName, ImageFormat.Jpeg, 100, 100, true);
            cform.oturumac();
        }

        private void resmiYenileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string veri = "<0x007>";
            image_get = true;
            veri_gonder(veri, ip);
        }
        delegate void InvokeThis(MemoryStream ms);
        private void goruntuyu_isle(MemoryStream ms)
        {
            if (rem_img.InvokeRequired)
            {
                InvokeThis gc = new InvokeThis(goruntuyu_isle);
                this.Invoke(gc, new object[] { ms });
            }
            else
            {
                durum.Text = "Görüntü resmi güncellendi.";
                Image im;
                using (Image gelen = Image.FromStream(ms))
                {
                    im = new Bitmap(gelen);
                }
                ms.Close();
                ms.Dispose();
                rem_img.Image = im;
                image_get = false;
            }
        }





        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            yazitipi.Font = sendbox.Font;
            if (yazitipi.ShowDialog()==DialogResult.OK)
            {
                sendbox.Font = yazitipi.Font;
            }
            sendbox.ForeColor = yazitipi.Color;
        }

        private void yazitipi_Apply(object sender, EventArgs e)
        {
        }
        private void rem_img_Click(object sender, EventArgs e)
        {
            rem_webcam.send.Visible = false;
            rem_webcam.start.Visible = false;
            rem_webcam.pause.Visible = false;
            panel_rem.Controls.Clear();
            panel_rem.Controls.Add(rem_webcam);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        { 
            dosyasec.ShowDialog();
        }
        private byte[] kodekle(string kod, byte[] b)
        {

            byte[] kod1 = Encoding.ASCII.GetBytes(kod);
            byte[] temp = new byte[b.Length + kod1.Length];


            MemoryStream net = new MemoryStream(temp, true);
            net.Write(kod1, 0, kod1.Length);
            net.Write(b, 0, b.Length);
            net.Close();
            return temp;
        }
        private byte[] buffer;
        public void dosya_gonder(byte[] veri, string ip)
        {
            buffer = veri;
            ip_adres = ip;
            this.senddatathread = new Thread(dosya_gonder_thread);
            this.senddatathread.Priority = ThreadPriority.Highest;
            this.senddatathread.Start();
        }
        public void dosya_gonder_thread()
        {
            bool b_err = false;
            chatform cform = this.Owner as chatform;
            gonder = new TcpClient();
            try
            {
                gonder.Connect(ip, cform.port);
            }
            catch (SocketException e1)
            {
                b_err = true;
                MessageBox.Show(e1.Message);
                NMlibrary.Gunlukle(e1.Message, "\r\n" + e1.StackTrace);
            }
            if (b_err == false)
            {
                NetworkStream strRemote = gonder.GetStream();
                if (strRemote.CanWrite)
                {
                    strRemote.Write(buffer, 0, buffer.Length);
                }
                if (!strRemote.CanRead || image_get == false)
                {
                    gonder.Close();
                    return;
                }
                gonder.Close();
            }
            Thread.CurrentThread.Abort();

        }
        private void dosyasec_FileOk(object sender, CancelEventArgs e)
        {
            dosyayi_gonder("<0x009>", dosyasec.FileName, ip);
        }

        Thread sendfile;
        string dosyaadi;
        string kodno;

        private void thread_dosya_gonder()
        {
            chatform cform = this.Owner as chatform;
            TcpClient gonder = new TcpClient();
            try
            {
                gonder.Connect(ip, cform.port);
            }
            catch (SocketException e1)
            {
                MessageBox.Show(e1.Message);
                return;
            }
            NetworkStream strRemote = gonder.GetStream();
            FileStream fstFile = null;
            try
            {
                Byte[] kod1 = Encoding.UTF8.GetBytes(kodno);
                strRemote.Write(kod1, 0, kod1.Length);
                fstFile = new FileStream(dosyaadi, FileMode.Open, FileAccess.Read);


                byte[] dolgu;
                FileInfo bilgi = new FileInfo(dosyaadi);
                string ad = bilgi.Name;
                byte[] name = Encoding.UTF8.GetBytes(ad);
                strRemote.Write(name, 0, name.Length);
                dolgu = new byte[256 - name.Length];
                strRemote.Write(dolgu, 0, dolgu.Length);
                long uzunluk = bilgi.Length;
                byte[] boyut = Encoding.UTF8.GetBytes(uzunluk.ToString());
                strRemote.Write(boyut, 0, boyut.Length);
                dolgu = new byte[256 - boyut.Length];
                strRemote.Write(dolgu, 0, dolgu.Length);

                int bytes = 0;
                byte[] buf = new byte[256];
                while ((bytes = fstFile.Read(buf, 0, buf.Length)) > 0)
                {
                    strRemote.Write(buf, 0, bytes);

                }
            }
            catch (IOException e1)
            {
                MessageBox.Show(e1.Message);
            }
            finally
            {
                gonder.Close();
                strRemote.Close();

                if (fstFile != null)
                {
                    fstFile.Close();
                }
            }
        }
        private void dosyayi_gonder(string kod, string dosya, string ip)
        {
            dosyaadi = dosya;
            kodno = kod;
            ip_adres = ip;
            sendfile = new Thread(this.thread_dosya_gonder);
            sendfile.Priority = ThreadPriority.Highest;
            sendfile.Start();
        }

        private void own_img_DragEnter(object sender, DragEventArgs e)
        {
            
        }

        private void own_img_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void panel_own_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void panel_own_DragDrop(object sender, DragEventArgs e)
        {

            try
            {
                string[] a = (string[])e.Data.GetData(DataFormats.FileDrop);
                chatform cform = this.Owner as chatform;
                own_img.Image = cform.GenerateThumbnail(a[0].Remove(0, a[0].LastIndexOf('\\') + 1), a[0], ImageFormat.Jpeg, 100, 100, true);
                cform.oturumac();
            }
            catch (Exception ex)
            {
                NMlibrary.Message("Geçersiz Görüntü Resmi", "Eklemeye çalıştığınız görüntü resminin geçerli değil.", ex.Message, false);
            }
        }

        private void tb_avatarlar_Click(object sender, EventArgs e)
        {
            if (panel_avatars.Visible == true)
            {
                panel_avatars.Visible = false;
                panel_split.Size = new Size(panel_split.Size.Width + panel_avatars.Size.Width,panel_avatars.Size.Height);
                send.Location = new Point(send.Location.X + panel_avatars.Size.Width, send.Location.Y);
                tb_avatarlar.Text = "Görüntü Resmini Göster";
                tb_avatarlar.Image = Properties.Resources.avatarpkapat;
            }
            else if (panel_avatars.Visible == false)
            {
                panel_avatars.Visible = true;
                panel_split.Size = new Size(panel_split.Size.Width - panel_avatars.Size.Width, panel_avatars.Size.Height);
                send.Location = new Point(send.Location.X - panel_avatars.Size.Width, send.Location.Y);
                tb_avatarlar.Text = "Görüntü Resmini Gizle";
                tb_avatarlar.Image = Properties.Resources.avatarpac;
            }
        }

        private void sendbox_Click(object sender, EventArgs e)
        {

        }

        private void toolStrip1_Paint(object sender, PaintEventArgs e)
        {
            PaintGradientColor(Color.FromArgb(100, 164, 195, 235), Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
        }
        private void PaintGradientColor(Color color1, Color color2, System.Drawing.Drawing2D.LinearGradientMode mode)
        {


            // Rectangle ve LinearGradientBrush nesneleri oluşturuluyor.
            System.Drawing.Drawing2D.LinearGradientBrush brsh = new System.Drawing.Drawing2D.LinearGradientBrush(new RectangleF(0, 0, this.Width, this.Height),
              color1, color2, mode);
            // Grafik nesnesi oluşturulması.
            Graphics g = this.CreateGraphics();

            // Rectangle'in renklendirilmesi.
            g.FillRectangle(brsh, new RectangleF(0, 0, this.Width, this.Height));

            g.Dispose();
            brsh.Dispose();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            chatform f1 = this.Owner as chatform;
            try
            {
                if (rem_webcam.ParentForm != null)
                {
                    rem_webcam.rem_image.Image = Image.FromStream(f1.webcam_image);
                }
                f1.webcam_image.Close();
                f1.webcam_image.Dispose();
            }
            catch { }
        }

        private void own_img_Click(object sender, EventArgs e)
        {
            chatform f1 = this.Owner as chatform;
            webcam.ip = this.ip;
            webcam.port = f1.port;
            panel_own.Controls.Clear();
            panel_own.Controls.Add(webcam);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatWindow));
            this.panel1 = new System.Windows.Forms.Panel();
            this.send = new System.Windows.Forms.Button();
            this.panel_avatars = new System.Windows.Forms.Panel();
            this.panel_rem = new System.Windows.Forms.Panel();
            this.rem_img = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resmiYenileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_own = new System.Windows.Forms.Panel();
            this.own_img = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.görüntüResmimiDeğiştirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_split = new System.Windows.Forms.SplitContainer();
            this.chatbox = new System.Windows.Forms.RichTextBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.titres = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.sendbox = new System.Windows.Forms.RichTextBox();
            this.durum = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.resim_ac = new System.Windows.Forms.OpenFileDialog();
            this.yazitipi = new System.Windows.Forms.FontDialog();
            this.dosyasec = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.tb_avatarlar = new System.Windows.Forms.ToolStripButton();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel_avatars.SuspendLayout();
            this.panel_rem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rem_img)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.panel_own.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.own_img)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel_split.Panel1.SuspendLayout();
            this.panel_split.Panel2.SuspendLayout();
            this.panel_split.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(195)))), ((int)(((byte)(235)))));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.send);
            this.panel1.Controls.Add(this.panel_avatars);
            this.panel1.Controls.Add(this.panel_split);
            this.panel1.Controls.Add(this.durum);
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(459, 448);
            this.panel1.TabIndex = 37;
            // 
            // send
            // 
            this.send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.send.BackColor = System.Drawing.SystemColors.Control;
            this.send.Enabled = false;
            this.send.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.send.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.send.Location = new System.Drawing.Point(236, 420);
            this.send.Name = "send";
            this.send.Size = new System.Drawing.Size(88, 21);
            this.send.TabIndex = 2;
            this.send.Text = "Gönder";
            this.send.UseVisualStyleBackColor = false;
            this.send.Click += new System.EventHandler(this.send_Click);
            // 
            // panel_avatars
            // 
            this.panel_avatars.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_avatars.Controls.Add(this.panel_rem);
            this.panel_avatars.Controls.Add(this.panel_own);
            this.panel_avatars.Location = new System.Drawing.Point(331, 8);
            this.panel_avatars.Name = "panel_avatars";
            this.panel_avatars.Size = new System.Drawing.Size(127, 407);
            this.panel_avatars.TabIndex = 24;
            // 
            // panel_rem
            // 
            this.panel_rem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_rem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.panel_rem.BackgroundImage = global::server.Properties.Resources.avatarholder;
            this.panel_rem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel_rem.Controls.Add(this.rem_img);
            this.panel_rem.Location = new System.Drawing.Point(1, 0);
            this.panel_rem.Name = "panel_rem";
            this.panel_rem.Size = new System.Drawing.Size(118, 133);
            this.panel_rem.TabIndex = 20;
            // 
            // rem_img
            // 
            this.rem_img.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rem_img.BackColor = System.Drawing.Color.White;
            this.rem_img.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rem_img.ContextMenuStrip = this.contextMenuStrip2;
            this.rem_img.Location = new System.Drawing.Point(9, 9);
            this.rem_img.Name = "rem_img";
            this.rem_img.Size = new System.Drawing.Size(100, 100);
            this.rem_img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.rem_img.TabIndex = 19;
            this.rem_img.TabStop = false;
            this.rem_img.Click += new System.EventHandler(this.rem_img_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resmiYenileToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(142, 26);
            // 
            // resmiYenileToolStripMenuItem
            // 
            this.resmiYenileToolStripMenuItem.Name = "resmiYenileToolStripMenuItem";
            this.resmiYenileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.resmiYenileToolStripMenuItem.Text = "Resmi Yenile";
            this.resmiYenileToolStripMenuItem.Click += new System.EventHandler(this.resmiYenileToolStripMenuItem_Click);
            // 
            // panel_own
            // 
            this.panel_own.AllowDrop = true;
            this.panel_own.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_own.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.panel_own.BackgroundImage = global::server.Properties.Resources.avatarholder;
            this.panel_own.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel_own.Controls.Add(this.own_img);
            this.panel_own.Location = new System.Drawing.Point(1, 274);
            this.panel_own.Name = "panel_own";
            this.panel_own.Size = new System.Drawing.Size(118, 133);
            this.panel_own.TabIndex = 20;
            this.panel_own.DragDrop += new System.Windows.Forms.DragEventHandler(this.panel_own_DragDrop);
            this.panel_own.DragEnter += new System.Windows.Forms.DragEventHandler(this.panel_own_DragEnter);
            // 
            // own_img
            // 
            this.own_img.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.own_img.BackColor = System.Drawing.Color.White;
            this.own_img.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.own_img.ContextMenuStrip = this.contextMenuStrip1;
            this.own_img.Location = new System.Drawing.Point(9, 9);
            this.own_img.Name = "own_img";
            this.own_img.Size = new System.Drawing.Size(100, 100);
            this.own_img.TabIndex = 19;
            this.own_img.TabStop = false;
            this.own_img.Click += new System.EventHandler(this.own_img_Click);
            this.own_img.DragDrop += new System.Windows.Forms.DragEventHandler(this.own_img_DragDrop);
            this.own_img.DragEnter += new System.Windows.Forms.DragEventHandler(this.own_img_DragEnter);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.görüntüResmimiDeğiştirToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(207, 26);
            // 
            // görüntüResmimiDeğiştirToolStripMenuItem
            // 
            this.görüntüResmimiDeğiştirToolStripMenuItem.Name = "görüntüResmimiDeğiştirToolStripMenuItem";
            this.görüntüResmimiDeğiştirToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.görüntüResmimiDeğiştirToolStripMenuItem.Text = "Görüntü Resmini Değiştir";
            this.görüntüResmimiDeğiştirToolStripMenuItem.Click += new System.EventHandler(this.görüntüResmimiDeğiştirToolStripMenuItem_Click);
            // 
            // panel_split
            // 
            this.panel_split.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_split.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_split.Location = new System.Drawing.Point(9, 7);
            this.panel_split.Name = "panel_split";
            this.panel_split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // panel_split.Panel1
            // 
            this.panel_split.Panel1.Controls.Add(this.chatbox);
            this.panel_split.Panel1MinSize = 50;
            // 
            // panel_split.Panel2
            // 
            this.panel_split.Panel2.Controls.Add(this.toolStrip2);
            this.panel_split.Panel2.Controls.Add(this.sendbox);
            this.panel_split.Panel2MinSize = 30;
            this.panel_split.Size = new System.Drawing.Size(315, 408);
            this.panel_split.SplitterDistance = 287;
            this.panel_split.SplitterWidth = 1;
            this.panel_split.TabIndex = 23;
            // 
            // chatbox
            // 
            this.chatbox.AutoWordSelection = true;
            this.chatbox.BackColor = System.Drawing.Color.White;
            this.chatbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chatbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatbox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.chatbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chatbox.Location = new System.Drawing.Point(0, 0);
            this.chatbox.Name = "chatbox";
            this.chatbox.ReadOnly = true;
            this.chatbox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.chatbox.Size = new System.Drawing.Size(313, 285);
            this.chatbox.TabIndex = 3;
            this.chatbox.Text = "";
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.BackgroundImage = global::server.Properties.Resources.toolbg;
            this.toolStrip2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.titres,
            this.toolStripButton1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip2.Size = new System.Drawing.Size(313, 28);
            this.toolStrip2.TabIndex = 18;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // titres
            // 
            this.titres.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.titres.Image = global::server.Properties.Resources.titre;
            this.titres.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.titres.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.titres.Name = "titres";
            this.titres.Size = new System.Drawing.Size(35, 25);
            this.titres.Text = "Titreşim Gönder";
            this.titres.ToolTipText = "Titreşim Gönder";
            this.titres.Click += new System.EventHandler(this.titres_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::server.Properties.Resources.font;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 25);
            this.toolStripButton1.Text = "Yazı Tipi";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // sendbox
            // 
            this.sendbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sendbox.AutoWordSelection = true;
            this.sendbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sendbox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.sendbox.Location = new System.Drawing.Point(0, 30);
            this.sendbox.Name = "sendbox";
            this.sendbox.Size = new System.Drawing.Size(313, 88);
            this.sendbox.TabIndex = 1;
            this.sendbox.Text = "";
            this.sendbox.TextChanged += new System.EventHandler(this.sendbox_TextChanged);
            this.sendbox.Click += new System.EventHandler(this.sendbox_Click);
            // 
            // durum
            // 
            this.durum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.durum.ForeColor = System.Drawing.Color.DimGray;
            this.durum.Location = new System.Drawing.Point(7, 421);
            this.durum.Name = "durum";
            this.durum.Size = new System.Drawing.Size(157, 19);
            this.durum.TabIndex = 22;
            this.durum.Text = "...";
            this.durum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 40;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // resim_ac
            // 
            this.resim_ac.CheckFileExists = false;
            this.resim_ac.CheckPathExists = false;
            this.resim_ac.Filter = "Resim Dosyaları |*.jpg;*.bmp;*.png";
            this.resim_ac.FileOk += new System.ComponentModel.CancelEventHandler(this.resim_ac_FileOk);
            // 
            // yazitipi
            // 
            this.yazitipi.FontMustExist = true;
            this.yazitipi.ShowColor = true;
            this.yazitipi.Apply += new System.EventHandler(this.yazitipi_Apply);
            // 
            // dosyasec
            // 
            this.dosyasec.FileOk += new System.ComponentModel.CancelEventHandler(this.dosyasec_FileOk);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackgroundImage = global::server.Properties.Resources.toolbg;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.tb_avatarlar});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(459, 36);
            this.toolStrip1.TabIndex = 38;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStrip1_Paint);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::server.Properties.Resources.filesend;
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(109, 33);
            this.toolStripButton2.Text = "Dosya Gönder";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // tb_avatarlar
            // 
            this.tb_avatarlar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_avatarlar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb_avatarlar.Image = global::server.Properties.Resources.avatarpac;
            this.tb_avatarlar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_avatarlar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_avatarlar.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.tb_avatarlar.Name = "tb_avatarlar";
            this.tb_avatarlar.Size = new System.Drawing.Size(28, 33);
            this.tb_avatarlar.Text = "Görüntü Resmini Gizle";
            this.tb_avatarlar.Click += new System.EventHandler(this.tb_avatarlar_Click);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ChatWindow
            // 
            this.AcceptButton = this.send;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(195)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(459, 485);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 486);
            this.Name = "ChatWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sohbet - ";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.ChatWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChatWindow_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel_avatars.ResumeLayout(false);
            this.panel_rem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rem_img)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.panel_own.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.own_img)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel_split.Panel1.ResumeLayout(false);
            this.panel_split.Panel2.ResumeLayout(false);
            this.panel_split.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        public RichTextBox chatbox;
        private Button send;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton2;
        private ToolStrip toolStrip2;
        private ToolStripButton titres;
        public System.Windows.Forms.Timer timer1;
        private PictureBox own_img;
        private PictureBox rem_img;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem görüntüResmimiDeğiştirToolStripMenuItem;
        private OpenFileDialog resim_ac;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem resmiYenileToolStripMenuItem;
        private Panel panel_own;
        private Panel panel_rem;
        private ToolStripButton toolStripButton1;
        private RichTextBox sendbox;
        private FontDialog yazitipi;
        private OpenFileDialog dosyasec;
        private Label durum;
        private SplitContainer panel_split;
        private ToolStripButton tb_avatarlar;
        private Panel panel_avatars;
        private System.Windows.Forms.Timer timer2;

    }
}
