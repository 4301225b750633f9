/*
 * The Customers / Prospects pane: the search in its navigation group, and the chosen customer's
 * details and policies, with Edit opening the customer's edit form.
 */
using System.Windows.Forms;

namespace IMSCore.Customers.Controls
{
    public class CustomerSearchControl : RecordSearchControl
    {
        public CustomerSearchControl() : base("customers") { }
    }

    public class CustomerPaneControl : RecordPaneControl
    {
        private readonly Button _editButton = new Button { Text = "Edit", Dock = DockStyle.Right, Width = 80, Enabled = false };

        public CustomerPaneControl()
            : base("Search for a customer on the left.", Proxies.ProxyManager.ThinDataServiceProxy.GetCustomerDetails,
                  "Policies", Proxies.ProxyManager.ThinDataServiceProxy.GetCustomerPolicies)
        {
            _editButton.Font = Font;
            captionLabel.Controls.Add(_editButton);
            _editButton.Click += (s, e) => Classes.FormManager.EditCustomer(CurrentUID, saved => Display(CurrentUID, true));
        }

        public override void Display(System.Guid uid, bool reload)
        {
            base.Display(uid, reload);
            _editButton.Enabled = uid != System.Guid.Empty;
        }
    }
}
