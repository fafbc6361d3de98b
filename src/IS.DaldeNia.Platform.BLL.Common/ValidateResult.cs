/*
 * Collects validation messages; the result counts as valid exactly while its list is empty.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.Common.Const;

namespace IS.DaldeNia.Platform.BLL.Common
{
    /// <summary>
    /// Результат проверки объекта
    /// </summary>
    public class ValidateResult
    {
        public List<string> Errors { get; } = new List<string>();

        public bool IsValid
        {
            // A fresh result, such as the default IsValidate returns, is valid.
            get { return Errors.Count == 0; }
        }

        public void AddError(string message, MessageType messageType = MessageType.Error)
        {
            Errors.Add(message);
        }
    }
}
