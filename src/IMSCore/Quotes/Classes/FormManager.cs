/*
 * Opens the quote forms.
 */
namespace IMSCore.Quotes.Classes
{
    public static class FormManager
    {
        /// <summary>Opens a quick quote form; the callback gets the saved quote.</summary>
        public static void NewQuote(global::Common.Constants.RefreshCallbackDelegate callback)
        {
            new Forms.QuickQuoteForm { RefreshCallback = callback }.Show();
        }
    }
}
