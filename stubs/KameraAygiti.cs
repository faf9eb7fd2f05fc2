// Stand-in for the webcam capture device, which this machine does not have. It opens no hardware:
// each frame is drawn anew with the time of day on it, so frames differ over time.
using System;
using System.Drawing;

namespace server
{
    public class KameraAygiti : IDisposable
    {
        public Bitmap KareAl()
        {
            DateTime simdi = DateTime.Now;
            Bitmap kare = new Bitmap(160, 120);
            using (Graphics g = Graphics.FromImage(kare))
            {
                g.Clear(Color.FromArgb(simdi.Second * 4, 90, 160));
                g.DrawString(simdi.ToString("HH:mm:ss.f"), SystemFonts.DefaultFont, Brushes.White, 20, 50);
            }
            return kare;
        }

        public void Dispose()
        {
        }
    }
}
