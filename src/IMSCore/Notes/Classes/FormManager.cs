/*
 * Opens the note forms.
 */
namespace IMSCore.Notes.Classes
{
    public static class FormManager
    {
        /// <summary>Opens a note for an incoming call from that number.</summary>
        public static void NewCloudPhoneNote(string phone)
        {
            new Forms.CloudPhoneNoteForm(phone).Show();
        }
    }
}
