/*
 * Shows partners through the inherited HTML control each time the pane is shown. No filter or
 * argument is passed, so what gets listed is up to that control.
 */
namespace IMS.Controls
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using IMSCore.Common.Classes;
    using IMSCore.Entity.Controls;

    public class PartnersSummaryBase : SummaryPaneControl
    {
        private IContainer components = null;

        public PartnersSummaryBase()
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
            this.summaryHtmlControl1.DisplayPartners();
        }

        #endregion
        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// This only creates the container that Dispose releases; the pane's visible content comes
        /// from the base class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
