/*
 * Checks, without a database, the naming and parameter rules of the entity types, the private
 * static DBBase.GetSPName reached by reflection, the connection string that DBHelper exposes and
 * DBHelper's text-between helper. Each test calls the code directly and asserts on the returned
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using com.solletra.project.module.bases;
using com.solletra.project.module.dataaccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The rules that the record jobs rest on, with no database.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void EntityNamesItsProceduresAndSendsOnlyTheValuesThatAreSet()
        {
            Assert.Equal("log", new LogInfo().GetSPPrefix());
            Assert.Equal("log", new LogFuzzyInfo().GetSPPrefix());
            Assert.Equal("unitinfo", new UnitInfoInfo().GetSPPrefix());

            LogInfo info = new LogInfo { UserName = "bob", LoginTime = new DateTime(2024, 5, 6) };
            List<SqlParameter> parameters = info.GetSqlParameters();
            Assert.Equal(new[] { "@username", "@logintime" }, parameters.Select(p => p.ParameterName));
            Assert.Equal("bob", parameters[0].Value);
            // GetSqlParameters(true) hands back a different list object from the earlier call, not
            // the same instance.
            Assert.NotSame(parameters, info.GetSqlParameters(true));
        }

        [Fact]
        public void GetSPNameRefusesAnEmptyPrefix()
        {
            MethodInfo getSPName = typeof(DBBase).GetMethod("GetSPName", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal("log_search", getSPName.Invoke(null, new object[] { "log", "search" }));
            // MethodInfo.Invoke wraps whatever the method throws in a TargetInvocationException,
            // so the ApplicationException is checked as its InnerException.
            TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() => getSPName.Invoke(null, new object[] { "", "search" }));
            Assert.IsType<ApplicationException>(ex.InnerException);
        }

        [Fact]
        public void ConnectionStringIsDecryptedFromTheConfig()
        {
            // The expected plain text is written out here, so this test must change whenever the
            // configured value behind ConnectionString changes.
            Assert.Equal("Data Source=localhost;Initial Catalog=project;User ID=project;Password=project2026", DBHelper.ConnectionString);
        }

        [Fact]
        public void GetMidStrByStartAndEndStrTakesTheTextBetween()
        {
            // "id=[42];" with markers "[" and "]" gives the "42" between them.
            Assert.Equal("42", DBHelper.GetMidStrByStartAndEndStr("id=[42];", "[", "]"));
            // A missing start marker gives null rather than an empty string, and so does null
            // input.
            Assert.Null(DBHelper.GetMidStrByStartAndEndStr("id=42;", "[", "]"));
            Assert.Null(DBHelper.GetMidStrByStartAndEndStr(null, "[", "]"));
        }
    }
}
