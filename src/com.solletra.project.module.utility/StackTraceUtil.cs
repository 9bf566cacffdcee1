/*
 * Returns ex.ToString(), so the type, message and inner exceptions come with the stack; a null ex
 * throws NullReferenceException.
 */
using System;

namespace com.solletra.project.module.utility
{
    public class StackTraceUtil
    {
        /// <summary>
        /// 异常的完整文本
        /// </summary>
        public static string getStackTrace(Exception ex)
        {
            return ex.ToString();
        }
    }
}
