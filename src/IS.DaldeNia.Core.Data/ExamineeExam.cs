/*
 * One row per exam type an examinee takes within a protocol. Exam, examinee and type are nullable
 * ids each mapped to a navigation property by ForeignKey. The inspection and institution ids and
 * the GUID have no navigation.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Экзамен экзаменуемого по одному виду экзамена
    /// </summary>
    public class ExamineeExam
    {
        public long Id { get; set; }
        public long? Exam_Id { get; set; }
        [ForeignKey(nameof(Exam_Id))]
        public Exam Exam { get; set; }
        public long? Examinee_Id { get; set; }
        [ForeignKey(nameof(Examinee_Id))]
        public Examinee Examinee { get; set; }
        /// <summary>
        /// Points at the seeded TypeExam ids 1 to 26.
        /// </summary>
        public long? TypeExam_Id { get; set; }
        [ForeignKey(nameof(TypeExam_Id))]
        public TypeExam TypeExam { get; set; }
        public long? InspectionExam_Id { get; set; }
        public long? InspectionExaminee_Id { get; set; }
        public long? Inspection_Id { get; set; }
        public long? InstitutionExam_Id { get; set; }
        public Guid? Institution_Guid { get; set; }
    }
}
