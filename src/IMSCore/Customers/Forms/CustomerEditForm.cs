/*
 * The edit form of a customer or prospect (a new one for Guid.Empty). Save writes the customers
 * row; the refresh callback then gets the saved customer.
 */
using CustomControls;
using Entities.Customers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IMSCore.Customers.Forms
{
    public class CustomerEditForm : FMCForm
    {
        /// <summary>
        /// Each name must be a string property of Customer, because the constructor and Save reach
        /// the properties by reflection. The order here is also the order of the editors on the
        /// form.
        /// </summary>
        private static readonly string[] Fields = { "Name", "Phone", "Email", "Address", "City", "State", "Zip" };

        private readonly Customer _customer;
        /// <summary>
        /// The keys are the names in Fields, and each box is named from its field; for example,
        /// Email gives emailTextBox.
        /// </summary>
        private readonly Dictionary<string, TextBox> _textBoxes = Fields.ToDictionary(f => f, f => new TextBox { Name = f.ToLower() + "TextBox" });
        private readonly CheckBox _prospectCheckBox = new CheckBox { Text = "Prospect", Name = "prospectCheckBox" };

        public CustomerEditForm(Guid uid)
        {
            // When no customer is found, as with Guid.Empty, a new Customer gets a fresh UID, so
            // Save has a UID to store and to announce.
            _customer = Proxies.ProxyManager.ThinDataServiceProxy.GetCustomer(uid) ?? new Customer { UID = Guid.NewGuid() };
            Text = uid == Guid.Empty ? "New Customer" : "Customer - " + _customer.Name;
            var editors = new List<Control>();
            foreach (string field in Fields)
            {
                _textBoxes[field].Text = (string)typeof(Customer).GetProperty(field).GetValue(_customer);
                editors.Add(new Label { Text = field });
                editors.Add(_textBoxes[field]);
            }
            _prospectCheckBox.Checked = _customer.IsProspect;
            // An empty label keeps the editors in label-then-editor pairs, like the fields above.
            editors.Add(new Label());
            editors.Add(_prospectCheckBox);
            BuildForm(Save, editors.ToArray());
        }

        private void Save(object sender, EventArgs e)
        {
            // Only the name is required; a blank or whitespace-only name leaves the form open and
            // writes nothing.
            if (_textBoxes["Name"].Text.Trim() == "")
            {
                MessageBox.Show("Enter the customer's name.", Text);
                return;
            }
            foreach (string field in Fields)
                typeof(Customer).GetProperty(field).SetValue(_customer, _textBoxes[field].Text.Trim());
            _customer.IsProspect = _prospectCheckBox.Checked;
            Proxies.ProxyManager.ThickDataServiceProxy.SaveCustomer(_customer);
            // The message value is the customer's UID, so a record pane that shows this customer
            // reloads when the message reaches it as a record change.
            IMSCore.Core.Shared.Globals.MessageSwitchboard.SendMessage("CUST", _customer.UID.ToString());
            SavedValue = _customer;
            Close();
        }
    }
}
