/*
 * Records application start and stop, errors and info messages as rows in a SQL Server table. The
 * connection details and column names come from ConfigFile.Administrative.DbLog of the shared
 * config controller. Each public method goes through LogToDatabase, which builds an INSERT that
 * lists only the configured columns and binds every value as a parameter. A session id generated
 * once in the constructor tags all rows that this instance writes. Failures inside LogToDatabase,
 * including a ConfigFile that was never loaded, are swallowed.
 */
using Solmeren.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Legislator.Configuration.Controllers
{
    public class DbLogControllerSingleton : IDbLogControllerSingleton, IDisposable
    {
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Generated once per instance, so every row from one run shares the same session value.
        /// </summary>
        private string UniqueId = string.Empty;

        public DbLogControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;

            UniqueId = string.Empty.GenerateId();
        }

        public void ApplicationStarts()
        {
            LogToDatabase(DbLogOperationType.Start, string.Empty);
        }
        public void ApplicationStops()
        {
            LogToDatabase(DbLogOperationType.Stop, string.Empty);
        }
        /// <summary>
        /// ex.ToString() includes the exception type, the message, inner exceptions and the stack
        /// trace. It is evaluated before the try in LogToDatabase.
        /// </summary>
        public void LogError(Exception ex)
        {
            LogToDatabase(DbLogOperationType.Error, ex.ToString());
        }
        public void LogInfo(string message)
        {
            LogToDatabase(DbLogOperationType.Info, message);
        }

        /// <summary>
        /// Reads the DbLog settings on each call, so changes to the config take effect on the next
        /// log entry. Nothing is written when logging is disabled or when the engine value is not
        /// 0.
        /// </summary>
        private void LogToDatabase(DbLogOperationType operation, string description)
        {
            try
            {
                var cf = ConfigFileController.ConfigFile.Administrative.DbLog;

                if (cf.DbLogEnabled)
                {
                    var userName = Environment.UserName;
                    var machineName = Environment.MachineName;

                    if (cf.DbLogEngine == 0)
                    {
                        using (SqlConnection cnn = new SqlConnection(string.Format("Data Source={0};Database={1};User Id={2};Password={3};", cf.DbLogDataSource, cf.DbLogDbName, cf.DbLogLogin, cf.DbLogPassword)))
                        {
                            // Captured once and sent as text formatted by ToShortDateTimeStringPL,
                            // not as a SQL date value.
                            var now = DateTime.Now;

                            cnn.Open();

                            var sbInsert = new StringBuilder();
                            var sbInsertValues = new StringBuilder();
                            var parameters = new List<SqlParameter>();

                            // The table name goes into the SQL text exactly as configured. Column
                            // names below are wrapped in brackets, and values are bound as
                            // parameters.
                            sbInsert.Append($"insert into {cf.DbLogTableName} ");

                            sbInsert.Append("(");
                            sbInsertValues.Append(" values (");

                            if (cf.DbLogTableFieldComputerName.IsNotNullOrEmpty())
                            {
                                sbInsert.Append("[" + cf.DbLogTableFieldComputerName + "], ");

                                sbInsertValues.Append("@ComputerName, ");
                                parameters.Add(new SqlParameter("@ComputerName", machineName));
                            }

                            if (cf.DbLogTableFieldDateTime.IsNotNullOrEmpty())
                            {
                                sbInsert.Append("[" + cf.DbLogTableFieldDateTime + "], ");

                                sbInsertValues.Append("@DateTime, ");
                                parameters.Add(new SqlParameter("@DateTime", now.ToShortDateTimeStringPL()));
                            }

                            if (cf.DbLogTableFieldDescription.IsNotNullOrEmpty())
                            {
                                sbInsert.Append("[" + cf.DbLogTableFieldDescription + "], ");

                                sbInsertValues.Append("@Description, ");
                                // Single and double quotes are removed and RemoveEscapes is
                                // applied. The result falls back to the empty string.
                                parameters.Add(new SqlParameter("@Description", description.Remove("'", "\"").RemoveEscapes() ?? string.Empty));
                            }

                            if (cf.DbLogTableFieldOperation.IsNotNullOrEmpty())
                            {
                                sbInsert.Append("[" + cf.DbLogTableFieldOperation + "], ");

                                sbInsertValues.Append("@Operation, ");
                                parameters.Add(new SqlParameter("@Operation", operation.ToString()));
                            }

                            if (cf.DbLogTableFieldUserName.IsNotNullOrEmpty())
                            {
                                sbInsert.Append("[" + cf.DbLogTableFieldUserName + "], ");

                                sbInsertValues.Append("@UserName, ");
                                parameters.Add(new SqlParameter("@UserName", userName));
                            }

                            // SessionId is the last column, so it has no trailing comma. If it is
                            // not configured, the trailing comma of the previous column is
                            // removed below.
                            if (cf.DbLogTableFieldSessionId.IsNotNullOrEmpty())
                            {
                                sbInsert.Append("[" + cf.DbLogTableFieldSessionId + "] ");

                                sbInsertValues.Append("@SessionId");
                                parameters.Add(new SqlParameter("@SessionId", UniqueId ?? string.Empty));
                            }

                            // Example: if only ComputerName and UserName are configured, the
                            // values part ends with "@UserName, " and the column part ends with
                            // "], ". Both lose their last two characters. When SessionId is
                            // configured, the values part ends with "@SessionId", so nothing is
                            // trimmed.
                            if (sbInsertValues.ToString().EndsWith(", "))
                            {
                                sbInsertValues.Length -= 2;
                                sbInsert.Length -= 2;
                            }

                            sbInsertValues.Append(")");
                            sbInsert.Append(")");

                            // The column list and the values list are joined into one statement,
                            // and the collected parameters are bound to it.
                            using (SqlCommand cmd = new SqlCommand(sbInsert.ToString() + sbInsertValues.ToString(), cnn))
                            {
                                cmd.Parameters.AddRange(parameters.ToArray());

                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void Dispose()
        {
        }
    }
}
