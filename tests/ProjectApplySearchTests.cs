/*
 * Each test inserts its own projects through Project, sometimes with pre-choices or the dated set,
 * then runs one search or count of DBProjectApply or DBProjectApplyBasic and compares the letters
 * of the returned names. Letters strips the prefix and sorts, so most checks ignore row order;
 * ordering and paging show only in which rows remain. The tag also goes into ChsCode so the
 * exact-match AdvanceSearch can select these rows.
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
    /// The named searches of DBProjectApply and DBProjectApplyBasic against MariaDB. Each test makes its
    /// own projects, named "x" + a fresh tag + a letter, so that the other rows of the tables don't matter.
    /// </summary>
    public class ProjectApplySearchTests
    {
        private readonly DBProjectApply projects = DBProjectApply.GetInstance();
        private readonly string tag = Guid.NewGuid().ToString("N");

        /// <summary>
        /// A filter on the tag alone; the fuzzy searches match contained text, so it selects every
        /// name Project builds.
        /// </summary>
        private ProjectApplyFuzzyInfo Mine
        {
            get { return new ProjectApplyFuzzyInfo { ProjectName = tag }; }
        }

        private ProjectApplyInfo Project(string letter, Action<ProjectApplyInfo> set = null)
        {
            // ChsCode carries the whole tag, since the exact-match searches cannot use part of a
            // name.
            ProjectApplyInfo info = new ProjectApplyInfo { ProjectName = "x" + tag + letter, ChsCode = tag };
            if (set != null)
                set(info);
            // The returned key is written back so PreChoose can link rows to this project.
            info.ProjectID = projects.Insert(info);
            return info;
        }

        private void PreChoose(ProjectApplyInfo project, string isPass, string verifier = null)
        {
            DBPreChoose.GetInstance().Insert(new PreChooseInfo { ProjectID = project.ProjectID, IsPass = isPass, Verifier = verifier });
        }

        // Projects a, b, d of a user of type 1 and c of a user of type 2, submitted 2021-03-15, 2021-05-01,
        // 2021-04-30 22:00 and 2021-02-28.
        private void DatedProjects()
        {
            // Two users of one name but types 1 and 2; the usertype filters reach them through
            // each project's UserID.
            int one = DBUsers.GetInstance().Insert(new UsersInfo { UserName = "u" + tag, Type = "1" });
            int two = DBUsers.GetInstance().Insert(new UsersInfo { UserName = "u" + tag, Type = "2" });
            Project("a", p => { p.UserID = one; p.SubmitTime = new DateTime(2021, 3, 15); });
            Project("b", p => { p.UserID = one; p.SubmitTime = new DateTime(2021, 5, 1); });
            Project("c", p => { p.UserID = two; p.SubmitTime = new DateTime(2021, 4, 30, 22, 0, 0); });
            Project("d", p => { p.UserID = one; p.SubmitTime = new DateTime(2021, 2, 28); });
        }

        private string[] Letters(DataSet data)
        {
            return Letters(data.Tables[0].Rows.Cast<DataRow>().Select(row => (string)row["ProjectName"]));
        }

        private string[] Letters(IEnumerable<string> names)
        {
            // Removing the prefix leaves the letter, e.g. "b", and sorting makes the comparison
            // independent of row order.
            return names.Select(name => name.Replace("x" + tag, "")).OrderBy(letter => letter).ToArray();
        }

        [Fact]
        public void SearchForPreChooseFiltersOnThePreChoiceAndReturnsIt()
        {
            ProjectApplyInfo a = Project("a"), b = Project("b");
            Project("c");
            PreChoose(a, "1", "ann");
            PreChoose(b, "0");

            // arguments: isPreChoose, verify, isPass
            Assert.Equal(new[] { "a", "b", "c" }, Letters(projects.SearchForPreChoose(Mine, 0, 0, null, false, null, null, null, null)));
            // isPreChoose "1" keeps projects with a pre-choice row, a and b; "0" keeps c, which
            // has none.
            Assert.Equal(new[] { "a", "b" }, Letters(projects.SearchForPreChoose(Mine, 0, 0, null, false, null, "1", null, null)));
            Assert.Equal(new[] { "c" }, Letters(projects.SearchForPreChoose(Mine, 0, 0, null, false, null, "0", null, null)));
            // isPass "1" keeps a alone.
            Assert.Equal(new[] { "a" }, Letters(projects.SearchForPreChoose(Mine, 0, 0, null, false, null, null, null, "1")));
            // verify splits on whether a Verifier was recorded: only a has one, so "0" gives b and
            // c, and "1" gives a with its Verifier.
            Assert.Equal(new[] { "b", "c" }, Letters(projects.SearchForPreChoose(Mine, 0, 0, null, false, null, null, "0", null)));
            DataSet verified = projects.SearchForPreChoose(Mine, 0, 0, null, false, null, null, "1", null);
            Assert.Equal(new[] { "a" }, Letters(verified));
            Assert.Equal("ann", verified.Tables[0].Rows[0]["Verifier"]);
            // Ordered by name descending the rows are c, b, a, and page 2 of size 1 is b.
            Assert.Equal(new[] { "b" }, Letters(projects.SearchForPreChoose(Mine, 2, 1, "ProjectName", true, null, null, null, null)));

            Assert.Equal(3, projects.GetCountForPreChoose(Mine, null, null, null, null));
            Assert.Equal(2, projects.GetCountForPreChoose(Mine, null, "1", null, null));
            // All three filters at "1" leave a alone.
            Assert.Equal(1, projects.GetCountForPreChoose(Mine, null, "1", "1", "1"));
        }

        [Fact]
        public void SearchForPreChooseForPrintKeepsThePreChosenProjectsOfThatIsPass()
        {
            ProjectApplyInfo a = Project("a"), b = Project("b");
            Project("c");
            PreChoose(a, "1");
            PreChoose(b, "0");

            // Only pre-chosen projects appear, so c is missing even with no isPass filter.
            Assert.Equal(new[] { "a", "b" }, Letters(projects.SearchForPreChooseForPint(Mine, 0, 0, null, false, null, null)));
            Assert.Equal(new[] { "a" }, Letters(projects.SearchForPreChooseForPint(Mine, 0, 0, null, false, null, "1")));
            Assert.Equal(2, projects.GetCountForPreChooseForPint(Mine, null, null));
            // isPass "0" counts b alone.
            Assert.Equal(1, projects.GetCountForPreChooseForPint(Mine, null, "0"));
        }

        [Fact]
        public void SearchForViewFiltersOnIsPassAndTheAddedCondition()
        {
            ProjectApplyInfo a = Project("a", p => p.PlanType = "p1"), b = Project("b", p => p.PlanType = "p2");
            PreChoose(a, "1");
            PreChoose(b, "0");

            // arguments: isPass, sqlText
            Assert.Equal(new[] { "a", "b" }, Letters(projects.SearchForPreView(Mine, 0, 0, null, false, null, null, null)));
            Assert.Equal(new[] { "a" }, Letters(projects.SearchForPreView(Mine, 0, 0, null, false, null, "1", null)));
            // The raw condition is added to the filter and uses backquoted MariaDB column names.
            Assert.Equal(new[] { "b" }, Letters(projects.SearchForPreView(Mine, 0, 0, null, false, null, null, "`PlanType` = 'p2'")));
            Assert.Equal(1, projects.GetCountForView(Mine, null, "1", null));
            // Both conditions hold together: a passed but is p1, b is p2 but failed, so nothing
            // remains.
            Assert.Equal(0, projects.GetCountForView(Mine, null, "1", "`PlanType` = 'p2'"));
        }

        [Fact]
        public void AdvanceSearchKeepsTheExactMatchesOfThatUserTypeSubmittedInTheMonths()
        {
            DatedProjects();
            // An exact filter on ChsCode; the name stays unset because this search matches whole
            // values.
            ProjectApplyInfo mine = new ProjectApplyInfo { ChsCode = tag };

            // arguments: usertype, M, Y, MM, YY
            List<ProjectApplyInfo> found = projects.AdvanceSearch(mine, 0, 0, null, false, null, 1, "3", "2021", "4", "2021");
            // From March to April 2021 with user type 1 only a remains: b is May 1, d is February
            // 28, and c belongs to the type 2 user.
            Assert.Equal(new[] { "a" }, Letters(found.Select(p => p.ProjectName)));
            Assert.Equal(new DateTime(2021, 3, 15), found[0].SubmitTime);
            // Type 2 gives c, submitted at 22:00 on April 30, so the end month counts through its
            // last evening.
            Assert.Equal(new[] { "c" }, Letters(projects.AdvanceSearch(mine, 0, 0, null, false, null, 2, "3", "2021", "4", "2021").Select(p => p.ProjectName)));
            // Type 0 drops the user type filter.
            Assert.Equal(new[] { "a", "c" }, Letters(projects.AdvanceSearch(mine, 0, 0, null, false, null, 0, "3", "2021", "4", "2021").Select(p => p.ProjectName)));
            // The tag without its first character matches nothing, so ChsCode is compared whole.
            Assert.Empty(projects.AdvanceSearch(new ProjectApplyInfo { ChsCode = tag.Substring(1) }, 0, 0, null, false, null, 0, null, null, null, null));

            // With no months the counts cover all four projects, or the three of the type 1 user.
            Assert.Equal(4, projects.GetAdvanceCount(mine, null, 0, null, null, null, null));
            Assert.Equal(3, projects.GetAdvanceCount(mine, null, 1, null, null, null, null));
            Assert.Equal(1, projects.GetAdvanceCount(mine, null, 1, "3", "2021", "4", "2021"));
        }

        [Fact]
        public void AdvanceFuzzySearchAlsoAddsTheSqlCondition()
        {
            DatedProjects();

            // arguments: usertype, M, Y, MM, YY, sqlstr
            Assert.Equal(new[] { "a" }, Letters(projects.AdvanceFuzzySearch(Mine, 0, 0, null, false, null, 1, "3", "2021", "4", "2021", null)));
            // An empty sqlstr acts like null.
            Assert.Equal(new[] { "a", "c" }, Letters(projects.AdvanceFuzzySearch(Mine, 0, 0, null, false, null, 0, "3", "2021", "4", "2021", "")));
            // With type 0 and no months only the raw condition narrows, dropping the name ending
            // in a.
            Assert.Equal(new[] { "b", "c", "d" }, Letters(projects.AdvanceFuzzySearch(Mine, 0, 0, null, false, null, 0, null, null, null, null, "`ProjectName` NOT LIKE '%a'")));
            Assert.Equal(1, projects.GetAdvanceFuzzyCount(Mine, null, 1, "3", "2021", "4", "2021", null));
            // Empty month strings skip the date range, so the condition alone keeps a and b of
            // type 1, both from March on, and drops d.
            Assert.Equal(2, projects.GetAdvanceFuzzyCount(Mine, null, 1, "", "", "", "", "`SubmitTime` >= '2021-03-01'"));
        }

        [Fact]
        public void ProjectApplyBasicSearchForPrintFindsContainedValues()
        {
            DBProjectApplyBasic basics = DBProjectApplyBasic.GetInstance();
            // The two Responser values differ only in their first letter, so a contained-text
            // filter can match both or one.
            basics.Insert(new ProjectApplyBasicInfo { ProjectName = "x" + tag + "a", Responser = "ra" + tag });
            basics.Insert(new ProjectApplyBasicInfo { ProjectName = "x" + tag + "b", Responser = "rb" + tag });
            ProjectApplyBasicFuzzyInfo mine = new ProjectApplyBasicFuzzyInfo { ProjectName = tag };

            Assert.Equal(new[] { "a", "b" }, Letters(basics.SearchForPrint(mine, 0, 0, null, false, null)));
            // Ordered by name descending the rows are b, a, and page 2 of size 1 is a.
            Assert.Equal(new[] { "a" }, Letters(basics.SearchForPrint(mine, 2, 1, "ProjectName", true, null)));
            Assert.Equal(new[] { "b" }, Letters(basics.SearchForPrint(new ProjectApplyBasicFuzzyInfo { Responser = "rb" + tag }, 0, 0, null, false, null)));
            Assert.Equal(2, basics.GetCountForPrint(mine, null));
            // "a" plus the tag is contained only in "ra" plus the tag, so one row counts.
            Assert.Equal(1, basics.GetCountForPrint(new ProjectApplyBasicFuzzyInfo { Responser = "a" + tag }, null));
        }
    }
}
