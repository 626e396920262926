// Stand-in for ODP.NET's Oracle.DataAccess.Client: a command run by SQLite (Mono.Data.Sqlite) on
// the connection the DAL engine gives it. SQLite takes the :name binds as written; Oracle's
// sysdate is supplied as SQLite's CURRENT_TIMESTAMP ('YYYY-MM-DD HH:MM:SS', as the dates are stored).
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Oracle.DataAccess.Client
{
    public class OracleParameter
    {
        public OracleParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; }
        public object Value { get; }
    }

    public sealed class OracleParameterCollection
    {
        private readonly SqliteParameterCollection parameters;

        internal OracleParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public OracleParameter Add(OracleParameter parameter)
        {
            parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
            return parameter;
        }
    }

    public sealed class OracleCommand : IDbCommand
    {
        private static readonly Regex Sysdate = new Regex(@"\bsysdate\b", RegexOptions.IgnoreCase);
        private readonly SqliteCommand command = new SqliteCommand();

        public OracleCommand()
        {
            Parameters = new OracleParameterCollection(command.Parameters);
        }

        public string CommandText { get; set; }
        public OracleParameterCollection Parameters { get; }
        public CommandType CommandType { get => command.CommandType; set => command.CommandType = value; }
        public int CommandTimeout { get => command.CommandTimeout; set => command.CommandTimeout = value; }
        public UpdateRowSource UpdatedRowSource { get => command.UpdatedRowSource; set => command.UpdatedRowSource = value; }
        public IDbConnection Connection { get => command.Connection; set => command.Connection = (SqliteConnection)value; }
        public IDbTransaction Transaction { get => command.Transaction; set => command.Transaction = (SqliteTransaction)value; }
        IDataParameterCollection IDbCommand.Parameters => command.Parameters;

        public IDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);
        public IDataReader ExecuteReader(CommandBehavior behavior) => Translated().ExecuteReader(behavior);
        public int ExecuteNonQuery() => Translated().ExecuteNonQuery();
        public object ExecuteScalar() => Translated().ExecuteScalar();
        public void Prepare() => Translated().Prepare();
        public IDbDataParameter CreateParameter() => command.CreateParameter();
        public void Cancel() => command.Cancel();
        public void Dispose() => command.Dispose();

        private SqliteCommand Translated()
        {
            command.CommandText = Sysdate.Replace(CommandText, "CURRENT_TIMESTAMP");
            return command;
        }
    }
}
