/*
 * Wraps a SqlDataReader so that typed reads of a null column return a fallback instead of
 * throwing: null for strings, DateTime.MinValue for dates and 0 for numbers. Read, IsDBNull,
 * Close, GetBytes and the name indexer pass straight through to the wrapped reader.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 对SqlDataReader的封装,空值时返回默认值
    /// </summary>
    public class SqlDataReaderDecorator
    {
        /// <summary>
        /// The reader is stored as given. Every member relies on it being non-null and still open.
        /// </summary>
        private SqlDataReader reader = null;
        public SqlDataReaderDecorator(SqlDataReader reader)
        { 
            this.reader = reader;
        }
        /// <summary>
        /// 允许为空
        /// </summary>
        /// <param name="colNum"></param>
        /// <returns></returns>
        public string GetString(int colNum)
        {
            // A null column gives a null string. Otherwise SqlDataReader.GetString is used, which
            // still throws if the column is not a string type.
            string retVal = null;
            if(!reader.IsDBNull(colNum))
                retVal = reader.GetString(colNum);
            return retVal;
        }
        /// <summary>
        /// 不允许为空,为空时返回特定默认值
        /// </summary>
        /// <param name="colNum"></param>
        /// <returns></returns>
        public DateTime GetDateTime(int colNum)
        {
            // A null date comes back as DateTime.MinValue. Callers that must tell null apart check
            // IsDBNull first, as the entity mappers do.
            DateTime retVal = DateTime.MinValue;
            if (!reader.IsDBNull(colNum))
                retVal = reader.GetDateTime(colNum);
            return retVal;
        }

        /// <summary>
        /// 读取二进制字段
        /// </summary>
        /// <param name="iCol"></param>
        /// <param name="fieldOffset"></param>
        /// <param name="buffer"></param>
        /// <param name="bufferOffset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public long GetBytes(int iCol, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            // Unlike the typed getters, this one adds no null check and returns exactly what the
            // wrapped reader returns.
            return reader.GetBytes(iCol, fieldOffset, buffer, bufferOffset, length);
        }
        /// <summary>
        /// 允许为空
        /// </summary>
        /// <param name="colNum"></param>
        /// <returns></returns>
        public int GetInt32(int colNum)
        {
            // A null gives 0, which looks the same as a stored 0. GetInt16, GetByte, GetFloat and
            // GetDouble follow the same rule with their own zero.
            int retVal = 0;
            if (!reader.IsDBNull(colNum))
            {
                retVal = reader.GetInt32(colNum);
            }
            return retVal;
        }
        /// <summary>
        /// 允许为空
        /// </summary>
        /// <param name="colNum"></param>
        /// <returns></returns>
        public Int16 GetInt16(int colNum)
        {
            Int16 retVal = 0;
            if (!reader.IsDBNull(colNum))
            {
                retVal = reader.GetInt16(colNum);
            }
            return retVal;
        }
        /// <summary>
        /// 允许为空
        /// </summary>
        /// <param name="colNum"></param>
        /// <returns></returns>
        public byte GetByte(int colNum)
        {
            byte retVal = 0;
            if (!reader.IsDBNull(colNum))
            {
                retVal = reader.GetByte(colNum);
            }
            return retVal;
        }
        /// <summary>
        /// 允许为空
        /// </summary>
        /// <param name="colNum"></param>
        /// <returns></returns>
        public float GetFloat(int colNum)
        {
            float retVal = 0;
            if (!reader.IsDBNull(colNum))
            {
                retVal = reader.GetFloat(colNum);
            }
            return retVal;
        }

        /// <summary>
        /// 允许为空
        /// </summary>
        /// <param name="colNum"></param>
        /// <returns></returns>
        public double GetDouble(int colNum)
        {
            double retVal = 0;
            if (!reader.IsDBNull(colNum))
            {
                retVal = reader.GetDouble(colNum);
            }
            return retVal;
        }

        /// <summary>
        /// 判断是否含有null值
        /// </summary>
        /// <param name="colNum"></param>
        public bool IsDBNull(int colNum)
        {
            return reader.IsDBNull(colNum);
        }
        
        /// <summary>
        /// 读数据
        /// </summary>
        /// <returns></returns>
        public bool Read()
        {
            // Moves to the next row and returns false once rows run out. It must be called before
            // the first column read.
            bool retVal = reader.Read();
            return retVal;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            reader.Close();
        }
        /// <summary>
        /// 索引器
        /// </summary>
        public object this[string name]
        {
            get
            {
                // Returns the raw column value with no null handling, so a null column gives
                // DBNull.Value rather than null.
                return reader[name];
            }
        }

    }
}
