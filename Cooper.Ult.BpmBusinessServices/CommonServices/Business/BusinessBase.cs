using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GALDALIA.BaseContext.Common;
using MySqlConnector;
using DbType = GALDALIA.BaseContext.Common.DbType;

namespace Cooper.Ult.BpmBusinessServices.CommonServices.Business
{
    /// <summary>
    /// What the business classes share: the database they work on, and SQL built from a model's set
    /// properties and from a dictionary of column values, every value a parameter. DbType.SQL is served
    /// by MariaDB through MySqlConnector. A failure comes back in rm; a transaction, when given, is joined.
    /// </summary>
    public abstract class BusinessBase
    {
        protected readonly string ConnStr;

        protected BusinessBase()
            : this(ConfigInfo.DB.ConnStr, ConfigInfo.DB.DbType)
        {
        }

        protected BusinessBase(string connStr, DbType dbType)
        {
            ConnStr = connStr;
        }

        protected static void Fail(ResultMessage rm, Exception ex)
        {
            rm.Status = 1;
            rm.ErrorMessage = ex.Message;
        }

        /// <summary>
        /// " AND column = @w_column" for each entry of dic, whose values join parameters.
        /// </summary>
        protected static string Where(Dictionary<string, object> dic, Dictionary<string, object> parameters)
        {
            foreach (var entry in dic)
            {
                parameters.Add("w_" + entry.Key, entry.Value);
            }
            return string.Concat(dic.Keys.Select(k => " AND " + k + " = @w_" + k));
        }

        protected void Insert(IDbTransaction trans, string table, object model, ResultMessage rm)
        {
            var values = SetValues(model);
            string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, string.Join(", ", values.Keys), string.Join(", ", values.Keys.Select(k => "@" + k)));
            ExecuteNonQuery(trans, sql, values, rm);
        }

        /// <summary>
        /// Sets the properties of model that are set, on the rows that dic keys.
        /// </summary>
        protected void Update(IDbTransaction trans, string table, object model, Dictionary<string, object> dic, ResultMessage rm)
        {
            var values = SetValues(model);
            string sql = string.Format("UPDATE {0} SET {1} WHERE 1 = 1{2}", table, string.Join(", ", values.Keys.Select(k => k + " = @" + k)), Where(dic, values));
            ExecuteNonQuery(trans, sql, values, rm);
        }

        /// <summary>
        /// An open reader; without a transaction, closing it closes its connection. Null on failure.
        /// </summary>
        protected IDataReader ExecuteReader(IDbTransaction trans, string sql, Dictionary<string, object> parameters, ResultMessage rm)
        {
            try
            {
                return CreateCommand(trans, sql, parameters).ExecuteReader(trans == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
            }
            catch (Exception ex)
            {
                Fail(rm, ex);
                return null;
            }
        }

        /// <summary>
        /// The rows the query reads; null on failure.
        /// </summary>
        protected DataTable GetTable(IDbTransaction trans, string sql, Dictionary<string, object> parameters, ResultMessage rm)
        {
            IDataReader reader = ExecuteReader(trans, sql, parameters, rm);
            if (reader == null)
            {
                return null;
            }

            try
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
            catch (Exception ex)
            {
                Fail(rm, ex);
                return null;
            }
            finally
            {
                reader.Dispose();
            }
        }

        private void ExecuteNonQuery(IDbTransaction trans, string sql, Dictionary<string, object> parameters, ResultMessage rm)
        {
            IDbCommand command = null;
            try
            {
                command = CreateCommand(trans, sql, parameters);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Fail(rm, ex);
            }
            finally
            {
                if (command != null && trans == null)
                {
                    command.Connection.Dispose();
                }
            }
        }

        private IDbCommand CreateCommand(IDbTransaction trans, string sql, Dictionary<string, object> parameters)
        {
            IDbConnection connection = trans != null ? trans.Connection : new MySqlConnection(ConnStr);
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            IDbCommand command = connection.CreateCommand();
            command.Transaction = trans;
            command.CommandText = sql;
            foreach (var entry in parameters)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@" + entry.Key;
                parameter.Value = entry.Value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// The model's properties that hold a value, by name.
        /// </summary>
        private static Dictionary<string, object> SetValues(object model)
        {
            return model.GetType().GetProperties().Where(p => p.GetValue(model) != null).ToDictionary(p => p.Name, p => p.GetValue(model));
        }
    }
}
