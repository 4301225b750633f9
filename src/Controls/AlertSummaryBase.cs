/*
 * Hosts an alert desktop grid that fills the pane and is reloaded, with all groups expanded,
 * whenever the pane is shown. The inherited HTML control is hidden but still wired to a hyperlink
 * handler. Its link codes open a policy alert, assign a claim and report the result in a message
 * box, or start linking an alert to a policy. When linking, RefreshHTML is passed as the callback
 * so the grid reloads afterwards.
 */
namespace IMS.Controls
{
    using System;
    using System.ComponentModel;
    using System.Dynamic;
    using System.Windows.Forms;
    using IMSCore.Entity.Controls;
    using IMSCore.PolicyAlerts.Classes;
    using IMSCore.PolicyAlerts.Controls;
    using CustomControls;
    using IMSCore.Core.Controls;
    using IMSCore.Policies;
    using IMSCore.Claims.Classes;

    public class AlertSummaryBase : SummaryPaneControl
    {
        private IContainer components = null;
        private AlertDesktopControl alertDesktopControl1;

        public AlertSummaryBase()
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
            // Expanding comes after the reload so that it applies to the groups just loaded.
            this.alertDesktopControl1.RefreshData();
            this.alertDesktopControl1.ExpandAllGroups();

        }

        #endregion
        #region Methods


        #endregion
        #region Event Handling

        private void summaryHtmlControl1_HyperlinkClicked(object sender, ReportToRTFDisplayControl.LinkEventArgs e)
        {
            // Every case parses e.Link as a GUID, so a link that is not one throws
            // FormatException, and any code not listed here is ignored.
            switch (e.Code)
            {
                case "policyalert":
                    IMSCore.PolicyAlerts.Classes.FormManager.DisplayPolicyAlert(Guid.Parse(e.Link));
                    break;
                case "claim":
                    ClaimProcessor claimProcessor = new ClaimProcessor(Guid.Empty);
                    var result = claimProcessor.AssignClaim(Guid.Parse(e.Link), Guid.Empty, false);
                    // The user sees the Description of the AssignClaim result, whether or not the
                    // assignment succeeded.
                    MessageBox.Show(result.Description, "Claim Info",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case "policyalertassign":
                    // The two assign codes differ only in the type code passed to
                    // LinkAlertToPolicy.
                    IMSCore.Policies.Classes.FormManager.LinkAlertToPolicy(Guid.Parse(e.Link), "ACTNT", new Common.Constants.RefreshCallbackDelegate(this.RefreshHTML));
                    break;
                case "claimassign":
                    IMSCore.Policies.Classes.FormManager.LinkAlertToPolicy(Guid.Parse(e.Link), "CLAIM", new Common.Constants.RefreshCallbackDelegate(this.RefreshHTML));
                    break;
            }
        }

        /// <summary>
        /// The optional value only fits the refresh callback signature and is ignored; only the
        /// grid is reloaded, not the hidden HTML control.
        /// </summary>
        public void RefreshHTML(object value = null)
        {
            this.alertDesktopControl1.RefreshData();
        }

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
            this.alertDesktopControl1 = new IMSCore.PolicyAlerts.Controls.AlertDesktopControl();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelControl)).BeginInit();
            this.mainPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // summaryHtmlControl1
            // 
            this.summaryHtmlControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.summaryHtmlControl1.Appearance.Options.UseBackColor = true;
            this.summaryHtmlControl1.Size = new System.Drawing.Size(858, 338);
            this.summaryHtmlControl1.Visible = false;
            this.summaryHtmlControl1.HyperlinkClicked += new IMSCore.Core.Controls.ReportToRTFDisplayControl.LinkEventHandler(this.summaryHtmlControl1_HyperlinkClicked);
            // 
            // mainPanelControl
            // 
            this.mainPanelControl.Controls.Add(this.alertDesktopControl1);
            this.mainPanelControl.Size = new System.Drawing.Size(858, 338);
            this.mainPanelControl.Controls.SetChildIndex(this.summaryHtmlControl1, 0);
            this.mainPanelControl.Controls.SetChildIndex(this.alertDesktopControl1, 0);
            // 
            // alertDesktopControl1
            // 
            this.alertDesktopControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alertDesktopControl1.Location = new System.Drawing.Point(0, 0);
            this.alertDesktopControl1.Name = "alertDesktopControl1";
            this.alertDesktopControl1.ParentUID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.alertDesktopControl1.Size = new System.Drawing.Size(858, 338);
            this.alertDesktopControl1.TabIndex = 1;
            // 
            // AlertSummaryBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AlertSummaryBase";
            this.Size = new System.Drawing.Size(858, 338);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelControl)).EndInit();
            this.mainPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
