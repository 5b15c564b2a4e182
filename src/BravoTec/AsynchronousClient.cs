/*
 * Rebuilds a DataTable from bytes holding its XML, read through an in-memory stream.
 */
using System.Data;
using System.IO;

namespace BravoTec
{
    class AsynchronousClient
    {
        public static DataTable BytestoDataset(byte[] bytes)
        {
            var dt = new DataTable();
            dt.ReadXml(new MemoryStream(bytes));
            return dt;
        }
    }
}
