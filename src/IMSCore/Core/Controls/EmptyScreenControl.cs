/*
 * A placeholder screen with a big caption and a smaller sub-caption under it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IMSCore.Core.Controls
{
    public class EmptyScreenControl : UserControl
    {
        /// <summary>
        /// The caption is aligned to the bottom of its label and the sub-caption to the top of its
        /// own, so the two texts meet near where the labels touch.
        /// </summary>
        private readonly Label _captionLabel = new Label { Dock = DockStyle.Top, Height = 90, TextAlign = ContentAlignment.BottomCenter, Name = "captionLabel" };
        private readonly Label _subCaptionLabel = new Label { Dock = DockStyle.Top, Height = 80, TextAlign = ContentAlignment.TopCenter, Name = "subCaptionLabel" };

        public EmptyScreenControl()
        {
            _captionLabel.Font = new Font(Font.FontFamily, 20f, FontStyle.Bold);
            _subCaptionLabel.Font = new Font(Font.FontFamily, 11f);
            // The top padding of 80 pushes both labels down from the control's upper edge.
            Padding = new Padding(20, 80, 20, 0);
            // The sub-caption is added first and the caption last; with both docked Top, the last
            // added is docked first, so the caption ends up above.
            Controls.Add(_subCaptionLabel);
            Controls.Add(_captionLabel);
        }

        public string Caption { get => _captionLabel.Text; set => _captionLabel.Text = value; }

        public string SubCaption { get => _subCaptionLabel.Text; set => _subCaptionLabel.Text = value; }
    }
}
