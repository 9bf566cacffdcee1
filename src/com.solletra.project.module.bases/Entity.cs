/*
 * Base for the record classes: by reflection it turns the runtime type name into a lowercase
 * prefix and the non-null public properties into SqlParameters, so subclasses only declare
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;

namespace com.solletra.project.module.bases
{
    /// <summary>
    /// 实体基类: 存储过程前缀与参数
    /// </summary>
    public abstract class Entity
    {
        /// <summary>
        /// 存储过程前缀: 类名去掉FuzzyInfo或Info, 小写
        /// </summary>
        public string GetSPPrefix()
        {
            string name = GetType().Name;
            // FuzzyInfo is tested first because such names also end in Info; AcceptUserFuzzyInfo
            // yields acceptuser, not acceptuserfuzzy.
            if (name.EndsWith("FuzzyInfo"))
                name = name.Substring(0, name.Length - "FuzzyInfo".Length);
            else if (name.EndsWith("Info"))
                name = name.Substring(0, name.Length - "Info".Length);
            return name.ToLower();
        }

        /// <summary>
        /// 每个非空的公共属性一个参数 @属性名(小写)
        /// </summary>
        public List<SqlParameter> GetSqlParameters(bool isInsert = false)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = property.GetValue(this, null);
                // An unset nullable property is null and is skipped, while 0 or an empty string is
                // sent; inherited properties count too, so a FuzzyInfo subclass sends the same
                // set.
                if (value != null)
                    lstParams.Add(new SqlParameter("@" + property.Name.ToLower(), value));
            }
            return lstParams;
        }
    }
}
