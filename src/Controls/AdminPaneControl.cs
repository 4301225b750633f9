/*
 * Shows one admin screen at a time by swapping the only child of a docked panel. ShowControl will
 * not switch while the current frame desktop reports a live frame: it warns the user and returns
 * false. Otherwise it replaces the child, remembers it as the desktop to guard, and calls Display
 * on user desktops. ShowEmptyControl puts in a captioned placeholder without that check.
 */
using AdminLib.Users.Controls;
using CustomControls;
using DevExpress.XtraEditors;
using IMSCore.Core.Controls;
using System.Windows.Forms;

namespace IMS.Controls
{
    public class AdminPaneControl : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private PanelControl mainPanelControl;

        /// <summary>
        /// The last control passed to ShowControl if it was a BaseFrameDesktopControl, otherwise
        /// null; only this reference is checked for unsaved edits.
        /// </summary>
        private BaseFrameDesktopControl Desktop { get; set; }
        public AdminPaneControl()
        {
            InitializeComponent();
        }

        public bool ShowControl(Control control)
        {
            if (Desktop != null && Desktop.IsFrameLive)
            {
                MessageBox.Show("You are currently in edit mode. Please save or cancel.",
                    "Admin Warning.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A control that is not a frame desktop sets this to null, so the next switch is not
            // blocked.
            Desktop = control as BaseFrameDesktopControl;
            mainPanelControl.Controls.Clear();
            mainPanelControl.Controls.Add(control);
            control.Dock = DockStyle.Fill;
            // Display runs only for user desktops, after the control is docked in the panel.
            var userControl = control as UserDesktopControl;
            if (userControl != null)
            {
                userControl.Display();
            }
            return true;
        }

        public bool ShowEmptyControl(string caption, string subcaption)
        {
            var control = new EmptyScreenControl();
            control.Caption = caption;
            control.SubCaption = subcaption;
            // Desktop is left unchanged here, so a desktop shown earlier is still checked by the
            // next ShowControl.
            mainPanelControl.Controls.Clear();
            mainPanelControl.Controls.Add(control);
            control.Dock = DockStyle.Fill;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            mainPanelControl = new PanelControl();
            ((System.ComponentModel.ISupportInitialize)mainPanelControl).BeginInit();
            SuspendLayout();
            // 
            // mainPanelControl
            // 
            mainPanelControl.Dock = DockStyle.Fill;
            mainPanelControl.Location = new System.Drawing.Point(0, 0);
            mainPanelControl.Name = "mainPanelControl";
            mainPanelControl.Size = new System.Drawing.Size(387, 323);
            mainPanelControl.TabIndex = 1;
            // 
            // AdminPaneControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanelControl);
            DoubleBuffered = true;
            Name = "AdminPaneControl";
            Size = new System.Drawing.Size(387, 323);
            ((System.ComponentModel.ISupportInitialize)mainPanelControl).EndInit();
            ResumeLayout(false);
        }
    }
}
