/*
 * Lists upcoming renewals across all of the user's agencies. FilterAndDisplay maps the period
 * combo to a 30, 60 or 90 day window and fetches policy views from the thin data service. It then
 * sorts them by expiration date in the chosen direction and passes them to the inherited HTML
 * control. It runs on ShowModule and on the refresh button. Unlike the expiration-date pane, it
 * needs no default producer and has no quoted filter.
 */
namespace IMS.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Entities;
    using IMSCore.Common.Classes;
    using IMSCore.Entity.Controls;
    using CustomControls;
    using System.Collections.Generic;

    public class UpcomingRenewalSummaryBase : SummaryPaneControl
    {
        private IContainer components = null;
        private CustomPanel customPanel1;
        private FlatButton flatButton1;
        private TrimComboBoxEdit trimComboBoxEdit2;
        private TrimComboBoxEdit trimComboBoxEdit1;

        public UpcomingRenewalSummaryBase()
        {
            InitializeComponent();
        }

        #region Overrides

        public override void ShowModule(object item)
        {
            base.ShowModule(item);

            FilterAndDisplay();
        }

        public override void FilterAndDisplay()
        {
            List<PoliciesView> policies = null;

            switch (this.trimComboBoxEdit1.SelectedIndex)
            {
                case 0:
                    // The first argument is always 0 and the second is the period, so index 2 ("90
                    // days out") sends 0 and 90; the agency set is copied to a new list on every
                    // call.
                    policies = Proxies.ProxyManager.ThinDataServiceProxy.GetUpcomingRenewals(0, 30, SystemShared.SystemGlobals.User.Agencies.ToList());
                    break;
                case 1:
                    policies = Proxies.ProxyManager.ThinDataServiceProxy.GetUpcomingRenewals(0, 60, SystemShared.SystemGlobals.User.Agencies.ToList());
                    break;
                case 2:
                    policies = Proxies.ProxyManager.ThinDataServiceProxy.GetUpcomingRenewals(0, 90, SystemShared.SystemGlobals.User.Agencies.ToList());
                    break;
            }

            // This is null when no period item is selected or the service returns null, and the
            // previous display then stays.
            if (policies == null)
                return;

            // Any order index other than 0 or 1 leaves the display unchanged.
            switch (this.trimComboBoxEdit2.SelectedIndex)
            {
                case 0:
                    this.summaryHtmlControl1.DisplayUpcomingRenewals(policies.OrderBy(p => p.ExpirationDate).ToList());
                    break;
                case 1:
                    this.summaryHtmlControl1.DisplayUpcomingRenewals(policies.OrderByDescending(p => p.ExpirationDate).ToList());
                    break;
            }
        }

        private void flatButton1_Click(object sender, EventArgs e)
        {
            FilterAndDisplay();
        }

        #endregion
        #region Methods


        #endregion
        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.customPanel1 = new CustomControls.CustomPanel();
            this.trimComboBoxEdit1 = new CustomControls.TrimComboBoxEdit();
            this.trimComboBoxEdit2 = new CustomControls.TrimComboBoxEdit();
            this.flatButton1 = new CustomControls.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelControl)).BeginInit();
            this.mainPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customPanel1)).BeginInit();
            this.customPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trimComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trimComboBoxEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // summaryHtmlControl1
            // 
            this.summaryHtmlControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.summaryHtmlControl1.Appearance.Options.UseBackColor = true;
            this.summaryHtmlControl1.Location = new System.Drawing.Point(0, 29);
            this.summaryHtmlControl1.Size = new System.Drawing.Size(364, 290);
            // 
            // mainPanelControl
            // 
            this.mainPanelControl.Controls.Add(this.customPanel1);
            this.mainPanelControl.Controls.SetChildIndex(this.customPanel1, 0);
            this.mainPanelControl.Controls.SetChildIndex(this.summaryHtmlControl1, 0);
            // 
            // customPanel1
            // 
            this.customPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.customPanel1.Controls.Add(this.flatButton1);
            this.customPanel1.Controls.Add(this.trimComboBoxEdit2);
            this.customPanel1.Controls.Add(this.trimComboBoxEdit1);
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.customPanel1.Location = new System.Drawing.Point(0, 0);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(364, 29);
            this.customPanel1.TabIndex = 1;
            // 
            // trimComboBoxEdit1
            // 
            this.trimComboBoxEdit1.EditValue = "30 days out";
            this.trimComboBoxEdit1.Location = new System.Drawing.Point(4, 4);
            this.trimComboBoxEdit1.Name = "trimComboBoxEdit1";
            this.trimComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.trimComboBoxEdit1.Properties.Items.AddRange(new object[] {
            "30 days out",
            "60 days out",
            "90 days out"});
            this.trimComboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.trimComboBoxEdit1.Size = new System.Drawing.Size(100, 20);
            this.trimComboBoxEdit1.TabIndex = 0;
            // 
            // trimComboBoxEdit2
            // 
            this.trimComboBoxEdit2.EditValue = "Ascending";
            this.trimComboBoxEdit2.Location = new System.Drawing.Point(110, 4);
            this.trimComboBoxEdit2.Name = "trimComboBoxEdit2";
            this.trimComboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.trimComboBoxEdit2.Properties.Items.AddRange(new object[] {
            "Ascending",
            "Descending"});
            this.trimComboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.trimComboBoxEdit2.Size = new System.Drawing.Size(100, 20);
            this.trimComboBoxEdit2.TabIndex = 1;
            // 
            // flatButton1
            // 
            this.flatButton1.Image = global::IMS.Properties.Resources.RefreshBlue16;
            this.flatButton1.Location = new System.Drawing.Point(216, 3);
            this.flatButton1.Name = "flatButton1";
            this.flatButton1.Size = new System.Drawing.Size(26, 23);
            this.flatButton1.TabIndex = 2;
            this.flatButton1.Click += new System.EventHandler(this.flatButton1_Click);
            // 
            // UpcomingRenewalSummaryBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UpcomingRenewalSummaryBase";
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelControl)).EndInit();
            this.mainPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customPanel1)).EndInit();
            this.customPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trimComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trimComboBoxEdit2.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
