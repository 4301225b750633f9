/*
 * The reads and writes of notes.
 */
using Entities.Notes;
using System.Linq;

namespace Proxies
{
    public partial class ThinDataService
    {
        /// <summary>A new note for a call from that number, with the customer whose phone has the same
        /// digits (the last ten, so a leading country code does not matter), if there is one.</summary>
        public Note NewCallNote(string phone)
        {
            string digits = new string(phone.Where(char.IsDigit).ToArray());
            var note = Query<Note>(@"SELECT uid AS customeruid, name AS customername FROM customers
                WHERE @p0 <> '' AND right(regexp_replace(coalesce(phone, ''), '\D', '', 'g'), 10) = right(@p0, 10)
                ORDER BY name LIMIT 1", digits).FirstOrDefault() ?? new Note();
            note.Phone = phone;
            return note;
        }
    }

    public partial class ThickDataService
    {
        public void SaveNote(Note note)
        {
            Save("notes", note);
        }
    }
}
