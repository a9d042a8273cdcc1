/*
 * The base class opens a new connection from DB_INFO for each query or batch and closes it
 * afterwards. Subclasses supply SQL with @p0, @p1 placeholders and, for queries, a function that
 * turns one row into an entity. ParamServices reads and writes configuration rows used for
 * licence-key parts. ModuleComponentServices upserts modules and functions in one transaction.
 * BusinessServices reads appointments with their doctor and patient, and it reads employees.
 * DB_INFO must be in the configuration before the first call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ConfigSupport;
using Entities;
using Entities.SystemInfoEntities;
using MySql.Data.MySqlClient;

namespace ISevicesLib
{
    /// <summary>
    /// Runs SQL on the database named by DB_INFO in the configuration; values go in as
    /// parameters @p0, @p1, ...
    /// </summary>
    internal abstract class MySqlServices
    {
        private MySqlConnection Open()
        {
            // With no DB_INFO stored, info is null and the next line throws
            // NullReferenceException.
            DBInfoEntity info = (DBInfoEntity)ConfigManager.getConfiguration().getConfig("DB_INFO");
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = info.Server;
            builder.Port = (uint)info.Port;
            builder.UserID = info.UserName;
            builder.Password = info.DBPass;
            builder.Database = info.DBName;
            // utf8mb4 keeps text outside the three-byte UTF-8 range intact.
            builder.CharacterSet = "utf8mb4";
            MySqlConnection conn = new MySqlConnection(builder.ConnectionString);
            conn.Open();
            return conn;
        }

        private static MySqlCommand Command(MySqlConnection conn, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        /// <summary>
        /// Every row is read into the list before the reader and then the connection are disposed,
        /// so the result no longer depends on the connection.
        /// </summary>
        protected IList<T> Query<T>(string sql, Func<IDataRecord, T> read, params object[] values)
        {
            List<T> list = new List<T>();
            using (MySqlConnection conn = Open())
            using (MySqlDataReader reader = Command(conn, sql, values).ExecuteReader())
            {
                while (reader.Read()) list.Add(read(reader));
            }
            return list;
        }

        /// <summary>
        /// Runs each statement with its values, all in one transaction.
        /// </summary>
        protected void Execute(IList<KeyValuePair<string, object[]>> statements)
        {
            // Commit is reached only when every statement succeeds; an exception leaves the
            // transaction uncommitted as the connection is disposed.
            using (MySqlConnection conn = Open())
            using (MySqlTransaction tx = conn.BeginTransaction())
            {
                foreach (KeyValuePair<string, object[]> statement in statements)
                {
                    MySqlCommand cmd = Command(conn, statement.Key, statement.Value);
                    cmd.Transaction = tx;
                    cmd.ExecuteNonQuery();
                }
                tx.Commit();
            }
        }

        protected void Execute(string sql, params object[] values)
        {
            // A single statement still goes through the transaction path.
            Execute(new[] { new KeyValuePair<string, object[]>(sql, values) });
        }

        protected static string Text(IDataRecord record, int i)
        {
            // A database NULL becomes a C# null, where GetString would throw.
            return record.IsDBNull(i) ? null : record.GetString(i);
        }
    }

    internal class ParamServices : MySqlServices, IParamServices
    {
        private const string SELECT = "SELECT ConfigurationName, ConfigurationValue, Description FROM configuration ";

        private static ConfigurationEntity Read(IDataRecord r)
        {
            ConfigurationEntity entity = new ConfigurationEntity();
            entity.ConfigurationName = r.GetString(0);
            entity.ConfigurationValue = Text(r, 1);
            entity.Description = Text(r, 2);
            return entity;
        }

        public ConfigurationEntity SelectConfigurationByName(string name)
        {
            // Only the first matching row is returned; null when there is none.
            IList<ConfigurationEntity> list = Query(SELECT + "WHERE ConfigurationName = @p0", Read, name);
            return list.Count == 0 ? null : list[0];
        }

        public void InsertLicenseKey(ConfigurationEntity entity)
        {
            // Both InsertLicenseKey and UpdateLicenseKey pass name, value and description in that
            // order; the UPDATE uses @p0, the name, only in its WHERE clause.
            Execute("INSERT INTO configuration (ConfigurationName, ConfigurationValue, Description) VALUES (@p0, @p1, @p2)",
                entity.ConfigurationName, entity.ConfigurationValue, entity.Description);
        }

        public void UpdateLicenseKey(ConfigurationEntity entity)
        {
            Execute("UPDATE configuration SET ConfigurationValue = @p1, Description = @p2 WHERE ConfigurationName = @p0",
                entity.ConfigurationName, entity.ConfigurationValue, entity.Description);
        }

        public IList<ConfigurationEntity> SelectAllPartLicenseKey(string name)
        {
            // Prefix match: for name "KEY", rows "KEY", "KEY1" and "KEY2" match, because their
            // first CHAR_LENGTH("KEY") = 3 characters equal "KEY".
            return Query(SELECT + "WHERE LEFT(ConfigurationName, CHAR_LENGTH(@p0)) = @p0 ORDER BY ConfigurationName", Read, name);
        }
    }

    internal class ModuleComponentServices : MySqlServices, IModuleComponentServices
    {
        /// <summary>
        /// Modules are queued before functions, and all statements run in one transaction, so
        /// either every row is saved or none is committed.
        /// </summary>
        public void SaveModuleAndFunction(IList<ModuleEntity> listModule, IList<FunctionEntity> listFunction)
        {
            List<KeyValuePair<string, object[]>> statements = new List<KeyValuePair<string, object[]>>();
            foreach (ModuleEntity module in listModule)
            {
                // An existing ModuleId keeps its row and takes the new name; a new one is
                // inserted.
                statements.Add(new KeyValuePair<string, object[]>("INSERT INTO module (ModuleId, ModuleName) VALUES (@p0, @p1) ON DUPLICATE KEY UPDATE ModuleName = @p1",
                    new object[] { module.Id, module.Name }));
            }
            foreach (FunctionEntity function in listFunction)
            {
                statements.Add(new KeyValuePair<string, object[]>("INSERT INTO module_function (FunctionId, FunctionName) VALUES (@p0, @p1) ON DUPLICATE KEY UPDATE FunctionName = @p1",
                    new object[] { function.Id, function.Name }));
            }
            Execute(statements);
        }
    }

    internal class BusinessServices : MySqlServices, IBusinessServices
    {
        /// <summary>
        /// LEFT JOINs keep appointments that have no matching doctor or patient. Columns 0 to 7 are
        /// read by position in ReadAppointment, so their order must not change.
        /// </summary>
        private const string SELECT_APPOINTMENT = "SELECT a.StartTime, a.EndTime, a.Content, a.State, e.EmployeeId, e.FullName, p.PatientId, p.FullName "
            + "FROM appointment a LEFT JOIN employee e ON e.EmployeeId = a.DoctorId LEFT JOIN patient p ON p.PatientId = a.PatientId ";

        private static AppointmentEntity ReadAppointment(IDataRecord r)
        {
            AppointmentEntity entity = new AppointmentEntity();
            entity.StartTime = r.GetDateTime(0);
            entity.EndTime = r.GetDateTime(1);
            entity.Content = Text(r, 2);
            entity.State = r.GetInt32(3);
            // A NULL EmployeeId means the join found no doctor, so Doctor stays null; column 6
            // does the same for Patient.
            if (!r.IsDBNull(4))
            {
                entity.Doctor = new EmployeeEntity();
                entity.Doctor.Id = r.GetInt32(4);
                entity.Doctor.FullName = r.GetString(5);
            }
            if (!r.IsDBNull(6))
            {
                entity.Patient = new PatientEntity();
                entity.Patient.Id = r.GetInt32(6);
                entity.Patient.FullName = r.GetString(7);
            }
            return entity;
        }

        public IList<AppointmentEntity> SelectAppointmentByDateWithEmployeeAndPatient(DateTime from, DateTime to)
        {
            // Only the days count: from at 15:00 on the 3rd and to at 09:00 on the 5th select
            // StartTime from 00:00 on the 3rd up to, but not including, 00:00 on the 6th.
            return Query(SELECT_APPOINTMENT + "WHERE a.StartTime >= @p0 AND a.StartTime < @p1 ORDER BY a.StartTime",
                ReadAppointment, from.Date, to.Date.AddDays(1));
        }

        public IList<AppointmentEntity> SelectAllAppointment()
        {
            return Query(SELECT_APPOINTMENT + "ORDER BY a.StartTime", ReadAppointment);
        }

        public IList<EmployeeEntity> SelectAllEmployeeNotPicture()
        {
            // Only id and name are selected, with no picture column, so the rows stay small.
            return Query("SELECT EmployeeId, FullName FROM employee ORDER BY EmployeeId", delegate (IDataRecord r)
            {
                EmployeeEntity entity = new EmployeeEntity();
                entity.Id = r.GetInt32(0);
                entity.FullName = r.GetString(1);
                return entity;
            });
        }
    }
}
