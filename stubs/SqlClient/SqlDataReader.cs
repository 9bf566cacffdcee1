// Stand-in for SQL Server: a System.Data.SqlClient reader over a MariaDB result. The code holds it
// as an IDataReader too, so the members of that interface that it does not call hand on as well.
using System;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlDataReader : IDataReader
    {
        private readonly MySqlDataReader inner;

        internal SqlDataReader(MySqlDataReader inner)
        {
            this.inner = inner;
        }

        public object this[string name]
        {
            get { return inner[name]; }
        }

        public bool Read()
        {
            try
            {
                return inner.Read();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        public void Close()
        {
            inner.Close();
        }

        public bool IsDBNull(int i)
        {
            return inner.IsDBNull(i);
        }

        public string GetString(int i)
        {
            return inner.GetString(i);
        }

        public int GetInt32(int i)
        {
            return inner.GetInt32(i);
        }

        public short GetInt16(int i)
        {
            return inner.GetInt16(i);
        }

        public byte GetByte(int i)
        {
            return inner.GetByte(i);
        }

        public float GetFloat(int i)
        {
            return inner.GetFloat(i);
        }

        public double GetDouble(int i)
        {
            return inner.GetDouble(i);
        }

        public DateTime GetDateTime(int i)
        {
            return inner.GetDateTime(i);
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(i, fieldOffset, buffer, bufferOffset, length);
        }

        public int Depth => inner.Depth;
        public bool IsClosed => inner.IsClosed;
        public int RecordsAffected => inner.RecordsAffected;
        public int FieldCount => inner.FieldCount;
        public object this[int i] => inner[i];
        public void Dispose() => inner.Dispose();
        public DataTable GetSchemaTable() => inner.GetSchemaTable();
        /// <summary>
        /// Only Read turns MySqlException into SqlException, so a server error raised while moving
        /// to the next result set, or in any other member here, reaches the caller as
        /// MySqlException; SqlClient raises SqlException from NextResult.
        /// </summary>
        public bool NextResult() => inner.NextResult();
        public bool GetBoolean(int i) => inner.GetBoolean(i);
        public char GetChar(int i) => inner.GetChar(i);
        public long GetChars(int i, long fieldOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(i, fieldOffset, buffer, bufferOffset, length);
        public IDataReader GetData(int i) => inner.GetData(i);
        public string GetDataTypeName(int i) => inner.GetDataTypeName(i);
        public decimal GetDecimal(int i) => inner.GetDecimal(i);
        public Type GetFieldType(int i) => inner.GetFieldType(i);
        public Guid GetGuid(int i) => inner.GetGuid(i);
        public long GetInt64(int i) => inner.GetInt64(i);
        public string GetName(int i) => inner.GetName(i);
        public int GetOrdinal(string name) => inner.GetOrdinal(name);
        public object GetValue(int i) => inner.GetValue(i);
        public int GetValues(object[] values) => inner.GetValues(values);
    }
}
