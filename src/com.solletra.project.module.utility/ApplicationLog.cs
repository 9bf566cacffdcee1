/*
 * Writes ex.ToString() to the Trace listeners and shows no dialog; the call is dropped when TRACE
 * is not defined at compile time.
 */
using System;
using System.Diagnostics;

namespace com.solletra.project.module.utility
{
    public class ApplicationLog
    {
        /// <summary>
        /// 调试输出异常
        /// </summary>
        public static void ShowDebugDialog(Exception ex)
        {
            Trace.WriteLine(ex.ToString());
        }
    }
}
