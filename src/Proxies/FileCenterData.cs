/*
 * The File Center's reads and writes: documents of customers, batches of users and attachments,
 * each holding its file's bytes.
 */
using System;

namespace Proxies
{
    public partial class ThickDataService
    {
        public Guid AddDocument(Guid customerUID, string description, string fileName, byte[] data)
        {
            // RETURNING hands back the uid the database generates, and Scalar reads it from the
            // first column of the first row.
            return (Guid)Scalar("INSERT INTO documents (customeruid, description, filename, data) VALUES (@p0, @p1, @p2, @p3) RETURNING uid",
                customerUID, description, fileName, data);
        }

        public Guid AddBatch(Guid userUID, string fileName, byte[] data)
        {
            // The file's bytes go as a parameter, and the generated uid comes back through
            // RETURNING.
            return (Guid)Scalar("INSERT INTO batches (useruid, filename, data) VALUES (@p0, @p1, @p2) RETURNING uid", userUID, fileName, data);
        }

        public Guid AddAttachment(Guid entityUID, Guid documentUID, string fileName, byte[] data)
        {
            // The attachment links the entity to the document, and its new uid comes back through
            // Scalar.
            return (Guid)Scalar("INSERT INTO attachments (entityuid, documentuid, filename, data) VALUES (@p0, @p1, @p2, @p3) RETURNING uid",
                entityUID, documentUID, fileName, data);
        }
    }
}
