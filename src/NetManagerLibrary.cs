using System;
using System.IO;
using System.Windows.Forms;

namespace NetManagerDLL
{
    /// <summary>
    /// Shared helpers of the program: the log file and the message boxes.
    /// </summary>
    public class NetManagerLibrary
    {
        /// <summary>
        /// Appends a dated line to Gunluk.txt in the program's folder.
        /// </summary>
        public void Gunlukle(string mesaj, string ayrinti)
        {
            // The file is created on the first call. mesaj and ayrinti are joined with no space
            // between them, and the date uses the current culture's format.
            File.AppendAllText(Path.Combine(Application.StartupPath, "Gunluk.txt"), DateTime.Now + " " + mesaj + ayrinti + Environment.NewLine);
        }

        /// <summary>
        /// Shows a message box; bilgi is true for information and false for an error.
        /// </summary>
        public void Message(string baslik, string mesaj, string ayrinti, bool bilgi)
        {
            // ayrinti goes on its own line below mesaj.
            MessageBox.Show(mesaj + Environment.NewLine + ayrinti, baslik, MessageBoxButtons.OK, bilgi ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }
    }
}
