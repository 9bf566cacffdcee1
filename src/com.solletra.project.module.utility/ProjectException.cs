/*
 * The message-only constructor keeps Exception's default HResult, while the other two overwrite it
 * with the given code, any int including 0.
 */
using System;

namespace com.solletra.project.module.utility
{
    /// <summary>
    /// 项目异常, 错误码可由HResult读取
    /// </summary>
    public class ProjectException : Exception
    {
        public ProjectException(string message)
            : base(message)
        {
        }

        public ProjectException(string message, int code)
            : base(message)
        {
            HResult = code;
        }

        public ProjectException(string message, int code, Exception inner)
            : base(message, inner)
        {
            HResult = code;
        }
    }
}
