/*
 * Backs up and restores a MySQL database by running the mysqldump and mysql command-line tools
 * from a bin folder beside this assembly, and checks or creates the target database through
 * MySqlConnection. restore calls existDatabase, then createDatabase if the database is missing,
 * and only then pipes the script file into mysql. Failures surface as CommonException with an
 * ErrorCode: 9 or 10 when the tool is missing, and 15 for backup or 14 for restore when the tool
 * writes to standard error or another exception is caught.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using AppcationExceptions;
using MySql.Data.MySqlClient;
using Entities.Commons;

namespace SupportLibrary.BackupData
{
    class DatabaseProvider : IDatabaseProvider
    {

        /// <summary>
        /// Joins key=value pairs with semicolons, inserting the ConnectInfo values as they are:
        /// Server "db1", User "root", Port 3306 and DBName "shop" give "Data Source=db1;Persist
        /// Security Info=yes;UserId=root;PWD=&lt;pass&gt;;Port=3306;Database=shop;".
        /// </summary>
        private string getStringConnection(ConnectInfo connectInfo)
        {
            string ConnectionString = "Data Source="+ connectInfo.Server + ";";
            ConnectionString += "Persist Security Info=yes;";
            ConnectionString += "UserId=" + connectInfo.User + ";";
            ConnectionString += "PWD=" + connectInfo.Pass + ";";
            ConnectionString += "Port=" + connectInfo.Port.ToString() + ";";
            ConnectionString += "Database=" + connectInfo.DBName + ";";
            return ConnectionString;
        }

        /// <summary>
        /// Same keys without Database, so the connection opens before the target database exists;
        /// createDatabase relies on this.
        /// </summary>
        private string getStringConnectionWithoutDatabase(ConnectInfo connectInfo)
        {
            string ConnectionString = "Data Source=" + connectInfo.Server + ";";
            ConnectionString += "Persist Security Info=yes;";
            ConnectionString += "UserId=" + connectInfo.User + ";";
            ConnectionString += "PWD=" + connectInfo.Pass + ";";
            ConnectionString += "Port=" + connectInfo.Port.ToString() + ";";
            return ConnectionString;
        }

        /// <summary>
        /// Wraps a value in double quotes for the tool's command line and escapes inner quotes with
        /// a backslash, so ab"c becomes "ab\"c"; null becomes a pair of empty quotes, so the
        /// argument slot stays filled.
        /// </summary>
        private static string quoteArgument(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Opens with Database set, so a successful open means the named database is reachable;
        /// the server's "Unknown database" error (1049) answers false.
        /// </summary>
        public bool existDatabase(ConnectInfo connectInfo)
        {
            bool exist = false;

            string connetStr = getStringConnection(connectInfo);

            MySqlConnection conn = new MySqlConnection(connetStr);
            try
            {
                // Only error 1049 is turned into false; any other MySqlException or other
                // exception propagates to the caller.
                conn.Open();
            }
            catch (MySqlException ex) when (ex.Number == 1049)
            {
                return false;
            }
            // Covers an Open that returns without throwing but leaves the connection unusable.
            if (conn.State == System.Data.ConnectionState.Closed || conn.State == System.Data.ConnectionState.Broken)
            {
                exist = false;
            }
            else
            {
                exist = true;
            }
            conn.Close();

            return (exist);
        }

        public bool createDatabase(ConnectInfo connectInfo)
        {
            string connetStr = getStringConnectionWithoutDatabase(connectInfo);

            MySqlConnection conn = new MySqlConnection(connetStr);

            // The database is created as utf8, matching the --default-character-set=utf8 passed to
            // both tools.
            string collate = " CHARACTER SET 'utf8' COLLATE 'utf8_general_ci'";
            // Backtick-quotes the name and doubles any embedded backtick, as MySQL identifier
            // quoting needs: my`db becomes `my``db`.
            string dbName = "`" + (connectInfo.DBName ?? "").Replace("`", "``") + "`";

            conn.Open();
            MySqlCommand cmd = new MySqlCommand("CREATE DATABASE " + dbName + collate + ";", conn);
            // Throws a MySqlException if the database already exists; restore avoids that by
            // checking existDatabase first.
            cmd.ExecuteNonQuery();

            cmd.CommandText = "USE " + dbName + ";";
            cmd.ExecuteNonQuery();

            conn.Close();

            return true;
        }

        public bool backup(ConnectInfo connectinfo, string filebackup_path)
        {
            // FileMode.Create truncates an existing file, and this happens before the tool check,
            // so a missing mysqldump still leaves an empty file at this path.
            Stream file = File.Open(filebackup_path, FileMode.Create);
            StreamWriter sw = new StreamWriter(file);

            ProcessStartInfo procStartInfo = new ProcessStartInfo();
            // Produces, for example, -u"root" -p"<pass>" -h"db1" --default-character-set=utf8
            // "shop" -P3306; the password follows -p with no space, as the MySQL clients expect
            // for an inline password.
            string myParams = string.Format(@" -u{0} -p{1} -h{2} {3} {4} -P{5}", quoteArgument(connectinfo.User), quoteArgument(connectinfo.Pass), quoteArgument(connectinfo.Server), "--default-character-set=utf8", quoteArgument(connectinfo.DBName), connectinfo.Port.ToString());
            FileInfo file_app = new FileInfo(this.GetType().Assembly.Location);
            // The tool is looked up at <assembly folder>\bin\mysqldump.exe, a Windows-style path.
            string mysqldump_path = file_app.Directory.FullName + "\\bin\\mysqldump.exe";
            file_app = new FileInfo(mysqldump_path);
            if (!file_app.Exists)
            {
                // Closing the writer before throwing releases the file handle.
                sw.Close();
                CommonException ex = new CommonException();
                ex.ErrorCode = 9;
                throw (ex);
            }
            string error = "";
            System.Diagnostics.Process proc = null;
            try
            {

                procStartInfo.FileName = mysqldump_path;
                procStartInfo.RedirectStandardError = true;
                procStartInfo.RedirectStandardInput = false;
                procStartInfo.RedirectStandardOutput = true;
                // mysqldump writes UTF-8 (--default-character-set=utf8), whatever the console's
                // code page.
                procStartInfo.StandardOutputEncoding = Encoding.UTF8;
                procStartInfo.CreateNoWindow = true;
                procStartInfo.Arguments = myParams;

                // Set UseShellExecute to false for redirection.
                procStartInfo.UseShellExecute = false;


                // Execute new process.
                proc = System.Diagnostics.Process.Start(procStartInfo);

                // ReadToEnd returns when mysqldump closes its output, a little before it exits, so
                // it is given up to 10 000 ms (10 s) to exit. Kill only handles a process still
                // running after that.
                string procout = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit(10000);

                if (!proc.HasExited)
                {
                    proc.Kill();
                }
                // Standard error is read only after output has ended and the process has exited or
                // been killed; any non-empty text here leads to code 15 in finally, even though
                // the dump is still written to the file.
                error = proc.StandardError.ReadToEnd();
                // WriteLine adds one line break after the whole dump.
                sw.WriteLine(procout);

                // An unbounded wait after Kill, so the process has fully ended before Close.
                proc.WaitForExit();

                sw.Flush();
                sw.Close();

            }
            catch (System.Exception ex)
            {
                error = ex.ToString();
            }
            finally
            {
                // A second Close is a no-op on an already closed StreamWriter; it covers the path
                // where an exception skipped the Close in the try block.
                sw.Close();
                if (proc != null)
                {
                    proc.Close();
                }
                // The text gathered in error decides whether to throw but is not placed on the
                // exception; only code 15 reaches the caller.
                if (error != "")
                {
                    CommonException ex = new CommonException();
                    ex.ErrorCode = 15;
                    throw (ex);
                }
            }
            return true;
        }

        public bool restore(ConnectInfo connectInfo, string filerestore_path)
        {

            // The mysql command line names the database, so it has to exist before the tool
            // connects.
            if (!existDatabase(connectInfo))
                createDatabase(connectInfo);

            ProcessStartInfo procStartInfo = new ProcessStartInfo();
            string error = "";
            System.Diagnostics.Process proc = null;
            try
            {
                string myParams = string.Format(@" -u{0} -p{1} -h{2} {3} {4} -P{5}", quoteArgument(connectInfo.User), quoteArgument(connectInfo.Pass), quoteArgument(connectInfo.Server), "--default-character-set=utf8", quoteArgument(connectInfo.DBName), connectInfo.Port.ToString());
                FileInfo file_app = new FileInfo(this.GetType().Assembly.Location);
                // mysql.exe is looked up in the same bin folder as mysqldump.exe.
                string myPath = file_app.Directory.FullName + "\\bin\\mysql.exe";
                file_app = new FileInfo(myPath);
                if (!file_app.Exists)
                {
                    CommonException ex = new CommonException();
                    ex.ErrorCode = 10;
                    throw (ex);
                }

                procStartInfo.FileName = myPath;
                procStartInfo.RedirectStandardOutput = false;
                procStartInfo.RedirectStandardInput = true;
                procStartInfo.RedirectStandardError = true;
                procStartInfo.CreateNoWindow = true;
                procStartInfo.Arguments = myParams;

                // Set UseShellExecute to false for redirection.
                procStartInfo.UseShellExecute = false;

                // The whole script is read into memory before mysql starts, so a missing or
                // unreadable file fails with proc still null and is reported as code 14.
                StreamReader sr = new StreamReader(filerestore_path);

                // Import the SQL script by calling ReadToEnd on the input StreamReader. 
                StringBuilder read = new StringBuilder();
                read.Append(sr.ReadToEnd());
                sr.Close();

                // Execute new process.
                proc = System.Diagnostics.Process.Start(procStartInfo);

                // The script is written as UTF-8, as mysql is told to read it, whatever the console's
                // code page; closing standard input then lets mysql end when the script is done.
                byte[] script = new UTF8Encoding(false).GetBytes(read.ToString() + Environment.NewLine);
                proc.StandardInput.BaseStream.Write(script, 0, script.Length);
                proc.StandardInput.Close();
                // A script that takes longer than 10 000 ms is ended by Kill, and whatever mysql
                // wrote to standard error is then read.
                proc.WaitForExit(10000);

                if (!proc.HasExited)
                {
                    proc.Kill();
                }

                error = proc.StandardError.ReadToEnd();

            }
            catch (CommonException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                error = ex.ToString();
            }
            finally
            {
                if (proc != null)
                {
                    proc.Close();
                }

                // As in backup, any standard-error text or other caught exception becomes code 14;
                // the CommonException for a missing mysql.exe keeps its code 10.
                if (error != "")
                {
                    CommonException ex = new CommonException();
                    ex.ErrorCode = 14;
                    throw (ex);
                }
            }
            return true;
        }
    }
}
