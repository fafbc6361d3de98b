namespace IS.DaldeNia.Core.Configuration
{
    /// <summary>
    /// Настройки отображения форм модуля экзаменов для региона
    /// </summary>
    public class ExamDisplayFormSettings
    {
        /// <summary>
        /// Используется собственный модуль экзаменов региона
        /// </summary>
        public ExamDisplayFormSetting IsCustomExamModule { get; set; }

        /// <summary>
        /// Наименование поля учебного заведения
        /// </summary>
        public ExamDisplayFormSetting NameExamClientField { get; set; }

        /// <summary>
        /// Новое учебное заведение получает имя "Inspection" и следующий номер
        /// </summary>
        public ExamDisplayFormSetting Exam_ExamClientNameWithInspectorAndMaxNumber { get; set; }
    }
}
