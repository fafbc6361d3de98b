using System;

namespace IS.DaldeNia.Platform.Common
{
    /// <summary>
    /// Помощник работы с исключениями
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// Сообщения исключения и всех вложенных в него, по строке на каждое
        /// </summary>
        public static string GetFullMessage(Exception ex)
        {
            string result = ex.Message;
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                result += Environment.NewLine + inner.Message;
            }
            return result;
        }
    }
}
