/*
 * What the raters and quote forms share with the program: the form that edits a customer.
 */
using System;

namespace Raters.Classes
{
    public static class RaterShared
    {
        /// <summary>Opens the edit form of the customer (Guid.Empty: a new one); the callback gets the saved customer.</summary>
        public static Action<Guid, Common.Constants.RefreshCallbackDelegate> RaterCustomerEditForm { get; set; }
    }
}
