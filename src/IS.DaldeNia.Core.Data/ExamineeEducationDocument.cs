/*
 * An education document owned by exactly one examinee through a non-nullable foreign key.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Документ об образовании экзаменуемого
    /// </summary>
    public class ExamineeEducationDocument
    {
        public long Id { get; set; }
        public long Examinee_Id { get; set; }
        [ForeignKey(nameof(Examinee_Id))]
        public Examinee Examinee { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// ЕПГУ documents carry no series, yet Program prints Serie for documents built from a
        /// statement.
        /// </summary>
        public string Serie { get; set; }
        public string Number { get; set; }
        public string Issued { get; set; }
        public DateTime? IssueDate { get; set; }
        public string Categories { get; set; }
        public string Qualification { get; set; }
        /// <summary>
        /// Defaults to true, so a new document is active unless something clears it.
        /// </summary>
        public bool IsActive { get; set; } = true;
    }
}
