/*
 * Maps entity operations onto stored procedures whose names are the entity's prefix, an underscore
 * and a verb such as insert, update or search. Each operation asks the entity for its prefix and
 * parameter list and hands them to DBHelper. For reads, each result row becomes an entity through
 * the abstract NewEntityFromReader that subclasses supply. Search and GetCount share one
 * procedure: GetCount adds @docount and reads a single number, while Search adds paging and sort
 * parameters and reads rows. Errors while reading are rethrown as ProjectException carrying the
 * original exception text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 类功能描述：所有的Insert tableName_insert
    ///             所有的Update tableName_update
    ///             所有的Delete  SPName
    ///             所有的GetById tableName_getByID
    ///             所有的Search  tableName_search
    /// </summary>
    /// 
    public abstract class DBBase
    {
        /// <summary>
        /// Subclasses build one entity from the current row. Search calls this once per row after
        /// Read has returned true, so the override must read the row by position and must not
        /// advance the reader itself.
        /// </summary>
        protected abstract Entity NewEntityFromReader(SqlDataReaderDecorator dataReader);

        /// <summary>
        /// Runs the prefix_insert procedure with GetSqlParameters(true) and converts the returned
        /// scalar to an int. A null scalar gives 0, while DBNull or a non-numeric value fails
        /// Convert.ToInt32 and is rethrown as ProjectException. Exceptions from ExecuteScalar are
        /// raised before the try block and so pass through unwrapped.
        /// </summary>
        protected int Insert(Entity info)
        {
            int returnResult = 0;
            string spPrefix = info.GetSPPrefix();

            string insertCommandName = GetSPName(spPrefix, "insert");
            object result = DBHelper.ExecuteScalar(insertCommandName, info.GetSqlParameters(true));

            try
            {
                returnResult = Convert.ToInt32(result);
            }
            catch (Exception e)
            {
                throw new ProjectException(e.ToString());
            }

            return returnResult;
        }

        /// <summary>
        /// Differs from Insert only in going through DBHelper.ExecuteScalarTrans; the conversion of
        /// the result and the error wrapping are the same.
        /// </summary>
        protected int InsertTrans(Entity info)
        {
            int returnResult = 0;
            string spPrefix = info.GetSPPrefix();

            string insertCommandName = GetSPName(spPrefix, "insert");
            object result = DBHelper.ExecuteScalarTrans(insertCommandName, info.GetSqlParameters(true));

            try
            {
                returnResult = Convert.ToInt32(result);
            }
            catch (Exception e)
            {
                throw new ProjectException(e.ToString());
            }

            return returnResult;
        }

        /// <summary>
        /// Passes GetSqlParameters(false), where Insert passes true, and returns nothing; any error
        /// from ExecuteNonQuery propagates unchanged.
        /// </summary>
        protected void Update(Entity info)
        {
            string spPrefix = info.GetSPPrefix();

            string updateCommandName = GetSPName(spPrefix, "update");
            DBHelper.ExecuteNonQuery(updateCommandName, info.GetSqlParameters(false));
        }

        protected void UpdateTrans(Entity info)
        {
            string spPrefix = info.GetSPPrefix();

            string updateCommandName = GetSPName(spPrefix, "update");
            DBHelper.ExecuteNonQueryTrans(updateCommandName, info.GetSqlParameters(false));
        }

        public List<Entity> Search(Entity info, int pageIndex, int pageSize, string orderBy, bool isDesc)
        {
            List<Entity> entityList = new List<Entity>();

            string spPrefix = info.GetSPPrefix();

            string searchCommandName = GetSPName(spPrefix, "search");

            // The entity's own filter parameters come first. The paging and sort parameters below
            // are appended to this same list before it is turned into an array.
            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            SqlParameter paraPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paraPageIndex.Value = pageIndex;
            paramsList.Add(paraPageIndex);

            SqlParameter paraPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paraPageSize.Value = pageSize;
            paramsList.Add(paraPageSize);


            // @orderby is sent only when ValidateNull does not flag the value, so a missing order
            // leaves the parameter out entirely, whereas @desc is always sent.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paraOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paraOrderBy.Value = orderBy;
                paramsList.Add(paraOrderBy);
            }

            SqlParameter paraIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paraIsDesc.Value = isDesc;
            paramsList.Add(paraIsDesc);


            SqlParameter[] sqlparams = paramsList.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader result = DBHelper.ExecuteReader(searchCommandName, sqlparams);
                reader = new SqlDataReaderDecorator(result);

                // Rows are added in the order the procedure returns them; an empty result gives an
                // empty list, never null.
                while (reader.Read())
                {
                    Entity entity = NewEntityFromReader(reader);
                    entityList.Add(entity);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(e.ToString());
            }
            catch (Exception e)
            {
                throw new ProjectException(e.ToString());
            }
            finally
            {
                // reader is still null if ExecuteReader threw, and the guard keeps a second
                // exception from replacing the first.
                if (reader != null)
                    reader.Close();
            }

            return entityList;
        }


        public int GetCount(Entity info)
        {
            int resultCount = 0;
            string spPrefix = info.GetSPPrefix();
            string searchCommandName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            SqlParameter paraDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paraDoCount.Value = true;
            paramsList.Add(paraDoCount);

            SqlParameter[] sqlparams = paramsList.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader result = DBHelper.ExecuteReader(searchCommandName, sqlparams);
                reader = new SqlDataReaderDecorator(result);

                // Every row is read and the last non-null first column wins; with no rows, or only
                // nulls, the count stays 0.
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        resultCount = reader.GetInt32(0);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(e.ToString());
            }
            catch (Exception e)
            {
                throw new ProjectException(e.ToString());
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return resultCount;
        }
        /// <summary>
        /// For example, prefix "abc" and command "search" give "abc_search". A prefix or command
        /// flagged by ValidateNull throws ApplicationException rather than ProjectException.
        /// </summary>
        protected static string GetSPName(string spPrefix, string commandName)
        {
            if (Validation.ValidateNull(spPrefix) || Validation.ValidateNull(commandName))
                throw new ApplicationException("the parameter in the GetSPName is null");

            return spPrefix + "_" + commandName;
        }

        /// <summary>
        /// Scans the list in order and returns the first parameter whose name equals paramName
        /// exactly (case-sensitive string equality), or null when none does.
        /// </summary>
        protected SqlParameter GetSqlParameter(List<SqlParameter> paramsList, string paramName)
        {
            SqlParameter param = null;

            for (int i = 0; i < paramsList.Count; i++)
            {
                SqlParameter tempParam = paramsList[i];
                if (tempParam.ParameterName == paramName)
                {
                    param = tempParam;
                    break;
                }
            }// end for

            return param;
        }

    }
}
