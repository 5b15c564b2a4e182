/*
 * Sends one query as UTF-8 over a new TCP connection to DB_Access.hname and port, and returns the
 * whole reply as bytes.
 */
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace BravoTec
{
    class SynchronousClient
    {
        public byte[] Send(string query)
        {
            using (var client = new TcpClient(DB_Access.hname, DB_Access.port))
            using (var stream = client.GetStream())
            using (var answer = new MemoryStream())
            {
                byte[] request = Encoding.UTF8.GetBytes(query);
                stream.Write(request, 0, request.Length);
                // CopyTo reads until the server closes its end, so a server that keeps the
                // connection open blocks this call.
                stream.CopyTo(answer);
                return answer.ToArray();
            }
        }
    }
}
