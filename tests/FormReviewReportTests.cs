/*
 * Each test inserts projects, reviews, pre-choices and units through the small helpers, then calls
 * one query of DBFormReview, DBReport or DBCodeMaster and checks the ids or columns it returns.
 * Results are read from the first table of the DataSet in the order the query gives, so list
 * assertions also check ordering. Ages are set relative to now, so the day limits in the queries
 * decide which rows qualify.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using com.solletra.project.module.bases;
using com.solletra.project.module.dataaccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The named searches and reports of DBFormReview, DBReport and DBCodeMaster, against MariaDB,
    /// on rows made for each test with a tag of its own.
    /// </summary>
    public class FormReviewReportTests
    {
        /// <summary>
        /// Ten hex characters of a fresh GUID; xUnit builds a new instance per test, so each test
        /// gets its own tag.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>
        /// Inserts one project and returns its new ID; SubmitTime is daysAgo days before now, which
        /// lets a test put a project on either side of a query's day limit. Arguments left out stay
        /// null.
        /// </summary>
        private static int Project(string name, string responser = null, string unit = null, int? recomm = null,
            string planType = null, int daysAgo = 1, string progress = null, string copyNum = null)
        {
            return DBProjectApply.GetInstance().Insert(new ProjectApplyInfo
            {
                ProjectName = name, ProjectResponser = responser, UnitName = unit, RecommID = recomm, PlanType = planType,
                SubmitTime = DateTime.Now.AddDays(-daysAgo), Progress = progress, CopyNum = copyNum
            });
        }

        /// <summary>
        /// A project with any review counts as reviewed in the queries below, as ExpiredUnit and
        /// the report counts show.
        /// </summary>
        private static int Review(int projectId, string state = null)
        {
            return DBFormReview.GetInstance().Insert(new FormReviewInfo { ProjectID = projectId, FormState = state });
        }

        /// <summary>
        /// isPass is a text flag; these tests use "1" for passed and "0" for not.
        /// </summary>
        private static void PreChoose(int projectId, string isPass)
        {
            DBPreChoose.GetInstance().Insert(new PreChooseInfo { ProjectID = projectId, IsPass = isPass });
        }

        /// <summary>
        /// Returns the new unit's ID, which projects take as their RecommID.
        /// </summary>
        private static int Unit(string name)
        {
            return DBUnitInfo.GetInstance().Insert(new UnitInfoInfo { UnitName = name });
        }

        /// <summary>
        /// Keeps the row order of the first table, so comparing these lists also checks the query's
        /// ordering.
        /// </summary>
        private static List<object> Column(DataSet ds, string column)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[column]).ToList();
        }

        private static List<int> Ids(DataSet ds, string column = "ProjectID")
        {
            // Convert.ToInt32 accepts whichever numeric type a key or count column comes back as.
            return Column(ds, column).Select(Convert.ToInt32).ToList();
        }

        [Fact]
        public void ExpiredUnitListsTheUnitsUnreviewedProjectsOlderThanTheDays()
        {
            string unit = "Unit-" + tag;
            int overdue = Project("a", unit: unit, daysAgo: 40);
            int reviewed = Project("b", unit: unit, daysAgo: 40);
            Review(reviewed);
            Project("c", unit: unit, daysAgo: 5);
            Project("d", unit: "Other-" + tag, daysAgo: 40);

            // Only the first project qualifies: the second has a review, the third is 5 days old
            // against the 30-day limit, and the fourth belongs to another unit.
            Assert.Equal(new[] { overdue }, Ids(DBFormReview.GetInstance().GetExpiredUnit(unit, 30)));
        }

        [Fact]
        public void RepeartListsThePersonsOtherProjects()
        {
            string person = "P-" + tag;
            int first = Project("a", person), second = Project("b", person), third = Project("c", person);
            Project("d", "Q-" + tag);

            // The second argument is the project to leave out, so the person's other two come back
            // and Q's project is not matched.
            Assert.Equal(new[] { second, third }, Ids(DBFormReview.GetInstance().GetRepeart(person, first)));
        }

        [Fact]
        public void InresearchListsTheNamedPersonsRecentProjects()
        {
            int a = Project("a", "A-" + tag, daysAgo: 10), b = Project("b", "B-" + tag, daysAgo: 10);
            Project("c", "C-" + tag, daysAgo: 100);
            Project("d", "D-" + tag, daysAgo: 10);

            // Three names and a day limit: A and B are 10 days old and kept, C at 100 days is past
            // the 30, and D is not named.
            DataSet ds = DBFormReview.GetInstance().GetInresearch("A-" + tag, "B-" + tag, "C-" + tag, 30);
            Assert.Equal(new[] { a, b }, Ids(ds));
        }

        [Fact]
        public void OldProjectReturnsTheProjectOfTheId()
        {
            int old = Project("old-" + tag);
            Project("new-" + tag);

            // Returns just the project of that ID, with its columns such as ProjectName.
            DataSet ds = DBFormReview.GetInstance().GetOldProject(old);
            Assert.Equal(new[] { old }, Ids(ds));
            Assert.Equal("old-" + tag, ds.Tables[0].Rows[0]["ProjectName"]);
        }

        [Fact]
        public void FormReViewReportCountsTheTypesProjectsAndReviews()
        {
            string type = "T" + tag;
            Review(Project("a", planType: type));
            Project("b", planType: type);
            Project("c", planType: "U" + tag);

            // One row for the type: both of its projects count in ProjectCount, only the reviewed
            // one in ReviewedCount, and the U project is outside the filter.
            DataTable table = DBFormReview.GetInstance().GetFormReViewReport(type).Tables[0];
            Assert.Equal(1, table.Rows.Count);
            Assert.Equal(type, table.Rows[0]["PlanType"]);
            Assert.Equal(2, Convert.ToInt32(table.Rows[0]["ProjectCount"]));
            Assert.Equal(1, Convert.ToInt32(table.Rows[0]["ReviewedCount"]));
        }

        [Fact]
        public void ProjectInfoListListsTheTypesProjectsWithTheirReview()
        {
            string type = "T" + tag;
            int reviewed = Project("a", planType: type), plain = Project("b", planType: type);
            Review(reviewed, "old");
            Review(reviewed, "passed");
            Project("c", planType: "U" + tag);

            DataSet ds = DBFormReview.GetInstance().Get_ProjectInfoList(type);
            // The reviewed project appears once although it has two reviews, with the state
            // "passed"; the unreviewed one has DBNull for FormState.
            Assert.Equal(new[] { reviewed, plain }, Ids(ds));
            Assert.Equal(new object[] { "passed", DBNull.Value }, Column(ds, "FormState"));
        }

        [Fact]
        public void PrjectbyRecommunitReportCountsEachBodysRecommendations()
        {
            int a = Unit("Rec-" + tag + "-A"), b = Unit("Rec-" + tag + "-B");
            Unit("Rec-" + tag + "-C");
            Project("a1", recomm: a, progress: "2", copyNum: "3");
            Project("a2", recomm: a, progress: "1", copyNum: "3");
            Project("b1", recomm: b, progress: "2");

            // Ordered by UnitName descending, B comes before A; unit C, with no projects at all,
            // is not listed.
            DataSet all = DBReport.GetprjectbyRecommunitReport(0, "Rec-" + tag, 0, 0, "UnitName", true, 0, 0, 0);
            Assert.Equal(new[] { b, a }, Ids(all, "UnitInfoID"));
            Assert.Equal(new[] { 1, 2 }, Ids(all, "ProjectCount"));
            // With 2, 1, 0 as the trailing numbers the counts drop to 1 and 0, yet both units stay
            // listed.
            DataSet staged = DBReport.GetprjectbyRecommunitReport(0, "Rec-" + tag, 0, 0, null, false, 2, 1, 0);
            Assert.Equal(new[] { 1, 0 }, Ids(staged, "ProjectCount"));
            // The count is of units, 2 for the name part; given b's ID and no name it is 1.
            Assert.Equal(2, DBReport.GetCountprjectbyRecommunitReport(0, "Rec-" + tag));
            Assert.Equal(1, DBReport.GetCountprjectbyRecommunitReport(b, null));
        }

        [Fact]
        public void PrjectbyRecommunitListListsTheBodysProjectsOfTheType()
        {
            string type = "T" + tag;
            int body = Unit("Rec-" + tag), other = Unit("Other-" + tag);
            int reviewed = Project("a-" + tag, recomm: body, planType: type), plain = Project("b-" + tag, recomm: body, planType: type);
            Review(reviewed);
            Project("c", recomm: body, planType: "U" + tag);
            Project("d", recomm: other, planType: type);

            // Lists one unit's projects of one type, each with the unit's name as RecommUnitName;
            // the U-type project and the other unit's project are left out.
            DataSet ds = DBReport.GetprjectbyRecommunitList(body, type, 0, 0, null, false, 0, 0, 0, null);
            Assert.Equal(new[] { reviewed, plain }, Ids(ds));
            Assert.Equal("Rec-" + tag, ds.Tables[0].Rows[0]["RecommUnitName"]);
            // The two ints 1 and 2 leave only the second row.
            Assert.Equal(new[] { plain }, Ids(DBReport.GetprjectbyRecommunitList(body, type, 1, 2, null, false, 0, 0, 0, null)));
            Assert.Equal(1, DBReport.GetCountprjectbyRecommunitList(body, type, 0, 0, 1, null));
            // The last argument is a raw SQL condition; here it narrows the count to the one
            // project named, quoting the tag directly.
            Assert.Equal(1, DBReport.GetCountprjectbyRecommunitList(body, type, 0, 0, 0, "ProjectName = 'b-" + tag + "'"));
        }

        [Fact]
        public void RecommJoinReportCountsEachBodysShortlistedProjects()
        {
            int a = Unit("Rec-" + tag + "-A"), b = Unit("Rec-" + tag + "-B");
            PreChoose(Project("a1", recomm: a), "1");
            PreChoose(Project("a2", recomm: a), "0");
            Project("a3", recomm: a);
            PreChoose(Project("b1", recomm: b), "1");

            // ProjectCount counts every project of a unit and JoinCount only those pre-chosen with
            // IsPass "1": A has 3 and 1, B has 1 and 1.
            DataSet ds = DBReport.GetRecommJoinReport(0, "Rec-" + tag, 0, 0, null, false, 0, 0, 0);
            Assert.Equal(new[] { a, b }, Ids(ds, "UnitInfoID"));
            Assert.Equal(new[] { 3, 1 }, Ids(ds, "ProjectCount"));
            Assert.Equal(new[] { 1, 1 }, Ids(ds, "JoinCount"));
            // The ints 1 and 2 again leave only the second row, unit B.
            Assert.Equal(new[] { b }, Ids(DBReport.GetRecommJoinReport(0, "Rec-" + tag, 1, 2, null, false, 0, 0, 0), "UnitInfoID"));
            Assert.Equal(2, DBReport.GetCountRecommJoinReport(0, "Rec-" + tag));
        }

        [Fact]
        public void RecommJoinPjeListListsTheBodysShortlistedProjects()
        {
            int body = Unit("Rec-" + tag), other = Unit("Other-" + tag);
            int passed = Project("a", recomm: body), failed = Project("b", recomm: body);
            PreChoose(passed, "1");
            PreChoose(failed, "0");
            PreChoose(Project("c", recomm: other), "1");

            // With 1 first only the passed project returns; the other unit's project is outside
            // the name filter.
            Assert.Equal(new[] { passed }, Ids(DBReport.GetRecommJoinPjeList(1, "Rec-" + tag, 0, 0, null, false, 0, 0, 0, null)));
            DataSet all = DBReport.GetRecommJoinPjeList(0, "Rec-" + tag, 0, 0, "ProjectID", true, 0, 0, 0, null);
            // With 0 first, ordered by ProjectID ascending, both pre-chosen projects return,
            // Shortlisted mirroring their IsPass.
            Assert.Equal(new[] { failed, passed }, Ids(all));
            Assert.Equal(new[] { 0, 1 }, Ids(all, "Shortlisted"));
            // The raw condition may name the result's Shortlisted column, so it counts the failed
            // project alone.
            Assert.Equal(1, DBReport.GetCountRecommJoinPjeList(0, "Rec-" + tag, 0, 0, 0, "Shortlisted = 0"));
        }

        [Fact]
        public void GetByCodeTypeReturnsEveryCodeOfTheType()
        {
            DBCodeMaster codes = DBCodeMaster.GetInstance();
            // Insert returns 0 here, since the key is the CodeKey given rather than one the table
            // makes.
            Assert.Equal(0, codes.Insert(new CodeMasterInfo { CodeKey = "SIZE_S" + tag, CodeType = "CT" + tag, CodeText = "small" }));
            codes.Insert(new CodeMasterInfo { CodeKey = "SIZE_L" + tag, CodeType = "CT" + tag, CodeText = "large" });
            codes.Insert(new CodeMasterInfo { CodeKey = "SIZE_M" + tag, CodeType = "CU" + tag, CodeText = "other" });

            List<CodeMasterInfo> found = codes.GetByCodeType("CT" + tag);
            // Results come sorted, L before S though S was inserted first, and the CU code is left
            // out.
            Assert.Equal(new[] { "SIZE_L" + tag, "SIZE_S" + tag }, found.Select(c => c.CodeKey));
            Assert.Equal(new[] { "large", "small" }, found.Select(c => c.CodeText));
            Assert.All(found, c => Assert.Equal("CT" + tag, c.CodeType));
        }
    }
}
