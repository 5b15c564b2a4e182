/*
 * Looks up the top five KNIGHTS rows for one Nation value, ranked by Points, and copies each row's
 * symbol texture over one of five fixed flag texture files. SendRequest carries the query over a
 * SynchronousClient socket and turns the reply bytes into a DataTable. Both changeDXT methods use
 * that result. A separate static sendMessage pushes a single message to the host and port read
 * from the application settings.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace BravoTec
{
    class DB_Access
    {
        /// <summary>
        /// Read once, when the class is first used. A missing or non-numeric "port" setting makes
        /// int.Parse throw, which surfaces as a TypeInitializationException.
        /// </summary>
        internal static int port = int.Parse(ConfigurationManager.AppSettings["port"]);
        internal static string hname = ConfigurationManager.AppSettings["hname"];
        
        private DataTable SendRequest(string query) 
        { 
            // The suffix is always appended here, so callers pass the bare SQL text.
            query += "<EOF>"; 
            SynchronousClient SynConnect = new SynchronousClient(); 
            byte[] response = SynConnect.Send(query); 
             
            return AsynchronousClient.BytestoDataset(response); 
        } 
        
        public void changeDXT_Human() 
        {
            DataTable dataTable = SendRequest("SELECT TOP 5 * FROM titan.dbo.KNIGHTS WHERE Nation = 2 ORDER BY Points DESC");

            // Both bounds are needed: if the query returns fewer than five rows, only that many
            // slots are rewritten and the remaining flag files keep their old content.
            for (int i = 0; i < 5 && i < dataTable.Rows.Count; i++) 
            { 
                string ranking = dataTable.Rows[i]["Ranking"].ToString(); 
                string sMarkVersion = dataTable.Rows[i]["sMarkVersion"].ToString(); 
                // Both candidate names come from IDNum plus one column, e.g. IDNum 15001 and
                // Ranking 3 give "symbol_us/s_1_15001_3.dxt". The paths are relative to the
                // process's current directory.
                string file_ranking = "symbol_us/s_1_" + dataTable.Rows[i]["IDNum"].ToString() + "_" + ranking + ".dxt"; 
                string file_version = "symbol_us/s_1_" + dataTable.Rows[i]["IDNum"].ToString() + "_" + sMarkVersion + ".dxt"; 
                string file_path = ""; 
                // Rows arrive in descending Points order, so slot 0 (the highest-scoring row)
                // always writes to the first target in this list.
                switch (i) 
                { 
                    case 0: 
                        file_path = "Misc/Flag/bat_e_flag_155_karss_03.dxt"; 
                    break; 
     
                    case 1: 
                        file_path = "Misc/Flag/bat_e_flag_155_karss_04.dxt"; 
                    break; 
     
                    case 2: 
                        file_path = "Misc/Flag/bat_e_flag_155_karss_10.dxt"; 
                    break; 
     
                    case 3: 
                        file_path = "Misc/Flag/bat_e_flag_155_karss_09.dxt"; 
                    break; 
     
                    case 4: 
                        file_path = "Misc/Flag/bat_e_flag_155_karss_08.dxt"; 
                    break; 
                } 
                // The ranking-named file is preferred, then the sMarkVersion-named one, then a
                // default. File.Delete comes first because File.Copy without the overwrite flag
                // throws when the target already exists.
                if (File.Exists(file_ranking))  
                {  
                    File.Delete(file_path); 
                    File.Copy(file_ranking, file_path);  
                }  
                else if (File.Exists(file_version))
                {  
                    File.Delete(file_path); 
                    File.Copy(file_version, file_path);  
                }  
                else 
                {  
                    // File.Copy throws if this default texture is absent, which stops the loop and
                    // leaves later slots unchanged.
                    file_ranking = "Misc/Flag/bat_e_flag_128_elmo_13.dxt";  
                    File.Delete(file_path);  
                    File.Copy(file_ranking, file_path);  
                }  
            } 
        } 
          
        /// <summary>
        /// Same steps as changeDXT_Human, but for Nation 1, with its own five targets and fallback
        /// texture.
        /// </summary>
        public void changeDXT_Karus() 
        { 
            DataTable dataTable = SendRequest("SELECT TOP 5 * FROM titan.dbo.KNIGHTS WHERE Nation = 1 ORDER BY Points DESC");

            for (int i = 0; i < 5 && i < dataTable.Rows.Count; i++) 
            { 
                string ranking = dataTable.Rows[i]["Ranking"].ToString(); 
                string sMarkVersion = dataTable.Rows[i]["sMarkVersion"].ToString(); 
                string file_ranking = "symbol_us/s_1_"+dataTable.Rows[i]["IDNum"].ToString()+"_"+ranking+".dxt"; 
			    string file_version = "symbol_us/s_1_"+dataTable.Rows[i]["IDNum"].ToString()+"_"+sMarkVersion+".dxt"; 
                string file_path = ""; 
                switch (i) 
			    { 
                    case 0: 
                        file_path = "Misc/Flag/bat_e_flag_111_karss_01.dxt"; 
                    break; 

                    case 1: 
                        file_path = "Misc/Flag/bat_e_flag_111_karss_02.dxt"; 
                    break; 

                    case 2: 
                        file_path = "Misc/Flag/bat_e_flag_111_karss_05.dxt"; 
                    break; 
 
                    case 3: 
                        file_path = "Misc/Flag/bat_e_flag_111_karss_06.dxt"; 
                    break; 
     
                    case 4: 
                        file_path = "Misc/Flag/bat_e_flag_111_karss_07.dxt"; 
                    break; 
                }           
                if (File.Exists(file_ranking)) 
                { 
                    File.Delete(file_path);
                    File.Copy(file_ranking, file_path); 
                } 
                else if (File.Exists(file_version)) 
                { 
                    File.Delete(file_path); 
                    File.Copy(file_version, file_path); 
                } 
                else 
                { 
                    file_ranking = "Misc/Flag/bat_e_flag_128_karus_12.dxt"; 
                    File.Delete(file_path); 
                    File.Copy(file_ranking, file_path); 
                } 
            } 
        }

        /// <summary>
        /// Each call opens a new connection to hname:port, sends one message and closes the
        /// connection.
        /// </summary>
        public static void sendMessage(String message)
        { 
            Clientcls Client = new Clientcls(hname, port);

            if (Client == null)
            {
                throw new InvalidOperationException("Connection was unsuccessfull for host name: " + hname);
            }
     
            try 
            { 
                Client.sendMessage(message);

				Client.closeConnection();
            } 
            catch (Exception e) 
            { 
                Client.closeConnection();
                Console.WriteLine(e.Message); 
                throw;
            } 
        }
    }
}
