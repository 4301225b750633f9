/*
 * The splash shown while IMS starts, and the wait form that UpdateManager.ShowWaitForm shows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IMS
{
    /// <summary>
    /// A fixed 360 by 160 splash whose only content is a centred title label filling it.
    /// </summary>
    public class SplashScreen1 : DevExpress.XtraSplashScreen.SplashScreen
    {
        public SplashScreen1()
        {
            Size = new Size(360, 160);
            BackColor = Color.FromArgb(43, 87, 154);
            Controls.Add(new Label
            {
                Text = "IMS 4",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                Font = new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold)
            });
        }
    }

    /// <summary>
    /// The caption label is the only control on this form, so it holds the form's only text.
    /// </summary>
    public class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        private readonly Label _captionLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Please Wait" };

        public WaitForm1()
        {
            Size = new Size(300, 70);
            Controls.Add(_captionLabel);
        }

        public override void SetCaption(string caption)
        {
            // The base call keeps the wait form's own caption, and the label copies the same text
            // so that the new caption is visible.
            base.SetCaption(caption);
            _captionLabel.Text = caption;
        }
    }
}
