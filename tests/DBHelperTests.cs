/*
 * Exercises DBHelper's static calls against a live MariaDB: plain SQL through ExecuteScalar,
 * stored procedures inside transactions and into a DataSet, and the typed getters of
 * SqlDataReaderDecorator with their defaults for NULL. It also checks that a query the server
 * refuses reaches callers as a ProjectException carrying the server's error number, and that such
 * a failure gives back its connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.dataaccess;
using com.solletra.project.module.utility;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// DBHelper's own calls and the error path, against MariaDB.
    /// </summary>
    public class DBHelperTests
    {
        [Fact]
        public void ExecuteScalarRunsPlainSql()
        {
            // Convert.ToInt64 evens out whichever integer type the server returns for the product,
            // so the check holds for an int or a long.
            Assert.Equal(42L, Convert.ToInt64(DBHelper.ExecuteScalar("SELECT 6 * 7")));
        }

        [Fact]
        public void ProceduresRunInATransactionAndFillADataSet()
        {
            // GetSqlParameters(true) builds the insert set, and ExecuteScalarTrans returns the new
            // key that the update then targets.
            List<SqlParameter> insert = new LogInfo { UserName = "trans", Type = "t" }.GetSqlParameters(true);
            int logID = Convert.ToInt32(DBHelper.ExecuteScalarTrans("log_insert", insert));
            // The update info sets only LogID and IP, yet UserName stays "trans" below, so unset
            // fields are left as they were.
            DBHelper.ExecuteNonQueryTrans("log_update", new LogInfo { LogID = logID, IP = "10.0.0.9" }.GetSqlParameters(false));

            LogInfo info = DBLog.GetInstance().GetByID(logID);
            Assert.Equal("trans", info.UserName);
            Assert.Equal("10.0.0.9", info.IP);

            // log_getbyid returns one result set, and the adapter turns each result set into one
            // table, hence a count of 1.
            DataSet ds = DBHelper.ExecuteDataSet("log_getbyid", new LogInfo { LogID = logID }.GetSqlParameters(false));
            Assert.Equal(1, ds.Tables.Count);
            Assert.Equal("trans", ds.Tables[0].Rows[0]["UserName"]);
        }

        [Fact]
        public void SqlDataReaderDecoratorReadsEveryColumnType()
        {
            // ExecuteScalar also runs DDL and inserts here, its result ignored; each column feeds
            // one typed getter, and n stays NULL for the default checks.
            DBHelper.ExecuteScalar("CREATE OR REPLACE TABLE reader_types (s TEXT, d DATETIME, i INT, h SMALLINT, b TINYINT UNSIGNED, f FLOAT, g DOUBLE, bin BLOB, n INT)");
            DBHelper.ExecuteScalar("INSERT INTO reader_types VALUES ('text', '2024-01-02 03:04:05', 7, 300, 200, 1.5, 2.25, x'0102', NULL)");
            DBHelper.ExecuteScalar("CREATE OR REPLACE PROCEDURE reader_types_get() SELECT * FROM reader_types");

            // A null parameter list calls the procedure with no arguments.
            SqlDataReaderDecorator reader = new SqlDataReaderDecorator(DBHelper.ExecuteReader("reader_types_get", null));
            Assert.True(reader.Read());
            Assert.Equal("text", reader.GetString(0));
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), reader.GetDateTime(1));
            Assert.Equal(7, reader.GetInt32(2));
            Assert.Equal((short)300, reader.GetInt16(3));
            Assert.Equal((byte)200, reader.GetByte(4));
            Assert.Equal(1.5f, reader.GetFloat(5));
            Assert.Equal(2.25, reader.GetDouble(6));
            byte[] buffer = new byte[2];
            Assert.Equal(2, reader.GetBytes(7, 0, buffer, 0, 2));
            Assert.Equal(new byte[] { 1, 2 }, buffer);
            // On NULL the decorator returns defaults instead of throwing: 0 for an int, null for a
            // string, DateTime.MinValue for a date.
            Assert.True(reader.IsDBNull(8));
            Assert.Equal(0, reader.GetInt32(8));
            Assert.Null(reader.GetString(8));
            Assert.Equal(DateTime.MinValue, reader.GetDateTime(8));
            // The indexer by column name gives the raw value, a boxed int for the INT column.
            Assert.Equal(7, reader["i"]);
            Assert.False(reader.Read());
            reader.Close();
        }

        [Fact]
        public void ARefusedCallComesBackAsProjectExceptionWithTheErrorNumber()
        {
            // Ordering by an unknown column makes the server refuse with its error 1054.
            ProjectException ex = Assert.Throws<ProjectException>(() =>
                DBLog.GetInstance().Search(new LogInfo(), 0, 0, "NoSuchColumn", false, null));
            // The error number is carried in HResult offset by 100000, e.g. 1054 becomes 101054.
            Assert.Equal(100000 + 1054, ex.HResult);
        }

        [Fact]
        public void ARefusedDataSetCallGivesItsConnectionBack()
        {
            // a connection kept by a refused call stays open on the server
            const int refusedCalls = 20;
            string sessions = "SELECT COUNT(*) FROM information_schema.PROCESSLIST";
            long before = Convert.ToInt64(DBHelper.ExecuteScalar(sessions));
            for (int i = 0; i < refusedCalls; i++)
                Assert.Throws<ProjectException>(() => DBProjectApplyBasic.GetInstance().SearchForPrint(new ProjectApplyBasicFuzzyInfo(), 0, 0, "NoSuchColumn", false, null));
            // The growth must stay below the number of calls; one leaked session per refused call
            // would reach 20, while a few sessions opened meanwhile by other clients still pass.
            Assert.True(Convert.ToInt64(DBHelper.ExecuteScalar(sessions)) - before < refusedCalls);
        }
    }
}
