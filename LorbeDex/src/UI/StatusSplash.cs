using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LorbeDex.UI
{
    /// <summary>
    /// Borderless picture shown while the active configuration stops (Spanish picture under the
    /// Spanish interface).
    /// </summary>
    public class StatusSplash : Form
    {
        public StatusSplash()
        {
            Bitmap image = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es"
                ? Properties.Resources.StatusSplashES
                : Properties.Resources.StatusSplash;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackgroundImage = image;
            BackgroundImageLayout = ImageLayout.Stretch;
            if (image != null)
                ClientSize = image.Size;
        }
    }
}
