/*
 * Shows expiration dates for the current user's default producer in the summary pane.
 * FilterAndDisplay reads the period combo (30, 60 or 90 days) and fetches matching views from the
 * thin data service. It can drop quoted entries, then sorts by expiration date in the direction
 * picked in the order combo and hands the list to the inherited HTML control. It runs when the
 * pane is shown and again on each refresh-button click. The combos and check box are read only at
 * that moment, so changing them alone does not redraw the list.
 */
namespace IMS.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using IMSCore.Entity.Controls;
    using CustomControls;
    using Entities.Policies;
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using IMSCore.Common.Classes;

    public class ExDateSummaryBase : SummaryPaneControl
    {
        private IContainer components = null;
        private CustomPanel customPanel1;
        private FlatButton flatButton1;
        private TrimComboBoxEdit trimComboBoxEdit2;
        private TrimComboBoxEdit trimComboBoxEdit1;
        private CustomCheckEdit excludeQuotedCheckEdit;

        public ExDateSummaryBase()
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
            // Without a default producer there is nothing to query, so the pane keeps whatever it
            // last displayed.
            if (!SystemShared.SystemGlobals.User.DefaultProducerUID.HasValue)
                return;

            List<ExDatesView> exDates = null;

            // The selected index picks only the day count: for example, index 1 ("60 days out")
            // sends 60, and the other arguments are the same for every period.
            switch (this.trimComboBoxEdit1.SelectedIndex)
            {
                case 0:
                    exDates = Proxies.ProxyManager.ThinDataServiceProxy.GetExDateViewsByProducer(SystemShared.SystemGlobals.User.DefaultProducerUID.Value, true, 30);
                    break;
                case 1:
                    exDates = Proxies.ProxyManager.ThinDataServiceProxy.GetExDateViewsByProducer(SystemShared.SystemGlobals.User.DefaultProducerUID.Value, true, 60);
                    break;
                case 2:
                    exDates = Proxies.ProxyManager.ThinDataServiceProxy.GetExDateViewsByProducer(SystemShared.SystemGlobals.User.DefaultProducerUID.Value, true, 90);
                    break;
            }

            // This is null when no period item is selected (index -1) or when the service returns
            // null, and the display is then left unchanged.
            if (exDates == null)
                return;

			// A null IsQuoted counts as not quoted, so those rows stay in the list.
			if (this.excludeQuotedCheckEdit.Checked)
				exDates = exDates.Where(e => !(e.IsQuoted ?? false)).ToList();

			// Any order index other than 0 or 1 skips the display call entirely.
			switch (this.trimComboBoxEdit2.SelectedIndex)
            {
                case 0:
                    this.summaryHtmlControl1.DisplayExDates(exDates.OrderBy(e => e.ExpirationDate).ToList());
                    break;
                case 1:
                    this.summaryHtmlControl1.DisplayExDates(exDates.OrderByDescending(e => e.ExpirationDate).ToList());
                    break;
            }
        }

        #endregion
        #region Methods

        #endregion
        #region Event Handling

        private void flatButton1_Click(object sender, EventArgs e)
        {
            FilterAndDisplay();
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
            this.customPanel1 = new CustomControls.CustomPanel();
            this.flatButton1 = new CustomControls.FlatButton();
            this.trimComboBoxEdit2 = new CustomControls.TrimComboBoxEdit();
            this.trimComboBoxEdit1 = new CustomControls.TrimComboBoxEdit();
            this.excludeQuotedCheckEdit = new CustomControls.CustomCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelControl)).BeginInit();
            this.mainPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customPanel1)).BeginInit();
            this.customPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trimComboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trimComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excludeQuotedCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // summaryHtmlControl1
            // 
            this.summaryHtmlControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.summaryHtmlControl1.Appearance.Options.UseBackColor = true;
            this.summaryHtmlControl1.Location = new System.Drawing.Point(0, 29);
            this.summaryHtmlControl1.Size = new System.Drawing.Size(478, 290);
            // 
            // mainPanelControl
            // 
            this.mainPanelControl.Controls.Add(this.customPanel1);
            this.mainPanelControl.Size = new System.Drawing.Size(478, 319);
            this.mainPanelControl.Controls.SetChildIndex(this.customPanel1, 0);
            this.mainPanelControl.Controls.SetChildIndex(this.summaryHtmlControl1, 0);
            // 
            // customPanel1
            // 
            this.customPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.customPanel1.Controls.Add(this.excludeQuotedCheckEdit);
            this.customPanel1.Controls.Add(this.flatButton1);
            this.customPanel1.Controls.Add(this.trimComboBoxEdit2);
            this.customPanel1.Controls.Add(this.trimComboBoxEdit1);
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.customPanel1.Location = new System.Drawing.Point(0, 0);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(478, 29);
            this.customPanel1.TabIndex = 2;
            // 
            // flatButton1
            // 
            this.flatButton1.Image = global::IMS.Properties.Resources.RefreshBlue16;
            this.flatButton1.Location = new System.Drawing.Point(316, 3);
            this.flatButton1.Name = "flatButton1";
            this.flatButton1.Size = new System.Drawing.Size(26, 23);
            this.flatButton1.TabIndex = 2;
            this.flatButton1.Click += new System.EventHandler(this.flatButton1_Click);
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
            // excludeQuotedCheckEdit
            // 
            this.excludeQuotedCheckEdit.Location = new System.Drawing.Point(216, 8);
            this.excludeQuotedCheckEdit.Name = "excludeQuotedCheckEdit";
            this.excludeQuotedCheckEdit.Properties.Caption = "Exclude Quoted";
            this.excludeQuotedCheckEdit.Size = new System.Drawing.Size(98, 15);
            this.excludeQuotedCheckEdit.TabIndex = 3;
            // 
            // ExDateSummaryBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ExDateSummaryBase";
            this.Size = new System.Drawing.Size(478, 319);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelControl)).EndInit();
            this.mainPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customPanel1)).EndInit();
            this.customPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trimComboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trimComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excludeQuotedCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
