using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;

namespace server.Tests
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // Tests run in this process, so Application.StartupPath is this program's folder,
            // where Ayarlar.xml and Gelen Dosyalar are looked for.
            return NUnit.ConsoleRunner.Runner.Main(new string[] { typeof(Program).Assembly.Location, "-domain=None", "-noshadow" });
        }
    }

    /// <summary>
    /// One main window on 127.0.0.1 for all tests: a chat window opened for 127.0.0.1 talks to the
    /// same program's listener, so each message arrives in that window too.
    /// </summary>
    [TestFixture]
    public class Testler
    {
        static readonly string ayar_dosyasi = Path.Combine(Application.StartupPath, "Ayarlar.xml");
        static readonly string gelen = Path.Combine(Application.StartupPath, "Gelen Dosyalar");
        string ilk_ayarlar;
        chatform form;

        [TestFixtureSetUp]
        public void Baslat()
        {
            // The text read here is written back before each test and after the last one, since
            // tests save settings to the file.
            ilk_ayarlar = File.ReadAllText(ayar_dosyasi);
            form = new chatform();
            form.Show();
            Pompala(1000);
        }

        [TestFixtureTearDown]
        public void Bitir()
        {
            form.Close();
            File.WriteAllText(ayar_dosyasi, ilk_ayarlar);
        }

        [SetUp]
        public void Hazirla()
        {
            // Windows left open by an earlier test would otherwise be found by PencereAc and
            // AyarlariAc.
            foreach (Form o in form.OwnedForms)
            {
                o.Close();
            }
            File.WriteAllText(ayar_dosyasi, ilk_ayarlar);
            // The window keeps the settings and nick in memory, so restoring only the file would
            // leave the earlier test's values in use.
            form.AyarlarXML.Load(ayar_dosyasi);
            form.nick = form.AyarOku("Kisisel", "Nick");
            form.table.Rows.Clear();
        }

        static void Pompala(int ms)
        {
            // Messages are pumped instead of sleeping, so timers and calls marshalled from other
            // threads run during the wait.
            DateTime son = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < son)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static void Bekle(Func<bool> kosul)
        {
            // Gives up after 10 seconds. The condition is checked once more, so a condition met on
            // the last pass still counts.
            DateTime son = DateTime.Now.AddSeconds(10);
            while (!kosul() && DateTime.Now < son)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.IsTrue(kosul(), "zaman aşımı");
        }

        static T Alan<T>(object o, string ad)
        {
            // GetField gives null for a wrong name, so a typo shows up as a NullReferenceException
            // here.
            return (T)o.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void Cagir(object o, string ad, params object[] p)
        {
            // Errors thrown by the called method arrive wrapped in TargetInvocationException.
            o.GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, p);
        }

        static bool Bitti(object o, string alan)
        {
            Thread t = Alan<Thread>(o, alan);
            // A thread that was never started counts as finished.
            return t == null || !t.IsAlive;
        }

        static string Kayitli(string bolum, string ayar)
        {
            XmlDocument d = new XmlDocument();
            // Reads the file anew, not form.AyarlarXML, so the check covers what was actually
            // saved. A missing setting gives a NullReferenceException.
            d.Load(ayar_dosyasi);
            return d.SelectSingleNode("/Ayarlar/" + bolum + "/Ayar[@AyarId='" + ayar + "']").InnerText;
        }

        /// <summary>
        /// Opens the chat window for 127.0.0.1 by a double-click on its row, as a user does, and
        /// waits until its request for the peer's picture is answered.
        /// </summary>
        ChatWindow PencereAc()
        {
            form.table.Rows.Add("127.0.0.1", "Ben", "0");
            CiftTikla();
            ChatWindow w = form.f[0];
            Bekle(delegate() { return Bitti(w, "senddatathread"); });
            return w;
        }

        void CiftTikla()
        {
            Rectangle satir = Alan<ListView>(form, "kisiler").Items[0].Bounds;
            // Two clicks at 5 pixels inside the first row's bounds, so the click lands on item 0.
            Cagir(form, "kisiler_MouseDoubleClick", form, new MouseEventArgs(MouseButtons.Left, 2, satir.X + 5, satir.Y + 5, 0));
        }

        string kutu;

        /// <summary>
        /// Closes each message box, of any thread, as soon as it shows, and keeps its caption in kutu.
        /// </summary>
        System.Windows.Forms.Timer KutulariKapat()
        {
            // Reset here, so a caption left by an earlier call cannot satisfy a later assert.
            kutu = null;
            System.Windows.Forms.Timer kapat = new System.Windows.Forms.Timer();
            kapat.Interval = 100;
            kapat.Tick += delegate
            {
                // Closing a form changes OpenForms, so the loop runs over a copy.
                foreach (Form o in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (o.GetType().Name == "MessageBoxForm")
                    {
                        kutu = o.Text;
                        o.Close();
                    }
                }
            };
            kapat.Start();
            // Callers stop it, or it keeps closing boxes in later tests.
            return kapat;
        }

        Ayarlar AyarlariAc()
        {
            Alan<ToolStripMenuItem>(form, "ayarlarToolStripMenuItem").PerformClick();
            return (Ayarlar)Array.Find(form.OwnedForms, delegate(Form o) { return o is Ayarlar && o.Visible; });
        }

        static void Sayfa(Ayarlar a, string ad)
        {
            foreach (ListViewItem i in Alan<ListView>(a, "ayarlarl").Items)
            {
                // Names must match the item text exactly, Turkish letters included.
                i.Selected = i.Text == ad;
            }
        }

        [Test]
        public void CiftTiklamaSohbetiMenuAyarlariAcar()
        {
            ChatWindow w = PencereAc();
            Assert.AreSame(form, w.Owner);
            Assert.AreEqual("Sohbet - Ben", w.Text);
            Assert.AreEqual("1", form.table.Rows[0]["acik"]);
            CiftTikla();
            Assert.AreSame(w, form.f[0]);
            Ayarlar a = AyarlariAc();
            Assert.AreEqual(5, Alan<ListView>(a, "ayarlarl").Items.Count);
            Assert.AreEqual(5, Alan<ImageList>(a, "icons").Images.Count);
        }

        [Test]
        public void TamamTumSayfalarinDegisikliginiKaydeder()
        {
            Ayarlar a = AyarlariAc();
            Alan<UC_Kisisel>(a, "uc5").pc.Text = "Yeni";
            Sayfa(a, "Görünüm");
            UC_Gorunum g = Alan<UC_Gorunum>(a, "uc4");
            g.cb_simge.Checked = false;
            g.cb_oto_baslat.Checked = true;
            Sayfa(a, "Diğer");
            Alan<UC_Diger>(a, "uc2").pingtime.Value = 800;
            Alan<Button>(a, "tamam").PerformClick();
            Assert.AreEqual("Yeni", Kayitli("Kisisel", "Nick"));
            Assert.AreEqual("Hayır", Kayitli("Gorunum", "BildirimSimgesi"));
            Assert.AreEqual("800", Kayitli("Baglanti", "PingTimeOut"));
            Assert.AreEqual("Yeni", form.nick);
            Assert.IsFalse(form.ikon.Visible);
            // The autorun value is removed at once. False keeps DeleteValue from throwing if the
            // value is absent.
            Assert.IsNotNull(form.autorunkey.GetValue("NetManager"));
            form.autorunkey.DeleteValue("NetManager", false);
        }

        [Test]
        public void IptalHicbirSeyKaydetmez()
        {
            Ayarlar a = AyarlariAc();
            Alan<UC_Kisisel>(a, "uc5").pc.Text = "Yeni";
            Sayfa(a, "Güvenlik");
            Alan<UC_Guvenlik>(a, "uc3").ayargrup.Items["DosyaKabul"].Checked = false;
            Alan<Button>(a, "iptal").PerformClick();
            Assert.AreEqual(ilk_ayarlar, File.ReadAllText(ayar_dosyasi));
            // Misafir is the nick in the restored Ayarlar.xml.
            Assert.AreEqual("Misafir", form.nick);
        }

        [Test]
        public void GuvenlikIsaretleriBaskaSayfadanDaKaydedilir()
        {
            Ayarlar a = AyarlariAc();
            Sayfa(a, "Güvenlik");
            ListView grup = Alan<UC_Guvenlik>(a, "uc3").ayargrup;
            Assert.IsTrue(grup.Items["DosyaKabul"].Checked);
            grup.Items["DosyaKabul"].Checked = false;
            // Another page is shown before Tamam, so the security flags must be saved even when
            // their page is hidden.
            Sayfa(a, "Kişisel");
            Alan<Button>(a, "tamam").PerformClick();
            Assert.AreEqual("Hayır", Kayitli("Guvenlik", "DosyaKabul"));
            Assert.AreEqual("Evet", Kayitli("Guvenlik", "ResimPaylas"));
            // The dialog leaves Ayarlar.xml closed.
            new FileStream(ayar_dosyasi, FileMode.Open, FileAccess.Read, FileShare.None).Close();
            a = AyarlariAc();
            Sayfa(a, "Güvenlik");
            Assert.IsFalse(Alan<UC_Guvenlik>(a, "uc3").ayargrup.Items["DosyaKabul"].Checked);
        }

        [Test]
        public void MesajKarsiPencereyeUlasir()
        {
            ChatWindow w = PencereAc();
            Alan<RichTextBox>(w, "sendbox").Text = "merhaba";
            Alan<Button>(w, "send").PerformClick();
            // Three parts means "merhaba" appears twice: once as sent and once as received through
            // the listener.
            Bekle(delegate() { return w.chatbox.Text.Split(new string[] { "merhaba" }, StringSplitOptions.None).Length == 3; });
            StringAssert.Contains("Misafir:", w.chatbox.Text);

            // Two messages sent one right after the other, as send does, both arrive, each once.
            RichTextBox sendbox = Alan<RichTextBox>(w, "sendbox");
            sendbox.Text = "bir";
            // Rtf follows the current text, so the first message is built before the text becomes
            // "iki".
            string bir = "<0x000>~Misafir~" + sendbox.Rtf;
            sendbox.Text = "iki";
            w.veri_gonder(bir, w.ip);
            w.veri_gonder("<0x000>~Misafir~" + sendbox.Rtf, w.ip);
            Pompala(1000);
            // Two parts means the text appears exactly once.
            Assert.AreEqual(2, w.chatbox.Text.Split(new string[] { "bir" }, StringSplitOptions.None).Length);
            Assert.AreEqual(2, w.chatbox.Text.Split(new string[] { "iki" }, StringSplitOptions.None).Length);
        }

        [Test]
        public void TitresimKarsiPencereyiSallar()
        {
            ChatWindow w = PencereAc();
            Alan<ToolStripButton>(w, "titres").PerformClick();
            Bekle(delegate() { return w.chatbox.Text.Contains("Misafir size bir titreşim gönderdi."); });
            Assert.IsTrue(w.timer1.Enabled);

            // To a peer that is not running: the user is told and Gunluk.txt keeps the error.
            string gunluk = Path.Combine(Application.StartupPath, "Gunluk.txt");
            File.Delete(gunluk);
            // Nothing listens on this address here, so the nudge cannot be delivered.
            w.ip = "127.0.0.9";
            System.Windows.Forms.Timer kapat = KutulariKapat();
            Alan<ToolStripButton>(w, "titres").PerformClick();
            // The log file is awaited because the message box may already be gone.
            Bekle(delegate() { return File.Exists(gunluk); });
            kapat.Stop();
            Assert.IsNotNull(kutu);
        }

        [Test]
        public void DosyaYalnizcaKabulEdilinceKaydedilir()
        {
            string kaynak = Path.Combine(Path.GetTempPath(), "gonderilen.txt");
            string hedef = Path.Combine(gelen, "gonderilen.txt");
            File.WriteAllText(kaynak, "dosya içeriği");
            File.Delete(hedef);
            ChatWindow w = PencereAc();
            OpenFileDialog dosyasec = Alan<OpenFileDialog>(w, "dosyasec");
            dosyasec.FileName = kaynak;
            Cagir(w, "dosyasec_FileOk", w, new CancelEventArgs());
            Bekle(delegate() { return w.chatbox.Text.Contains("Dosya alındı: gonderilen.txt"); });
            Assert.AreEqual("dosya içeriği", File.ReadAllText(hedef));

            // A file sent while a larger one is still on its way: both arrive whole.
            byte[] buyuk = new byte[64 << 20];
            new Random(1).NextBytes(buyuk);
            string buyuk_kaynak = Path.Combine(Path.GetTempPath(), "buyuk.bin");
            File.WriteAllBytes(buyuk_kaynak, buyuk);
            // Deleted first, so File.Exists in the wait below means the small file arrived again.
            File.Delete(hedef);
            dosyasec.FileName = buyuk_kaynak;
            Cagir(w, "dosyasec_FileOk", w, new CancelEventArgs());
            Pompala(50);
            dosyasec.FileName = kaynak;
            Cagir(w, "dosyasec_FileOk", w, new CancelEventArgs());
            Bekle(delegate() { return w.chatbox.Text.Contains("Dosya alındı: buyuk.bin") && File.Exists(hedef); });
            Assert.AreEqual("dosya içeriği", File.ReadAllText(hedef));
            Assert.AreEqual(Convert.ToBase64String(buyuk), Convert.ToBase64String(File.ReadAllBytes(Path.Combine(gelen, "buyuk.bin"))));
            File.Delete(buyuk_kaynak);
            File.Delete(Path.Combine(gelen, "buyuk.bin"));

            File.Delete(hedef);
            form.AyarKaydet("Guvenlik", "DosyaKabul", "Hayır");
            Cagir(w, "dosyasec_FileOk", w, new CancelEventArgs());
            Bekle(delegate() { return Bitti(w, "sendfile"); });
            // The extra 500 ms leaves time for a file that should not arrive.
            Pompala(500);
            Assert.IsFalse(File.Exists(hedef));

            // A peer that drops the connection mid-file: the user is told, the file is let go.
            File.WriteAllBytes(kaynak, new byte[16 << 20]);
            // Start alone queues the incoming connection. AcceptSocket then takes it from the
            // queue.
            TcpListener es = new TcpListener(IPAddress.Parse("127.0.0.9"), form.port);
            es.Start();
            w.ip = "127.0.0.9";
            Cagir(w, "dosyasec_FileOk", w, new CancelEventArgs());
            Socket kesen = es.AcceptSocket();
            // A zero linger time makes Close reset the connection, so the sender's writes fail
            // instead of ending normally.
            kesen.LingerState = new LingerOption(true, 0);
            kesen.Close();
            es.Stop();
            System.Windows.Forms.Timer kapat = KutulariKapat();
            Bekle(delegate() { return Bitti(w, "sendfile"); });
            kapat.Stop();
            Assert.IsNotNull(kutu);
            // Opening with FileShare.None succeeds only once the sender has closed the source
            // file.
            new FileStream(kaynak, FileMode.Open, FileAccess.Read, FileShare.None).Close();
        }

        [Test]
        public void OturumAcmaAdiBildirirVeYeniKisiyeYanitlar()
        {
            form.table.Rows.Add("127.0.0.1", "eski", "0");
            form.nick = "Ali";
            // The row's address is this program's own, so the login arrives here and renames
            // "eski" to "Ali".
            form.oturumac();
            Bekle(delegate() { return (string)form.table.Rows[0]["nick"] == "Ali"; });

            // An unknown sender is added with its nick and answered with the own login.
            form.table.Rows.Clear();
            TcpClient istemci = new TcpClient("127.0.0.1", form.port);
            byte[] b = Encoding.UTF8.GetBytes("<0x002>~Veli~");
            istemci.GetStream().Write(b, 0, b.Length);
            istemci.Close();
            // The sender is first added as Veli. The nick then reads Ali only after the login sent
            // in reply has come back to this program.
            Bekle(delegate() { return form.table.Rows.Count == 1 && (string)form.table.Rows[0]["nick"] == "Ali"; });
        }

        [Test]
        public void TaramaYanitVereniEklerKendiniAtlar()
        {
            TcpListener es = new TcpListener(IPAddress.Parse("127.0.0.9"), form.port);
            es.Start();
            try
            {
                form.tara();
            }
            finally
            {
                // Stopped in finally, so the port is freed even if the scan throws.
                es.Stop();
            }
            Pompala(300);
            Assert.AreEqual(1, form.table.Rows.Count);
            Assert.AreEqual("127.0.0.9", form.table.Rows[0]["ip"]);
            // A peer found by scanning has its address as its nick.
            Assert.AreEqual("127.0.0.9", form.table.Rows[0]["nick"]);
        }

        [Test]
        public void ResimDegisikligiKucukResmiKaydeder()
        {
            string kaynak = Path.Combine(Path.GetTempPath(), "resim.png");
            new Bitmap(200, 100).Save(kaynak, ImageFormat.Png);
            string bozuk = Path.Combine(Path.GetTempPath(), "bozuk.png");
            File.WriteAllText(bozuk, "resim değil");
            ChatWindow w = PencereAc();
            // The message box for a file that is no image is closed as soon as it shows.
            System.Windows.Forms.Timer kapat = KutulariKapat();
            Cagir(w, "panel_own_DragDrop", w, new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { bozuk }), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            // The box opens modally inside the call, and the timer closes it during that modal
            // loop, so the timer can be stopped now.
            kapat.Stop();
            Assert.AreEqual("Geçersiz Görüntü Resmi", kutu);
            Assert.AreEqual("", Kayitli("Kisisel", "Goruntu"));

            DataObject veri = new DataObject(DataFormats.FileDrop, new string[] { kaynak });
            Cagir(w, "panel_own_DragDrop", w, new DragEventArgs(veri, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            Assert.AreEqual("resim.png", Kayitli("Kisisel", "Goruntu"));
            using (Image im = Image.FromFile(form.dizin_avatar + "resim.png"))
            {
                // 200×100 is stored as 100×50, which is half size with the same proportions.
                Assert.AreEqual(new Size(100, 50), im.Size);
            }
            Assert.AreEqual(new Size(100, 50), Alan<PictureBox>(w, "own_img").Image.Size);
        }

        [Test]
        public void ResimIstegiYalnizcaPaylasilincaYanitlanir()
        {
            new Bitmap(10, 10).Save(form.dizin_avatar + "istek.png", ImageFormat.Png);
            form.AyarKaydet("Kisisel", "Goruntu", "istek.png");
            // While sharing is off, the request goes unanswered and rem_img stays empty.
            form.AyarKaydet("Guvenlik", "ResimPaylas", "Hayır");
            ChatWindow w = PencereAc();
            PictureBox rem_img = Alan<PictureBox>(w, "rem_img");
            Assert.IsNull(rem_img.Image);

            form.AyarKaydet("Guvenlik", "ResimPaylas", "Evet");
            // A nudge sent just before does not take the picture's answer.
            Alan<ToolStripButton>(w, "titres").PerformClick();
            Alan<ToolStripMenuItem>(w, "resmiYenileToolStripMenuItem").PerformClick();
            Bekle(delegate() { return rem_img.Image != null; });
            Assert.AreEqual("Görüntü resmi güncellendi.", Alan<Label>(w, "durum").Text);
        }

        [Test]
        public void KameraKareleriPencereyeJpegOlarakUlasir()
        {
            ChatWindow w = PencereAc();
            Cagir(w, "own_img_Click", w, EventArgs.Empty);
            UC_Kamera kamera = Alan<UC_Kamera>(w, "webcam");
            kamera.start.PerformClick();
            kamera.send.PerformClick();
            Cagir(w, "rem_img_Click", w, EventArgs.Empty);
            PictureBox uzak = Alan<UC_Kamera>(w, "rem_webcam").rem_image;
            Bekle(delegate() { return uzak.Image != null; });
            Assert.IsTrue(uzak.Image.RawFormat.Equals(ImageFormat.Jpeg));
        }
    }
}
