/*
 * Calls changeDXT_Karus, then changeDXT_Human, on one DB_Access, then passes the first
 * command-line argument, if there is one, to sendMessage.
 */
namespace BravoTec
{
    static class Program
    {
        static void Main(string[] args)
        {
            var dbAccess = new DB_Access();
            dbAccess.changeDXT_Karus();
            dbAccess.changeDXT_Human();
            if (args.Length > 0)
                DB_Access.sendMessage(args[0]);
        }
    }
}
