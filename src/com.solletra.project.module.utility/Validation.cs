/*
 * ValidateNull is true for null or zero-length text, but false for whitespace such as a single
 * space.
 */
namespace com.solletra.project.module.utility
{
    public class Validation
    {
        /// <summary>
        /// 字符串为null或空时返回true
        /// </summary>
        public static bool ValidateNull(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
