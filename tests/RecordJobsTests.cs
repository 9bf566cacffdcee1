/*
 * Drives every concrete DBBase subclass through one lifecycle by reflection: Insert's parameter
 * gives the info type, GetSPPrefix names the table to empty, two made-up rows are inserted, then
 * GetByID, Update, exact and fuzzy search and count, paging, ordering and Delete are checked in
 * that order. Arguments of a class's own search and count methods are filled by parameter type, so
 * extra filter parameters run as null. A separate test covers DBMessage's filter on messages valid
 * now.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.solletra.project.module.bases;
using com.solletra.project.module.dataaccess;
using com.solletra.project.module.utility;
using Xunit;

// the record jobs empty each table first, so no other test runs beside them
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// The record jobs of every DBBase class, through its own public methods, against MariaDB.
    /// </summary>
    public class RecordJobsTests
    {
        /// <summary>
        /// One theory case per concrete subclass, passed by name so xUnit can show it; sorting by
        /// name keeps the case order stable.
        /// </summary>
        public static IEnumerable<object[]> Classes()
        {
            return typeof(DBBase).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(DBBase)) && !t.IsAbstract)
                .OrderBy(t => t.Name)
                .Select(t => new object[] { t.Name });
        }

        [Theory]
        [MemberData(nameof(Classes))]
        public void RecordJobsWork(string className)
        {
            Type dbType = typeof(DBBase).Assembly.GetTypes().Single(t => t.Name == className);
            DBBase db = (DBBase)dbType.GetMethod("GetInstance").Invoke(null, null);
            Type infoType = Method(dbType, "Insert", null).GetParameters()[0].ParameterType;
            // Swaps the trailing "Info" for "FuzzyInfo", e.g. ProjectApplyTeckDetails5Info becomes
            // ProjectApplyTeckDetails5FuzzyInfo.
            Type fuzzyType = infoType.Assembly.GetType(infoType.FullName.Substring(0, infoType.FullName.Length - 4) + "FuzzyInfo");
            PropertyInfo[] props = infoType.GetProperties();
            // The first property is taken as the key, so each info class must declare its key
            // first.
            PropertyInfo key = props[0];
            string table = ((Entity)Activator.CreateInstance(infoType)).GetSPPrefix();
            // The table is named by the info's stored-procedure prefix, so the two names must be
            // equal.
            DBHelper.ExecuteScalar("DELETE FROM `" + table + "`");

            // insert two rows; a text key is made up and Insert returns 0, a number key is given by the table
            Entity a = MadeUp(infoType, 1), b = MadeUp(infoType, 2);
            object keyA = Invoke(db, "Insert", a), keyB = Invoke(db, "Insert", b);
            if (key.PropertyType == typeof(string))
            {
                Assert.Equal(0, keyA);
                Assert.Equal(0, keyB);
            }
            else
            {
                // Number keys must be consecutive, e.g. 5 then 6; they are copied into a and b so
                // every later comparison includes them.
                Assert.Equal((int)keyA + 1, keyB);
                key.SetValue(a, keyA);
                key.SetValue(b, keyB);
            }
            object idA = key.GetValue(a), idB = key.GetValue(b);
            AssertSame(a, GetByID(db, idA));

            // update one field: it changes, the others stay
            PropertyInfo changed = props[1];
            // Only the key and props[1] are set; the check below needs Update to leave every null
            // field as it was.
            Entity change = (Entity)Activator.CreateInstance(infoType);
            key.SetValue(change, idA);
            // Row 3's value differs from both rows, e.g. 3001 for an int, so an update that wrote
            // nothing would fail.
            changed.SetValue(change, changed.GetValue(MadeUp(infoType, 3)));
            Invoke(db, "Update", change);
            changed.SetValue(a, changed.GetValue(change));
            AssertSame(a, GetByID(db, idA));

            // exact search and count on one field
            PropertyInfo field = props.Skip(1).FirstOrDefault(p => p.PropertyType == typeof(string)) ?? props.Last();
            // The field is the first text property after the key, or the last property if none is
            // text; its value in b occurs in no other row, so exactly one must match.
            Entity byField = (Entity)Activator.CreateInstance(infoType);
            field.SetValue(byField, field.GetValue(b));
            IList found = Search(db, "Search", byField, 0, 0, null, false);
            Assert.Single(found);
            AssertSame(b, (Entity)found[0]);
            Assert.Equal(1, Count(db, "GetCount", byField));

            // fuzzy search and count by part of a text, where the class has them
            if (Method(dbType, "FuzzySearch", fuzzyType) != null)
            {
                Entity fuzzy = (Entity)Activator.CreateInstance(fuzzyType);
                // For text, characters 1 to 4 of b's value, e.g. "2c1x" from "r2c1x", a part
                // absent from a's "r1c1x".
                object part = field.PropertyType == typeof(string) ? ((string)field.GetValue(b)).Substring(1, 4) : field.GetValue(b);
                field.SetValue(fuzzy, part);
                found = Search(db, "FuzzySearch", fuzzy, 0, 0, null, false);
                Assert.Single(found);
                Assert.Equal(idB, key.GetValue(found[0]));
                Assert.Equal(1, Count(db, "GetFuzzyCount", fuzzy));
            }

            // paging: page 2 of size 1 is the second row; page 0 is every row
            Entity all = (Entity)Activator.CreateInstance(infoType);
            // Ordered by key ascending, page 2 of size 1 is b, whose key is the higher.
            found = Search(db, "Search", all, 2, 1, key.Name, false);
            Assert.Equal(new[] { idB }, found.Cast<object>().Select(key.GetValue));
            // A page index of 0 ignores the size and returns both rows.
            Assert.Equal(2, Search(db, "Search", all, 0, 1, null, false).Count);
            Assert.Equal(2, Count(db, "GetCount", all));

            // order by a non-key column descending
            PropertyInfo last = props.Last();
            found = Search(db, "Search", all, 0, 0, last.Name, true);
            // MadeUp makes the rows' values differ, e.g. 2001 against 1001, so descending puts b
            // first unless a's value compares greater.
            object[] expected = Comparer.Default.Compare(last.GetValue(a), last.GetValue(b)) > 0 ? new[] { idA, idB } : new[] { idB, idA };
            Assert.Equal(expected, found.Cast<object>().Select(key.GetValue));

            // delete
            Invoke(db, "Delete", idA);
            // A deleted row makes GetByID return null rather than throw.
            Assert.Null(GetByID(db, idA));
            Assert.NotNull(GetByID(db, idB));
        }

        [Fact]
        public void MessageSearchKeepsOnlyTheMessagesValidNowWhenAsked()
        {
            DBMessage messages = DBMessage.GetInstance();
            string title = "m" + Guid.NewGuid().ToString("N");
            int valid = messages.Insert(new MessageInfo { Title = title, StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now.AddDays(1) });
            messages.Insert(new MessageInfo { Title = title, StartTime = DateTime.Now.AddDays(-3), EndTime = DateTime.Now.AddDays(-2) });
            MessageInfo filter = new MessageInfo { Title = title };

            // Of two messages sharing a fresh title only the first spans now; "1" keeps messages
            // valid now, while "0" applies no time filter and counts both.
            Assert.Equal(new int?[] { valid }, messages.Search(filter, 0, 0, null, false, null, "1").Select(m => m.MsgID));
            Assert.Equal(1, messages.GetCount(filter, null, "1"));
            Assert.Equal(2, messages.GetCount(filter, null, "0"));
        }

        /// <summary>
        /// Builds a value distinct per row and column: text keys KEY_&lt;row&gt;X, number keys null
        /// for the table to assign, ints row*1000+i, doubles that plus 0.25, dates January 1 of
        /// 2020+row at 08:30 plus i days, and text "r&lt;row&gt;c&lt;i&gt;x" otherwise; row 2,
        /// column 3 gives 2003 or "r2c3x".
        /// </summary>
        private static Entity MadeUp(Type infoType, int row)
        {
            Entity info = (Entity)Activator.CreateInstance(infoType);
            PropertyInfo[] props = infoType.GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                Type type = Nullable.GetUnderlyingType(props[i].PropertyType) ?? props[i].PropertyType;
                object value;
                if (i == 0)
                    value = type == typeof(string) ? (object)("KEY_" + row + "X") : null;
                else if (type == typeof(int))
                    value = row * 1000 + i;
                else if (type == typeof(double))
                    value = row * 1000 + i + 0.25;
                else if (type == typeof(DateTime))
                    value = new DateTime(2020 + row, 1, 1, 8, 30, 0).AddDays(i);
                else
                    value = "r" + row + "c" + i + "x";
                props[i].SetValue(info, value);
            }
            return info;
        }

        private static void AssertSame(Entity expected, Entity actual)
        {
            Assert.NotNull(actual);
            // object.Equals compares boxed values and nulls by value, and the message names the
            // property that differs.
            foreach (PropertyInfo p in expected.GetType().GetProperties())
                Assert.True(Equals(p.GetValue(expected), p.GetValue(actual)), p.Name + ": " + p.GetValue(expected) + " != " + p.GetValue(actual));
        }

        private static MethodInfo Method(Type dbType, string name, Type first)
        {
            // The first parameter must be exactly first, or any Entity subclass when first is
            // null; methods declared on dbType itself are preferred over inherited ones, and null
            // comes back when none fits.
            return dbType.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == name && m.GetParameters().Length > 0)
                .Where(m => first == null ? m.GetParameters()[0].ParameterType.IsSubclassOf(typeof(Entity)) : m.GetParameters()[0].ParameterType == first)
                .OrderByDescending(m => m.DeclaringType == dbType)
                .FirstOrDefault();
        }

        private static object Invoke(DBBase db, string name, object argument)
        {
            // Picks the class's own one-parameter method that accepts the argument, e.g. Delete
            // taking a boxed int key.
            MethodInfo method = db.GetType().GetMethods().First(m => m.Name == name && m.DeclaringType == db.GetType()
                && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(argument));
            try
            {
                return method.Invoke(db, new[] { argument });
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so the test reports the data-access error itself.
                throw ex.InnerException;
            }
        }

        private static Entity GetByID(DBBase db, object id)
        {
            return (Entity)Invoke(db, "GetByID", id);
        }

        /// <summary>
        /// The class's own search (or DBBase's), its arguments filled by type: page index, page size, order, descending, user role.
        /// </summary>
        private static IList Search(DBBase db, string name, Entity info, int pageIndex, int pageSize, string orderBy, bool isDesc)
        {
            // Falls back to DBBase's own Search when the class has none for this info type.
            MethodInfo method = Method(db.GetType(), name, info.GetType()) ?? Method(typeof(DBBase), "Search", typeof(Entity));
            Queue<object> ints = new Queue<object>(new object[] { pageIndex, pageSize });
            Queue<object> strings = new Queue<object>(new object[] { orderBy, null, null });
            // Each int takes the next of pageIndex and pageSize, the bool takes isDesc, and every
            // other parameter the next of orderBy, null, null; a third int or fourth other
            // parameter would empty its queue and throw.
            object[] args = method.GetParameters().Skip(1).Select(p =>
                p.ParameterType == typeof(int) ? ints.Dequeue() : p.ParameterType == typeof(bool) ? isDesc : strings.Dequeue()).ToArray();
            return (IList)Call(db, method, info, args);
        }

        private static int Count(DBBase db, string name, Entity info)
        {
            MethodInfo method = Method(db.GetType(), name, info.GetType()) ?? Method(typeof(DBBase), "GetCount", typeof(Entity));
            // Every parameter after the filter gets null, which reflection passes as the default
            // for a value type, e.g. 0 for an int.
            object[] args = method.GetParameters().Skip(1).Select(p => (object)null).ToArray();
            return (int)Call(db, method, info, args);
        }

        private static object Call(DBBase db, MethodInfo method, Entity info, object[] args)
        {
            try
            {
                // The filter goes first, then the filled arguments in parameter order.
                return method.Invoke(db, new object[] { info }.Concat(args).ToArray());
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }
    }
}
