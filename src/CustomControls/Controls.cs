/*
 * The program's own thin variants of the DevExpress controls, and the shared look.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWaitForm;
using System.Drawing;

namespace CustomControls
{
    /// <summary>
    /// These subclasses add nothing and keep the base controls' behaviour.
    /// </summary>
    public class CustomPanel : PanelControl { }

    public class FlatButton : SimpleButton
    {
        /// <summary>
        /// Flat style with no border width draws the button without an outline.
        /// </summary>
        public FlatButton()
        {
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }
    }

    public class TrimComboBoxEdit : ComboBoxEdit { }

    public class CustomCheckEdit : CheckEdit { }

    public class CustomLayoutControl : LayoutControl { }

    public static class Constants
    {
        public static class AppearanceColor
        {
            /// <summary>
            /// The shared background colour for forms.
            /// </summary>
            public static readonly Color FormBackColor = Color.FromArgb(240, 243, 247);
        }
    }

    public static class WaitFormManager
    {
        public static void ShowWaitForm(string caption, ShowFormOnTopMode mode = ShowFormOnTopMode.Default)
        {
            // With no default splash screen manager, nothing is shown and the caption is not set.
            if (SplashScreenManager.Default == null)
                return;
            SplashScreenManager.Default.ShowWaitForm();
            // The caption can be set only once the wait form is showing.
            SplashScreenManager.Default.SetWaitFormCaption(caption);
        }

        public static void CloseWaitForm()
        {
            // This does nothing when there is no default manager.
            SplashScreenManager.Default?.CloseWaitForm();
        }
    }
}
