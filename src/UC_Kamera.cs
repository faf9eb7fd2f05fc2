using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace server
{
    /// <summary>
    /// Webcam view. start opens the capture device and shows its frames, pause holds them, send
    /// also sends each shown frame to ip:port as &lt;0x008&gt; and its JPEG bytes.
    /// </summary>
    public class UC_Kamera : UserControl
    {
        /// <summary>
        /// ip and port must be set before send is pressed. Each frame is sent over its own
        /// connection.
        /// </summary>
        public string ip;
        public int port;
        public PictureBox rem_image;
        public Button start;
        public Button pause;
        public Button send;
        private System.Windows.Forms.Timer kare_zamanlayici;
        private System.ComponentModel.IContainer components;
        private KameraAygiti aygit;
        private bool gonderiliyor;

        public UC_Kamera()
        {
            InitializeComponent();
        }

        private void start_Click(object sender, EventArgs e)
        {
            // A device that is already open is reused, so a second start only restarts the timer.
            if (aygit == null)
            {
                aygit = new KameraAygiti();
            }
            kare_zamanlayici.Start();
        }

        private void pause_Click(object sender, EventArgs e)
        {
            kare_zamanlayici.Stop();
        }

        private void send_Click(object sender, EventArgs e)
        {
            gonderiliyor = true;
        }

        /// <summary>
        /// The next start opens a new device. The signature lets this method serve as an event
        /// handler.
        /// </summary>
        public void durdur(object sender, EventArgs e)
        {
            kare_zamanlayici.Stop();
            gonderiliyor = false;
            if (aygit != null)
            {
                aygit.Dispose();
                aygit = null;
            }
        }

        private void kare_zamanlayici_Tick(object sender, EventArgs e)
        {
            // Runs every 200 ms on the UI thread. It needs aygit, which only start sets.
            Image kare = aygit.KareAl();
            if (rem_image.Image != null)
            {
                // The previous frame is released before it is replaced, so only the shown frame
                // stays alive.
                rem_image.Image.Dispose();
            }
            rem_image.Image = kare;
            if (gonderiliyor)
            {
                MemoryStream ms = new MemoryStream();
                // These seven ASCII bytes are the code chatform reads first from every connection.
                ms.Write(Encoding.ASCII.GetBytes("<0x008>"), 0, 7);
                kare.Save(ms, ImageFormat.Jpeg);
                byte[] veri = ms.ToArray();
                // The bytes are copied out before the thread starts. The frame itself belongs to
                // rem_image and is disposed on the next tick.
                new Thread(delegate() { kare_gonder(veri); }).Start();
            }
        }

        private void kare_gonder(byte[] veri)
        {
            try
            {
                TcpClient gonder = new TcpClient();
                gonder.Connect(ip, port);
                gonder.GetStream().Write(veri, 0, veri.Length);
                // The receiver reads until the connection closes, so closing marks the end of the
                // frame. If the connection fails, the frame is dropped.
                gonder.Close();
            }
            catch (SocketException)
            {
            }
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
            this.rem_image = new System.Windows.Forms.PictureBox();
            this.start = new System.Windows.Forms.Button();
            this.pause = new System.Windows.Forms.Button();
            this.send = new System.Windows.Forms.Button();
            this.kare_zamanlayici = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.rem_image)).BeginInit();
            this.SuspendLayout();
            // 
            // rem_image
            // 
            this.rem_image.BackColor = System.Drawing.Color.White;
            this.rem_image.Location = new System.Drawing.Point(9, 6);
            this.rem_image.Name = "rem_image";
            this.rem_image.Size = new System.Drawing.Size(100, 70);
            this.rem_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.rem_image.TabStop = false;
            // 
            // start
            // 
            this.start.Location = new System.Drawing.Point(9, 78);
            this.start.Name = "start";
            this.start.Size = new System.Drawing.Size(50, 23);
            this.start.TabIndex = 0;
            this.start.Text = "Başlat";
            this.start.Click += new System.EventHandler(this.start_Click);
            // 
            // pause
            // 
            this.pause.Location = new System.Drawing.Point(59, 78);
            this.pause.Name = "pause";
            this.pause.Size = new System.Drawing.Size(50, 23);
            this.pause.TabIndex = 1;
            this.pause.Text = "Durdur";
            this.pause.Click += new System.EventHandler(this.pause_Click);
            // 
            // send
            // 
            this.send.Location = new System.Drawing.Point(9, 103);
            this.send.Name = "send";
            this.send.Size = new System.Drawing.Size(100, 23);
            this.send.TabIndex = 2;
            this.send.Text = "Gönder";
            this.send.Click += new System.EventHandler(this.send_Click);
            // 
            // kare_zamanlayici
            // 
            this.kare_zamanlayici.Interval = 200;
            this.kare_zamanlayici.Tick += new System.EventHandler(this.kare_zamanlayici_Tick);
            // 
            // UC_Kamera
            // 
            this.Controls.Add(this.rem_image);
            this.Controls.Add(this.start);
            this.Controls.Add(this.pause);
            this.Controls.Add(this.send);
            this.Name = "UC_Kamera";
            this.Size = new System.Drawing.Size(118, 133);
            ((System.ComponentModel.ISupportInitialize)(this.rem_image)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
