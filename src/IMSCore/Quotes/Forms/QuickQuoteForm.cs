/*
 * The quick quote form: customer, line, carrier and premium. Save stores a policies row marked as
 * quoted and hands the quote to the refresh callback; Edit Customer opens the chosen customer (or
 * a new one) through RaterShared; Cancel stores nothing.
 */
using CustomControls;
using Entities.Customers;
using Entities.Quotes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace IMSCore.Quotes.Forms
{
    /// <summary>
    /// Save leaves SavedValue unset and the form open when the customer, line or carrier is
    /// missing; Cancel is not handled here and stores nothing.
    /// </summary>
    public class QuickQuoteForm : FMCForm
    {
        private readonly ComboBox _customerComboBox = new ComboBox { Name = "customerComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _lineComboBox = new ComboBox { Name = "lineComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _carrierComboBox = new ComboBox { Name = "carrierComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Premium runs from NumericUpDown's default minimum of 0 up to 10,000,000, in cents, so a
        /// quote of 0.00 is accepted.
        /// </summary>
        private readonly NumericUpDown _premiumEdit = new NumericUpDown { Name = "premiumEdit", Maximum = 10000000, DecimalPlaces = 2, ThousandsSeparator = true };
        private readonly Button _editCustomerButton = new Button { Name = "editCustomerButton", Text = "Edit Customer" };

        public QuickQuoteForm()
        {
            Text = "Quick Quote";
            // With no earlier choice, LoadCustomers falls back to the first customer in name
            // order.
            LoadCustomers(Guid.Empty);
            _lineComboBox.DataSource = Proxies.ProxyManager.ThinDataServiceProxy.GetNamedRecords("lines");
            _carrierComboBox.DataSource = Proxies.ProxyManager.ThinDataServiceProxy.GetNamedRecords("carriers");
            // Passes the chosen customer's UID, or Guid.Empty when none is chosen. The callback
            // casts its argument to Customer, then reloads the list so a new or renamed customer
            // appears and is selected.
            _editCustomerButton.Click += (s, e) => Raters.Classes.RaterShared.RaterCustomerEditForm(Chosen(_customerComboBox),
                saved => LoadCustomers(((Customer)saved).UID));
            BuildForm(Save, new Label { Text = "Customer" }, _customerComboBox, new Label(), _editCustomerButton,
                new Label { Text = "Line" }, _lineComboBox, new Label { Text = "Carrier" }, _carrierComboBox,
                new Label { Text = "Premium" }, _premiumEdit);
        }

        /// <summary>
        /// Gives the UID of the selected NamedRecord, or Guid.Empty when nothing is selected; Save
        /// reads Guid.Empty as "not chosen".
        /// </summary>
        private static Guid Chosen(ComboBox comboBox) => (comboBox.SelectedItem as NamedRecord)?.UID ?? Guid.Empty;

        private void LoadCustomers(Guid selectedUID)
        {
            var customers = Proxies.ProxyManager.ThinDataServiceProxy.GetNamedRecords("customers");
            _customerComboBox.DataSource = customers;
            // Keeps the customer whose UID matches, else the first one; an empty list leaves no
            // selection.
            _customerComboBox.SelectedItem = customers.FirstOrDefault(c => c.UID == selectedUID) ?? customers.FirstOrDefault();
        }

        private void Save(object sender, EventArgs e)
        {
            var quote = new Quote { UID = Guid.NewGuid(), CustomerUID = Chosen(_customerComboBox), LineUID = Chosen(_lineComboBox),
                CarrierUID = Chosen(_carrierComboBox), Premium = _premiumEdit.Value };
            // All three choices are required, but the premium is not checked.
            if (quote.CustomerUID == Guid.Empty || quote.LineUID == Guid.Empty || quote.CarrierUID == Guid.Empty)
            {
                MessageBox.Show("Choose the customer, line and carrier of the quote.", Text);
                return;
            }
            // The fresh UID makes the upsert in SaveQuote insert a new policies row. SavedValue is
            // set only after the save returns, so a failed save leaves the form open with nothing
            // handed back.
            Proxies.ProxyManager.ThickDataServiceProxy.SaveQuote(quote);
            SavedValue = quote;
            Close();
        }
    }
}
