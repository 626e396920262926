// Stand-in for the platform's DAL engine (CommonComponents.Dal): runs each command on the SQLite
// database file the host's settings name, attached under the command's schema name.
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace CommonComponents.Dal
{
    public sealed class DalCommandId
    {
        public DalCommandId(string component, string schema, string table)
        {
            Component = component;
            Schema = schema;
            Table = table;
        }

        public string Component { get; }
        public string Schema { get; }
        public string Table { get; }
    }

    public class DalCommand : IDisposable
    {
        public DalCommand(DalCommandId id, IDbCommand command)
        {
            Id = id;
            Command = command;
        }

        public DalCommandId Id { get; }
        public IDbCommand Command { get; }

        public void Dispose()
        {
        }
    }

    public class DalResult : IDisposable
    {
        private readonly IDataReader reader;

        public DalResult(IDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string column] => reader[column];
        public bool Read() => reader.Read();
        public void Close() => reader.Close();
        public void Dispose() => reader.Dispose();
    }

    public interface IDalEngineInstance : IDisposable
    {
        DalResult Execute(DalCommand command);
    }

    public interface IDalEngineService
    {
        IDalEngineInstance CreateInstance();
    }

    public class DalEngineService : IDalEngineService
    {
        private readonly string databaseFile;

        public DalEngineService(string databaseFile)
        {
            this.databaseFile = databaseFile;
        }

        public IDalEngineInstance CreateInstance() => new DalEngineInstance(databaseFile);
    }

    internal class DalEngineInstance : IDalEngineInstance
    {
        private readonly string databaseFile;
        private readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
        private readonly HashSet<string> schemas = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public DalEngineInstance(string databaseFile)
        {
            this.databaseFile = databaseFile;
            connection.Open();
        }

        public DalResult Execute(DalCommand command)
        {
            var schema = command.Id.Schema;
            if (schemas.Add(schema))
            {
                using (var attach = connection.CreateCommand())
                {
                    attach.CommandText = "ATTACH DATABASE :file AS \"" + schema.Replace("\"", "\"\"") + "\"";
                    attach.Parameters.Add(new SqliteParameter("file", databaseFile));
                    attach.ExecuteNonQuery();
                }
            }
            command.Command.Connection = connection;
            return new DalResult(command.Command.ExecuteReader());
        }

        public void Dispose() => connection.Dispose();
    }
}
