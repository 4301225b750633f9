/*
 * Opens the customer forms.
 */
using System;

namespace IMSCore.Customers.Classes
{
    public static class FormManager
    {
        /// <summary>Opens the customer's edit form (Guid.Empty: a new customer); the callback gets the saved customer.</summary>
        public static void EditCustomer(Guid uid, global::Common.Constants.RefreshCallbackDelegate callback)
        {
            new Forms.CustomerEditForm(uid) { RefreshCallback = callback }.Show();
        }
    }
}
