/*
 * Maps database rows to ProjectApplyECommerceDetails3Info objects and runs stored procedures to
 * delete a record, fetch one by key, fetch a page of search results, or count matches. Callers
 * reach one shared instance through GetInstance, and each method builds its own parameter list and
 * reader. Search and FuzzySearch build a procedure name and filter parameters from the query
 * object, then SearchHelp appends paging, sort and role parameters. GetCount and GetFuzzyCount use
 * the same procedure names but pass them to GetCountHelp, which asks for a count instead. The
 * methods that catch errors here rethrow them as ProjectException, and SQL Server errors carry
 * 100000 plus the server's error number.
 */
using System;
using System.Data;
using System.Collections.Generic;

using System.Data.SqlClient;

using com.solletra.project.module.bases;

using com.solletra.project.module.utility;



namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Data access for ProjectApplyECommerceDetails3 records. Insert and Update are passed straight
    /// through to DBBase, and NewEntityFromReader is overridden so that rows become
    /// ProjectApplyECommerceDetails3Info objects. GetByID and SearchHelp in this class call it
    /// directly.
    /// </summary>
    public class DBProjectApplyECommerceDetails3 : DBBase
    {
        /// <summary>
        /// Created once during type initialisation. The runtime runs a static field initialiser a
        /// single time, so GetInstance needs no locking to hand out the same object.
        /// </summary>
        private static DBProjectApplyECommerceDetails3 instance = new DBProjectApplyECommerceDetails3();

        /// <summary>
        /// Protected rather than public, so only this class and its subclasses can construct it;
        /// other code must go through GetInstance.
        /// </summary>
        protected DBProjectApplyECommerceDetails3()
        {

        }

        public static DBProjectApplyECommerceDetails3 GetInstance()
        {
            // Returns the same object on every call. This class declares no other instance fields,
            // so its own methods keep nothing between calls.
            return instance;
        }
        /// <summary>
        /// 由DataReader生成实体
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        protected override com.solletra.project.module.bases.Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Builds a fresh object for each row. Every column is read by ordinal, from 0 to 149,
            // so the procedure's select list must present these 150 columns in exactly this order.
            // Adding or moving a column means shifting every index after it.
            com.solletra.project.module.bases.ProjectApplyECommerceDetails3Info info = new com.solletra.project.module.bases.ProjectApplyECommerceDetails3Info();

            // Column 0 is the only column read without a null check, so the key column is expected
            // to hold a value in every result set passed here.
            info.ProjectApplyECommerceDetails3ID = dataReader.GetInt32(0);
            // Columns 1 and 2 are read as integers, and from column 3 on every column is read as a
            // double. A NULL column is skipped, leaving the property at the value the new object
            // was constructed with, so a NULL and that initial value look the same afterwards.
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.Year = dataReader.GetInt32(2);
            // Columns 3 to 149 fall into 49 groups of three consecutive ordinals, whose property
            // names end in 1, 2 and 3 (or 22). For example, HuoBi1, HuoBi22 and HuoBi3 take
            // columns 3, 4 and 5.
            if (!dataReader.IsDBNull(3))
                info.HuoBi1 = dataReader.GetDouble(3);
            if (!dataReader.IsDBNull(4))
                info.HuoBi22 = dataReader.GetDouble(4);
            if (!dataReader.IsDBNull(5))
                info.HuoBi3 = dataReader.GetDouble(5);
            if (!dataReader.IsDBNull(6))
                info.DuanQi1 = dataReader.GetDouble(6);
            if (!dataReader.IsDBNull(7))
                info.DuanQi2 = dataReader.GetDouble(7);
            if (!dataReader.IsDBNull(8))
                info.DuanQi3 = dataReader.GetDouble(8);
            if (!dataReader.IsDBNull(9))
                info.ZhangKuang1 = dataReader.GetDouble(9);
            if (!dataReader.IsDBNull(10))
                info.ZhangKuang2 = dataReader.GetDouble(10);
            if (!dataReader.IsDBNull(11))
                info.ZhangKuang3 = dataReader.GetDouble(11);
            if (!dataReader.IsDBNull(12))
                info.QiTaZhangKuang1 = dataReader.GetDouble(12);
            if (!dataReader.IsDBNull(13))
                info.QiTaZhangKuang2 = dataReader.GetDouble(13);
            if (!dataReader.IsDBNull(14))
                info.QiTaZhangKuang3 = dataReader.GetDouble(14);
            if (!dataReader.IsDBNull(15))
                info.HuoCuan1 = dataReader.GetDouble(15);
            if (!dataReader.IsDBNull(16))
                info.HuoCuan2 = dataReader.GetDouble(16);
            if (!dataReader.IsDBNull(17))
                info.HuoCuan3 = dataReader.GetDouble(17);
            if (!dataReader.IsDBNull(18))
                info.LiuDongZiJin1 = dataReader.GetDouble(18);
            if (!dataReader.IsDBNull(19))
                info.LiuDongZiJin2 = dataReader.GetDouble(19);
            if (!dataReader.IsDBNull(20))
                info.LiuDongZiJin3 = dataReader.GetDouble(20);
            if (!dataReader.IsDBNull(21))
                info.GuDingZijin1 = dataReader.GetDouble(21);
            if (!dataReader.IsDBNull(22))
                info.GuDingZijin2 = dataReader.GetDouble(22);
            if (!dataReader.IsDBNull(23))
                info.GuDingZijin3 = dataReader.GetDouble(23);
            if (!dataReader.IsDBNull(24))
                info.GuDingHeJi1 = dataReader.GetDouble(24);
            if (!dataReader.IsDBNull(25))
                info.GuDingHeJi2 = dataReader.GetDouble(25);
            if (!dataReader.IsDBNull(26))
                info.GuDingHeJi3 = dataReader.GetDouble(26);
            if (!dataReader.IsDBNull(27))
                info.WuXingZiChang1 = dataReader.GetDouble(27);
            if (!dataReader.IsDBNull(28))
                info.WuXingZiChang2 = dataReader.GetDouble(28);
            if (!dataReader.IsDBNull(29))
                info.WuXingZiChang3 = dataReader.GetDouble(29);
            if (!dataReader.IsDBNull(30))
                info.DiYuanZiChang1 = dataReader.GetDouble(30);
            if (!dataReader.IsDBNull(31))
                info.DiYuanZiChang2 = dataReader.GetDouble(31);
            if (!dataReader.IsDBNull(32))
                info.DiYuanZiChang3 = dataReader.GetDouble(32);
            if (!dataReader.IsDBNull(33))
                info.ZongZiChang1 = dataReader.GetDouble(33);
            if (!dataReader.IsDBNull(34))
                info.ZongZiChang2 = dataReader.GetDouble(34);
            if (!dataReader.IsDBNull(35))
                info.ZongZiChang3 = dataReader.GetDouble(35);
            if (!dataReader.IsDBNull(36))
                info.DuanQiZhangKuang1 = dataReader.GetDouble(36);
            if (!dataReader.IsDBNull(37))
                info.DuanQiZhangKuang2 = dataReader.GetDouble(37);
            if (!dataReader.IsDBNull(38))
                info.DuanQiZhangKuang3 = dataReader.GetDouble(38);
            if (!dataReader.IsDBNull(39))
                info.YingFuZhuangKuang1 = dataReader.GetDouble(39);
            if (!dataReader.IsDBNull(40))
                info.YingFuZhuangKuang2 = dataReader.GetDouble(40);
            if (!dataReader.IsDBNull(41))
                info.YingFuZhuangKuang3 = dataReader.GetDouble(41);
            if (!dataReader.IsDBNull(42))
                info.YuShouZhuangKuang1 = dataReader.GetDouble(42);
            if (!dataReader.IsDBNull(43))
                info.YuShouZhuangKuang2 = dataReader.GetDouble(43);
            if (!dataReader.IsDBNull(44))
                info.YuShouZhuangKuang3 = dataReader.GetDouble(44);
            if (!dataReader.IsDBNull(45))
                info.YingFuGongZi1 = dataReader.GetDouble(45);
            if (!dataReader.IsDBNull(46))
                info.YingFuGongZi2 = dataReader.GetDouble(46);
            if (!dataReader.IsDBNull(47))
                info.YingFuGongZi3 = dataReader.GetDouble(47);
            if (!dataReader.IsDBNull(48))
                info.Q1TaYingFu1 = dataReader.GetDouble(48);
            if (!dataReader.IsDBNull(49))
                info.Q1TaYingFu2 = dataReader.GetDouble(49);
            if (!dataReader.IsDBNull(50))
                info.Q1TaYingFu3 = dataReader.GetDouble(50);
            if (!dataReader.IsDBNull(51))
                info.LiuDongFuZaiHeJi1 = dataReader.GetDouble(51);
            if (!dataReader.IsDBNull(52))
                info.LiuDongFuZaiHeJi2 = dataReader.GetDouble(52);
            if (!dataReader.IsDBNull(53))
                info.LiuDongFuZaiHeJi3 = dataReader.GetDouble(53);
            if (!dataReader.IsDBNull(54))
                info.FuZaiHeJi1 = dataReader.GetDouble(54);
            if (!dataReader.IsDBNull(55))
                info.FuZaiHeJi2 = dataReader.GetDouble(55);
            // Column 149 is the last one read; any further columns in the result set are never
            // looked at.
            if (!dataReader.IsDBNull(56))
                info.FuZaiHeJi3 = dataReader.GetDouble(56);
            if (!dataReader.IsDBNull(57))
                info.ShiShouZiBen1 = dataReader.GetDouble(57);
            if (!dataReader.IsDBNull(58))
                info.ShiShouZiBen2 = dataReader.GetDouble(58);
            if (!dataReader.IsDBNull(59))
                info.ShiShouZiBen3 = dataReader.GetDouble(59);
            if (!dataReader.IsDBNull(60))
                info.ZiBen1 = dataReader.GetDouble(60);
            if (!dataReader.IsDBNull(61))
                info.ZiBen2 = dataReader.GetDouble(61);
            if (!dataReader.IsDBNull(62))
                info.ZiBen3 = dataReader.GetDouble(62);
            if (!dataReader.IsDBNull(63))
                info.YingYu1 = dataReader.GetDouble(63);
            if (!dataReader.IsDBNull(64))
                info.YingYu2 = dataReader.GetDouble(64);
            if (!dataReader.IsDBNull(65))
                info.YingYu3 = dataReader.GetDouble(65);
            if (!dataReader.IsDBNull(66))
                info.FeiPeiLiYun1 = dataReader.GetDouble(66);
            if (!dataReader.IsDBNull(67))
                info.FeiPeiLiYun2 = dataReader.GetDouble(67);
            if (!dataReader.IsDBNull(68))
                info.FeiPeiLiYun3 = dataReader.GetDouble(68);
            if (!dataReader.IsDBNull(69))
                info.SuoYouQuanYi1 = dataReader.GetDouble(69);
            if (!dataReader.IsDBNull(70))
                info.SuoYouQuanYi2 = dataReader.GetDouble(70);
            if (!dataReader.IsDBNull(71))
                info.SuoYouQuanYi3 = dataReader.GetDouble(71);
            if (!dataReader.IsDBNull(72))
                info.YueWuShouRu1 = dataReader.GetDouble(72);
            if (!dataReader.IsDBNull(73))
                info.YueWuShouRu2 = dataReader.GetDouble(73);
            if (!dataReader.IsDBNull(74))
                info.YueWuShouRu3 = dataReader.GetDouble(74);
            if (!dataReader.IsDBNull(75))
                info.YueWuChengBen1 = dataReader.GetDouble(75);
            if (!dataReader.IsDBNull(76))
                info.YueWuChengBen2 = dataReader.GetDouble(76);
            if (!dataReader.IsDBNull(77))
                info.YueWuChengBen3 = dataReader.GetDouble(77);
            if (!dataReader.IsDBNull(78))
                info.JingYingFeiYong1 = dataReader.GetDouble(78);
            if (!dataReader.IsDBNull(79))
                info.JingYingFeiYong2 = dataReader.GetDouble(79);
            if (!dataReader.IsDBNull(80))
                info.JingYingFeiYong3 = dataReader.GetDouble(80);
            if (!dataReader.IsDBNull(81))
                info.YueWuLiRun1 = dataReader.GetDouble(81);
            if (!dataReader.IsDBNull(82))
                info.YueWuLiRun2 = dataReader.GetDouble(82);
            if (!dataReader.IsDBNull(83))
                info.YueWuLiRun3 = dataReader.GetDouble(83);
            if (!dataReader.IsDBNull(84))
                info.YueWuFeiYong1 = dataReader.GetDouble(84);
            if (!dataReader.IsDBNull(85))
                info.YueWuFeiYong2 = dataReader.GetDouble(85);
            if (!dataReader.IsDBNull(86))
                info.YueWuFeiYong3 = dataReader.GetDouble(86);
            if (!dataReader.IsDBNull(87))
                info.GuangLiFeiYong1 = dataReader.GetDouble(87);
            if (!dataReader.IsDBNull(88))
                info.GuangLiFeiYong2 = dataReader.GetDouble(88);
            if (!dataReader.IsDBNull(89))
                info.GuangLiFeiYong3 = dataReader.GetDouble(89);
            if (!dataReader.IsDBNull(90))
                info.CaiWuFeiYong1 = dataReader.GetDouble(90);
            if (!dataReader.IsDBNull(91))
                info.CaiWuFeiYong2 = dataReader.GetDouble(91);
            if (!dataReader.IsDBNull(92))
                info.CaiWuFeiYong3 = dataReader.GetDouble(92);
            if (!dataReader.IsDBNull(93))
                info.YingYeLiYun1 = dataReader.GetDouble(93);
            if (!dataReader.IsDBNull(94))
                info.YingYeLiYun2 = dataReader.GetDouble(94);
            if (!dataReader.IsDBNull(95))
                info.YingYeLiYun3 = dataReader.GetDouble(95);
            if (!dataReader.IsDBNull(96))
                info.TouZiShouYi1 = dataReader.GetDouble(96);
            if (!dataReader.IsDBNull(97))
                info.TouZiShouYi2 = dataReader.GetDouble(97);
            if (!dataReader.IsDBNull(98))
                info.TouZiShouYi3 = dataReader.GetDouble(98);
            if (!dataReader.IsDBNull(99))
                info.YingYeWaiShouRui1 = dataReader.GetDouble(99);
            if (!dataReader.IsDBNull(100))
                info.YingYeWaiShouRui2 = dataReader.GetDouble(100);
            if (!dataReader.IsDBNull(101))
                info.YingYeWaiShouRui3 = dataReader.GetDouble(101);
            if (!dataReader.IsDBNull(102))
                info.YingYeWaiShouChu1 = dataReader.GetDouble(102);
            if (!dataReader.IsDBNull(103))
                info.YingYeWaiShouChu2 = dataReader.GetDouble(103);
            if (!dataReader.IsDBNull(104))
                info.YingYeWaiShouChu3 = dataReader.GetDouble(104);
            if (!dataReader.IsDBNull(105))
                info.QiTeYeWuLiRun1 = dataReader.GetDouble(105);
            if (!dataReader.IsDBNull(106))
                info.QiTeYeWuLiRun2 = dataReader.GetDouble(106);
            if (!dataReader.IsDBNull(107))
                info.QiTeYeWuLiRun3 = dataReader.GetDouble(107);
            if (!dataReader.IsDBNull(108))
                info.LiRunZonge1 = dataReader.GetDouble(108);
            if (!dataReader.IsDBNull(109))
                info.LiRunZonge2 = dataReader.GetDouble(109);
            if (!dataReader.IsDBNull(110))
                info.LiRunZonge3 = dataReader.GetDouble(110);
            if (!dataReader.IsDBNull(111))
                info.JinLiRun1 = dataReader.GetDouble(111);
            if (!dataReader.IsDBNull(112))
                info.JinLiRun2 = dataReader.GetDouble(112);
            if (!dataReader.IsDBNull(113))
                info.JinLiRun3 = dataReader.GetDouble(113);
            if (!dataReader.IsDBNull(114))
                info.XiaoShouShangPin1 = dataReader.GetDouble(114);
            if (!dataReader.IsDBNull(115))
                info.XiaoShouShangPin2 = dataReader.GetDouble(115);
            if (!dataReader.IsDBNull(116))
                info.XiaoShouShangPin3 = dataReader.GetDouble(116);
            if (!dataReader.IsDBNull(117))
                info.GouMaiShangPin1 = dataReader.GetDouble(117);
            if (!dataReader.IsDBNull(118))
                info.GouMaiShangPin2 = dataReader.GetDouble(118);
            if (!dataReader.IsDBNull(119))
                info.GouMaiShangPin3 = dataReader.GetDouble(119);
            if (!dataReader.IsDBNull(120))
                info.ZhiFuZhiGong1 = dataReader.GetDouble(120);
            if (!dataReader.IsDBNull(121))
                info.ZhiFuZhiGong2 = dataReader.GetDouble(121);
            if (!dataReader.IsDBNull(122))
                info.ZhiFuZhiGong3 = dataReader.GetDouble(122);
            if (!dataReader.IsDBNull(123))
                info.JinYingHuoDong1 = dataReader.GetDouble(123);
            if (!dataReader.IsDBNull(124))
                info.JinYingHuoDong2 = dataReader.GetDouble(124);
            if (!dataReader.IsDBNull(125))
                info.JinYingHuoDong3 = dataReader.GetDouble(125);
            if (!dataReader.IsDBNull(126))
                info.TiZiHuoDong1 = dataReader.GetDouble(126);
            if (!dataReader.IsDBNull(127))
                info.TiZiHuoDong2 = dataReader.GetDouble(127);
            if (!dataReader.IsDBNull(128))
                info.TiZiHuoDong3 = dataReader.GetDouble(128);
            if (!dataReader.IsDBNull(129))
                info.GuDingZiChang1 = dataReader.GetDouble(129);
            if (!dataReader.IsDBNull(130))
                info.GuDingZiChang2 = dataReader.GetDouble(130);
            if (!dataReader.IsDBNull(131))
                info.GuDingZiChang3 = dataReader.GetDouble(131);
            if (!dataReader.IsDBNull(132))
                info.TiZiHuoDongXingJin1 = dataReader.GetDouble(132);
            if (!dataReader.IsDBNull(133))
                info.TiZiHuoDongXingJin2 = dataReader.GetDouble(133);
            if (!dataReader.IsDBNull(134))
                info.TiZiHuoDongXingJin3 = dataReader.GetDouble(134);
            if (!dataReader.IsDBNull(135))
                info.ChouZiHuoDongLiuLiang1 = dataReader.GetDouble(135);
            if (!dataReader.IsDBNull(136))
                info.ChouZiHuoDongLiuLiang2 = dataReader.GetDouble(136);
            if (!dataReader.IsDBNull(137))
                info.ChouZiHuoDongLiuLiang3 = dataReader.GetDouble(137);
            if (!dataReader.IsDBNull(138))
                info.ChouZiHouDongLiuRu1 = dataReader.GetDouble(138);
            if (!dataReader.IsDBNull(139))
                info.ChouZiHouDongLiuRu2 = dataReader.GetDouble(139);
            if (!dataReader.IsDBNull(140))
                info.ChouZiHouDongLiuRu3 = dataReader.GetDouble(140);
            if (!dataReader.IsDBNull(141))
                info.ChouZiHuoDongLiChu1 = dataReader.GetDouble(141);
            if (!dataReader.IsDBNull(142))
                info.ChouZiHuoDongLiChu2 = dataReader.GetDouble(142);
            if (!dataReader.IsDBNull(143))
                info.ChouZiHuoDongLiChu3 = dataReader.GetDouble(143);
            if (!dataReader.IsDBNull(144))
                info.TouZiLiLiang1 = dataReader.GetDouble(144);
            if (!dataReader.IsDBNull(145))
                info.TouZiLiLiang2 = dataReader.GetDouble(145);
            if (!dataReader.IsDBNull(146))
                info.TouZiLiLiang3 = dataReader.GetDouble(146);
            if (!dataReader.IsDBNull(147))
                info.JinZhengJiae1 = dataReader.GetDouble(147);
            if (!dataReader.IsDBNull(148))
                info.JinZhengJiae2 = dataReader.GetDouble(148);
            if (!dataReader.IsDBNull(149))
                info.JinZhengJiae3 = dataReader.GetDouble(149);
            // Returned as the base Entity type, so GetByID and SearchHelp cast it back to
            // ProjectApplyECommerceDetails3Info.
            return info;
        }
        /// <summary>
        /// 插入项目申请表
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int Insert(ProjectApplyECommerceDetails3Info info)
        {
            // Hands the object to DBBase.Insert unchanged and returns whatever integer that call
            // yields. No checks are added here.
            return base.Insert(info);
        }
        /// <summary>
        /// 更新项目申请表
        /// </summary>
        /// <param name="info"></param>
        public void Update(ProjectApplyECommerceDetails3Info info)
        {
            // Delegates to DBBase.Update; nothing else happens in this class.
            base.Update(info);
        }
        /// <summary>
        /// 删除项目申请表
        /// </summary>
        /// <param name="projectapplyecommercedetails3id"></param>
        public void Delete(int projectapplyecommercedetails3id)
        {

            // Deletes one record by key through a stored procedure. The single parameter is built
            // as a four-byte Int, and its name must match the one the procedure declares.
            List<SqlParameter> lstparams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@projectapplyecommercedetails3id", SqlDbType.Int, 4);

            param.Value = projectapplyecommercedetails3id;

            lstparams.Add(param);


            try
            {
                String sql = "projectapplyecommercedetails3_delete";
                // Runs without reading a result set. The list itself is passed here, while the
                // reader calls below pass ToArray().
                DBHelper.ExecuteNonQuery(sql, lstparams);
            }
            catch (SqlException sqlEx)
            {
                // The error is shown through the application's debug dialog before it is wrapped.
                // The read methods below skip this step and only wrap.
                ApplicationLog.ShowDebugDialog(sqlEx);
                // SQL Server errors keep their number, offset by 100000; for example, server error
                // 547 surfaces as code 100547. The SqlException stays attached as the inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Any other failure is wrapped with only its stack trace text. This path passes on
                // no error code and no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            
        }

        /// <summary>
        /// 根据项目申请表编号取得项目申请表
        /// </summary>
        /// <param name="projectapplyecommercedetails3id"></param>
        /// <returns></returns>
        public  ProjectApplyECommerceDetails3Info GetByID(int projectapplyecommercedetails3id)
        {

            // Stays null when the procedure returns no row, so callers must handle a null result
            // for a key that does not exist.
            ProjectApplyECommerceDetails3Info returnValue = null;
            // Declared outside the try so the finally block can reach it. It is still null if
            // ExecuteReader throws, which is why finally checks it before closing.
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstparams = new List<SqlParameter>();
            // Same parameter shape as Delete, so both procedures take the key under the same name
            // and type.
            SqlParameter param = new SqlParameter("@projectapplyecommercedetails3id", SqlDbType.Int, 4);

            param.Value = projectapplyecommercedetails3id;

            lstparams.Add(param);
            try
            {
                // The parameters go in as an array. The reader is closed only by this method's
                // finally block, so no early return may be added between here and there.
                System.Data.SqlClient.SqlDataReader sqlread = DBHelper.ExecuteReader("projectapplyecommercedetails3_getbyid", lstparams.ToArray());

                dataReader = new SqlDataReaderDecorator(sqlread);

                // Only the first row is read. If the procedure returned several rows for the key,
                // the rest are ignored.
                if (dataReader.Read())
                    returnValue = (ProjectApplyECommerceDetails3Info)NewEntityFromReader(dataReader);

            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // Same code scheme as Delete (100000 plus the server's number, with the
                // SqlException as inner exception), but no debug dialog is shown.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);

            }
            catch (System.Exception ex)
            {
                // Non-SQL failures, including a mapping error inside NewEntityFromReader, are
                // wrapped with the stack trace only.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Runs on success and failure alike, so the reader is released even when a row
                // fails to map.
                if (dataReader != null)
                    dataReader.Close();
            }



            // Either the mapped object or null; exceptions never reach this line.
            return returnValue;

        }

    

        /// <summary>
        /// 根据搜索条件，模糊查询项目申请表信息
        /// </summary>
        /// <param name="info">搜索信息</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">每页的记录</param>
        /// <param name="orderBy">排序的字段 当isDesc为true时为降序排序 false为升序排序</param>
        /// <returns></returns>
        public List<ProjectApplyECommerceDetails3Info> FuzzySearch(ProjectApplyECommerceDetails3FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
        {
            //根据查询对象类型 获取查询存储过程的前缀
            string spPrefix = info.GetSPPrefix();
            // The procedure name comes from GetSPName with the query object's prefix and the
            // suffix fuzzysearch. GetFuzzyCount builds the same name, so one procedure serves both
            // the page and the count, and only the parameters appended afterwards differ.
            String spName = GetSPName(spPrefix, "fuzzysearch");
            //从EntityInfo类型中 获得参数集合
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            // GetSqlParameters(false) supplies the filter parameters, and SearchHelp appends
            // paging, sort and role parameters to that same list before running the procedure.
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }
        /// <summary>
        /// 根据搜索条件，查询项目申请表信息
        /// </summary>
        /// <param name="info">查询信息</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="orderBy">按哪个字段排序</param>
        /// <param name="isDesc">是否为降序排序</param>
        /// <returns></returns>
        public List<ProjectApplyECommerceDetails3Info> Search(ProjectApplyECommerceDetails3Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            //根据查询对象类型 获取查询存储过程的前缀
            string spPrefix = info.GetSPPrefix();
            //获得存储过程名
            String spName = GetSPName(spPrefix, "search");
            //从EntityInfo类型中 获得参数集合
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            // Same flow as FuzzySearch, but it uses the search suffix and takes a
            // ProjectApplyECommerceDetails3Info as the filter. GetCount is its counterpart for
            // totals.
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 根据搜索条件，查询项目申请表信息
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <returns></returns>
        public List<ProjectApplyECommerceDetails3Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
        {
            #region 返回值声明
            //用于返回查询结果的列表
            List<ProjectApplyECommerceDetails3Info> lstRet = new List<ProjectApplyECommerceDetails3Info>();
            #endregion

            #region 参数组装
            //参数集合
            SqlParameter paraIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            // Parameters are appended to the list the caller passed in, so that list grows by
            // three to five entries and must not be reused for another call. For example,
            // pageIndex 2, pageSize 20, isDesc true, and an orderBy and userRole that ValidateNull
            // rejects add only @pageindex, @pagesize and @desc.
            paraIndex.Value = pageIndex;
            lstParams.Add(paraIndex);
            SqlParameter paraSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paraSize.Value = pageSize;
            lstParams.Add(paraSize);
            // @orderby is added only when ValidateNull does not reject orderBy. Otherwise it is
            // left out entirely rather than sent as NULL, so the procedure must accept a call
            // without it.
            if (!Validation.ValidateNull(orderBy))
            {
                // The sort field travels as VarChar of size 100.
                SqlParameter paraOrder = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paraOrder.Value = orderBy;
                lstParams.Add(paraOrder);
            }
            // @desc is sent on every call, even when @orderby was left out.
            SqlParameter paraDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paraDesc.Value = isDesc;
            lstParams.Add(paraDesc);
            // The role string goes as VarChar of size 4000. When ValidateNull rejects it, no
            // @userrole parameter is sent at all, the same rule GetCountHelp follows.
            if(!Validation.ValidateNull(userRole))
            {
                SqlParameter paraUserRole = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                paraUserRole.Value = userRole;
                lstParams.Add(paraUserRole);
            }
            #endregion

            #region 执行查询 并将结果封装返回
            // Null until the reader opens, so the finally block can tell whether there is anything
            // to close.
            SqlDataReaderDecorator dataReader = null;
           
            // Each row becomes one object through NewEntityFromReader and is appended in the order
            // the procedure returns the rows. An empty result set gives an empty list, never null.
            try
            {
                //执行查询存储过程 并将结果返回到SqlDataReader类型的变量sqlread中
                System.Data.SqlClient.SqlDataReader sqlread = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                //创建SqlDataReaderDecorator对象
                dataReader = new SqlDataReaderDecorator(sqlread);
                //遍历从数据库查询而来的结果
                while (dataReader.Read())
                {
                    //根据查询得到的数据创建一个查询结果对象 已到达封装查询结果的目的 
                    Entity entity = NewEntityFromReader(dataReader);
                    //将查询结果对象添加到结果列表中
                    lstRet.Add((ProjectApplyECommerceDetails3Info)entity);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors become ProjectException with code 100000 plus the server's number.
                // The rows gathered so far are dropped, because the exception leaves the method
                // before the list is returned.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);

            }
            catch (System.Exception ex)
            {
                // Other failures, such as a failed cast or a mapping error, are wrapped with the
                // stack trace text only.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closes the reader on both the success and the failure path.
                if (dataReader != null)
                    dataReader.Close();
            }
            #endregion

            //返回查询结果的列表
            return lstRet;
        }

        /// <summary>
        /// 根据搜索条件，模糊查询项目申请表记录个数
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int GetFuzzyCount(ProjectApplyECommerceDetails3FuzzyInfo info,string userRole)
        {
            //根据查询对象类型 获取查询存储过程的前缀
            string spPrefix = info.GetSPPrefix();
            // Builds the same fuzzysearch procedure name and filter parameters as FuzzySearch, so
            // the count covers the same filter the pages do.
            String spName = GetSPName(spPrefix, "fuzzysearch");
            //从EntityInfo类型中 获得参数集合
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            // No paging or sort values are passed here; GetCountHelp adds @docount and the
            // optional role instead.
            return GetCountHelp(spName, lstParams, userRole);
        }
        /// <summary>
        /// 根据搜索条件，获得项目申请表记录个数
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int GetCount(ProjectApplyECommerceDetails3Info info, string userRole)
        {
            //根据查询对象类型 获取查询存储过程的前缀
            string spPrefix = info.GetSPPrefix();
            //获得存储过程名
            String spName = GetSPName(spPrefix, "search");
            //从EntityInfo类型中 获得参数集合
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            // Uses the search procedure name and the same filter parameters as Search, so its
            // total matches the rows Search pages through for the same filter and role.
            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// 根据搜索条件，查询项目申请表记录个数
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <returns></returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams,string userRole)
        {
            #region 返回值声明
            // Stays 0 when the procedure returns no rows, or only rows whose first column is NULL,
            // so those cases read the same as a real count of zero.
            int recordCount = 0;
            #endregion

            #region 参数组装
            //参数集合
            SqlParameter paraDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            // @docount is set true here and is never added by SearchHelp, so it is the one
            // parameter that sets a count call apart from a page call to the same procedure. No
            // @pageindex, @pagesize, @orderby or @desc is sent.
            paraDoCount.Value = true;
            lstParams.Add(paraDoCount);
            // Role handling matches SearchHelp, so a count agrees with its pages only when both
            // calls receive the same userRole.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paraUserRole = new SqlParameter("@userrole",SqlDbType.VarChar,4000);
                paraUserRole.Value = userRole;
                lstParams.Add(paraUserRole);
            }
            #endregion

            #region 执行查询 并将结果封装返回
            SqlDataReaderDecorator dataReader = null;

            // Reads every row and keeps the first column of the last row where it is not NULL.
            // With a single row holding 42 the method returns 42; with a row of 42 followed by a
            // row of NULL it still returns 42.
            try
            {
                //执行查询存储过程 并将结果返回到SqlDataReader类型的变量sqlread中
                System.Data.SqlClient.SqlDataReader sqlread = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                //创建SqlDataReaderDecorator对象
                dataReader = new SqlDataReaderDecorator(sqlread);
                //遍历从数据库查询而来的结果
                while (dataReader.Read())
                {
                    //判断指定的SqlDataReader类型的实例中列是否包含{该列}的空值。
                    if (!dataReader.IsDBNull(0))
                        //获取{此列}中的值。
                        recordCount = dataReader.GetInt32(0);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // Errors map exactly as in SearchHelp: 100000 plus the server's number, with the
                // SqlException kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);

            }
            catch (System.Exception ex)
            {
                // Any non-SQL failure, including a first column that cannot be read as an integer,
                // is wrapped with the stack trace only.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Releases the reader whether or not the count was read.
                if (dataReader != null)
                    dataReader.Close();
            }
            #endregion

            //返回查询结果
            return recordCount;
        }
    }

}
