/*
 * Builds exam-module display settings for the region code fixed at construction. Each call starts
 * from fresh defaults: no flag is used and the institution field caption is set. It then turns on
 * flags for known regions.
 */
namespace IS.DaldeNia.Core.Configuration
{
    /// <summary>
    /// Фабрика настроек отображения форм модуля экзаменов по коду региона
    /// </summary>
    public class ExamDisplayFormSettingsFactory
    {
        private byte _regionCode;

        public ExamDisplayFormSettingsFactory(byte regionCode)
        {
            _regionCode = regionCode;
        }

        /// <summary>
        /// Процедура получения настроек отображения форм региона
        /// </summary>
        /// <returns></returns>
        public ExamDisplayFormSettings GetDisplayFormSettings()
        {
            ExamDisplayFormSettings settings = new ExamDisplayFormSettings
            {
                IsCustomExamModule = new ExamDisplayFormSetting(),
                NameExamClientField = new ExamDisplayFormSetting { Value = "Учебное заведение" },
                Exam_ExamClientNameWithInspectorAndMaxNumber = new ExamDisplayFormSetting()
            };
            // Region 50 turns on the custom module and the "Inspection" naming rule; 71 and 77
            // turn on only the custom module; any other code leaves every flag false.
            switch (_regionCode)
            {
                case 50:
                    settings.IsCustomExamModule.IsUsed = true;
                    settings.Exam_ExamClientNameWithInspectorAndMaxNumber.IsUsed = true;
                    break;
                case 71:
                case 77:
                    settings.IsCustomExamModule.IsUsed = true;
                    break;
            }
            return settings;
        }
    }
}
