/*
 * Opens one TCP connection when constructed, writes each message to it as UTF-8 bytes with no
 * terminator added, and leaves it open until closeConnection is called.
 */
using System.Net.Sockets;
using System.Text;

namespace BravoTec
{
    class Clientcls
    {
        private readonly TcpClient client;

        public Clientcls(string host, int port)
        {
            client = new TcpClient(host, port);
        }

        public void sendMessage(string message)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        public void closeConnection()
        {
            client.Close();
        }
    }
}
