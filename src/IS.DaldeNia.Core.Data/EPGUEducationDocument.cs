/*
 * One education document inside a statement. Unlike ExamineeEducationDocument it has no series
 * field, and it uses EducationDocumentType and Qualifications for type and qualification.
 */
using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Документ об образовании из заявления ЕПГУ
    /// </summary>
    public class EPGUEducationDocument
    {
        public string Number { get; set; }
        public string Issued { get; set; }
        public DateTime? IssueDate { get; set; }
        public string Categories { get; set; }
        public string Qualifications { get; set; }
        public string EducationDocumentType { get; set; }
    }
}
