/*
 * Summary pane that reloads the signed-in user's appointments for today each time a module is
 * shown, and hands them to the HTML summary control.
 */
using Proxies;
using System;

namespace IMS.Controls
{
    public class AppointmentSummaryBase : IMSCore.Entity.Controls.SummaryPaneControl
    {
        private System.ComponentModel.IContainer components;

        public AppointmentSummaryBase()
        {
            InitializeComponent();
        }
        public override void ShowModule(object item)
        {
            // The query does not use the item; it only triggers a reload after the base pane has
            // handled it.
            base.ShowModule(item);
            FilterAndDisplay();
        }
        public override void FilterAndDisplay()
        {
            // The range runs from midnight to one minute before the next midnight, for example
            // 00:00 to 23:59 today.
            var appointments = ProxyManager.ThinDataServiceProxy.GetAppointmentSummary(DateTime.Today,
                DateTime.Today.AddDays(1).AddMinutes(-1), SystemShared.SystemGlobals.User.UID);
            summaryHtmlControl1.DisplayAppointments(appointments);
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
            SuspendLayout();
            // 
            // summaryHtmlControl1
            // 
            summaryHtmlControl1.Appearance.BackColor = System.Drawing.Color.White;
            summaryHtmlControl1.Appearance.Options.UseBackColor = true;
            summaryHtmlControl1.Location = new System.Drawing.Point(0, 0);
            summaryHtmlControl1.Size = new System.Drawing.Size(539, 442);
            // 
            // AppointmentSummaryBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "AppointmentSummaryBase";
            Size = new System.Drawing.Size(539, 442);
            ResumeLayout(false);
        }
    }
}
