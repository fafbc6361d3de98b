/*
 * An institution with contact details, password, start date, user count and active flag,
 * optionally tied to an inspectorate.
 */
using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Учебное заведение (клиент экзаменов); Name служит логином
    /// </summary>
    public class Exam_ExamClient
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public string Inn { get; set; }
        public string Password { get; set; }
        public DateTime? BeginDate { get; set; }
        public int UsersCount { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Exam_ExamClientDAO matches this against the inspector's inspectorate unless the main
        /// inspectorate asks.
        /// </summary>
        public long? Inspectorate_Id { get; set; }
    }
}
