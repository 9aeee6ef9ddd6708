// Stand-in for Mono.Data.Sqlite (not to be had here): thin classes that hand each call on to Microsoft.Data.Sqlite.
using System;
using M = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : IDisposable
    {
        readonly M.SqliteConnection m_conn;

        public SqliteConnection(string connectionString)
        {
            m_conn = new M.SqliteConnection(connectionString);
        }

        public void Open()
        {
            m_conn.Open();
        }

        public void Close()
        {
            m_conn.Close();
        }

        public void Dispose()
        {
            m_conn.Dispose();
        }

        public SqliteCommand CreateCommand()
        {
            return new SqliteCommand(m_conn.CreateCommand());
        }

        public SqliteTransaction BeginTransaction()
        {
            return new SqliteTransaction(m_conn.BeginTransaction());
        }
    }

    public class SqliteCommand : IDisposable
    {
        readonly M.SqliteCommand m_cmd;

        internal SqliteCommand(M.SqliteCommand cmd)
        {
            m_cmd = cmd;
        }

        public string CommandText
        {
            get { return m_cmd.CommandText; }
            set { m_cmd.CommandText = value; }
        }

        public SqliteDataReader ExecuteReader()
        {
            return new SqliteDataReader(m_cmd.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return m_cmd.ExecuteNonQuery();
        }

        public void Dispose()
        {
            m_cmd.Dispose();
        }
    }

    /// <summary>
    /// Unlike Mono.Data.Sqlite's reader, this one is not IDisposable, so it can't sit in a using
    /// block; only Close ends the wrapped reader.
    /// </summary>
    public class SqliteDataReader
    {
        readonly M.SqliteDataReader m_reader;

        internal SqliteDataReader(M.SqliteDataReader reader)
        {
            m_reader = reader;
        }

        public int FieldCount => m_reader.FieldCount;
        public bool Read() => m_reader.Read();
        public int GetValues(object[] values) => m_reader.GetValues(values);
        public string GetName(int i) => m_reader.GetName(i);
        public object GetValue(int i) => m_reader.GetValue(i);
        public void Close() => m_reader.Close();
    }

    /// <summary>
    /// There is no Rollback as in Mono.Data.Sqlite; disposing an uncommitted transaction rolls it
    /// back in Microsoft.Data.Sqlite.
    /// </summary>
    public class SqliteTransaction : IDisposable
    {
        readonly M.SqliteTransaction m_tx;

        internal SqliteTransaction(M.SqliteTransaction tx)
        {
            m_tx = tx;
        }

        public void Commit()
        {
            m_tx.Commit();
        }

        public void Dispose()
        {
            m_tx.Dispose();
        }
    }
}
