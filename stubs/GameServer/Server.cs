// A plain stand-in for the game server that BravoTec's DB_Access talks to, not the real server.
// It answers "SELECT TOP n * FROM [db.schema.]TABLE [WHERE filter] [ORDER BY sort]<EOF>" from TABLE.csv
// in the current folder with the table's XML and schema, and prints anything else as a message.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServer
{
    public static class Server
    {
        static readonly Regex Query = new Regex(@"^SELECT TOP (\d+) \* FROM (?:\w+\.\w+\.)?(\w+)(?: WHERE (.+?))?(?: ORDER BY (.+?))?<EOF>$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        static void Main(string[] args)
        {
            Serve(Listen(args.Length > 0 ? int.Parse(args[0]) : 9999));
        }

        public static TcpListener Listen(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Game server stand-in listening on " + listener.LocalEndpoint);
            return listener;
        }

        public static void Serve(TcpListener listener)
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    string request = Read(stream);
                    Match query = Query.Match(request);
                    if (query.Success)
                        Answer(query, stream);
                    else
                        Console.WriteLine(request);
                }
            }
        }

        static string Read(Stream stream)
        {
            var bytes = new MemoryStream();
            var buffer = new byte[4096];
            int read;
            while (!Encoding.UTF8.GetString(bytes.ToArray()).EndsWith("<EOF>") && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
                bytes.Write(buffer, 0, read);
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        static void Answer(Match query, Stream stream)
        {
            DataTable table = Load(query.Groups[2].Value);
            DataTable answer = table.Clone();
            foreach (DataRow row in table.Select(query.Groups[3].Value, query.Groups[4].Value).Take(int.Parse(query.Groups[1].Value)))
                answer.ImportRow(row);
            answer.WriteXml(stream, XmlWriteMode.WriteSchema);
        }

        static DataTable Load(string name)
        {
            string[][] lines = File.ReadAllLines(name + ".csv").Select(line => line.Split(',')).ToArray();
            var table = new DataTable(name);
            for (int c = 0; c < lines[0].Length; c++)
                table.Columns.Add(lines[0][c], lines.Skip(1).All(line => long.TryParse(line[c], out _)) ? typeof(long) : typeof(string));
            foreach (string[] line in lines.Skip(1))
                table.Rows.Add(line);
            return table;
        }
    }
}
