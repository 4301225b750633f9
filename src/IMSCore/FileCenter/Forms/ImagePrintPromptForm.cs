/*
 * Asks where an image sent to IMS goes: Image Transfer (a new document), a new batch, or My Images.
 * Closing without OK calls the cancel callback.
 */
using System.Linq;
using System.Windows.Forms;
using static IMSCore.FileCenter.Classes.Constants;

namespace IMSCore.FileCenter.Forms
{
    public class ImagePrintPromptForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each button's Tag holds its option, which TransferOption reads and writes. Image
        /// Transfer starts checked, so one option is checked from the start.
        /// </summary>
        private readonly RadioButton[] _options =
        {
            new RadioButton { Text = "Image Transfer", Checked = true, Tag = ImageTransferOptions.ImageTransfer },
            new RadioButton { Text = "Batch", Tag = ImageTransferOptions.Batch },
            new RadioButton { Text = "My Images", Tag = ImageTransferOptions.MyImages }
        };

        public ImagePrintPromptForm()
        {
            Text = "Send the image to";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(260, 150);
            for (int i = 0; i < _options.Length; i++)
            {
                // The rows are 28 pixels apart from y = 12, which puts the three options at 12, 40
                // and 68, above the buttons at 112.
                _options[i].SetBounds(20, 12 + 28 * i, 220, 24);
                Controls.Add(_options[i]);
            }
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new System.Drawing.Rectangle(80, 112, 80, 26) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(168, 112, 80, 26) };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            // Enter acts as OK and Esc as Cancel. Both buttons set DialogResult, which closes the
            // form when it is shown with ShowDialog.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public bool RefreshOnClose { get; set; }

        public CustomControls.FMCForm.CancelCallbackDelegate CancelCallbackMethod { get; set; }

        public ImageTransferOptions TransferOption
        {
            // This reads the Tag of the checked button; First throws if no button is checked.
            get => (ImageTransferOptions)_options.First(o => o.Checked).Tag;
            // Checking one button unchecks the others, because all three share the form as their
            // container.
            set => _options.First(o => (ImageTransferOptions)o.Tag == value).Checked = true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Anything but OK counts as a cancel, including Cancel, Esc and the close box. The
            // callback runs after the base handling, once the form is closed.
            if (DialogResult != DialogResult.OK)
                CancelCallbackMethod?.Invoke();
        }
    }
}
