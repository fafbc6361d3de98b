/*
 * EF Core context over SQLite. The connection string comes through the constructor and is applied
 * in OnConfiguring, and passing false for tracking switches queries to no-tracking.
 * OnModelCreating seeds the exam type table from a fixed list, so ids follow array order.
 * UnitOfWork builds one from Current.ConnectionString and calls EnsureCreated, which creates the
 * tables and inserts the seed rows.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.NSI;
using IS.DaldeNia.Platform.Core.Data;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>
    /// Контекст базы данных SQLite со всеми хранимыми объектами; виды экзаменов 1-26 входят в модель
    /// </summary>
    public class DaldeNiaContext : DbContext
    {
        /// <summary>
        /// Order fixes the ids: each name gets its position plus one, so "ПДД" is 6 and "Практика
        /// B" is 20. Inserting or reordering names changes the ids of existing rows.
        /// </summary>
        private static readonly string[] TypeExamNames =
        {
            "Теория AI", "Безопасная эксплуатация B", "Безопасная эксплуатация C", "Безопасная эксплуатация D",
            "Безопасная эксплуатация E", "ПДД", "Теория AII", "Теория AIII", "Теория AIV", "Безопасная эксплуатация F",
            "Эксплуатация машин B", "Эксплуатация машин C", "Эксплуатация машин D", "Эксплуатация машин E",
            "Эксплуатация машин F", "Практика AI", "Практика AII", "Практика AIII", "Практика AIV", "Практика B",
            "Практика C", "Практика D", "Практика E", "Практика F", "Теория электропривод", "Практика электропривод"
        };

        private string _connectionString;

        public DaldeNiaContext(string connectionString, bool isTracking)
        {
            _connectionString = connectionString;
            if (!isTracking)
            {
                // Queried entities are then not tracked, so edits to them are not picked up by
                // SaveChanges.
                ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            }
        }

        public DbSet<Inspectorate> Inspectorates { get; set; }
        public DbSet<Inspector> Inspectors { get; set; }
        public DbSet<Exam_ExamClient> ExamClients { get; set; }
        public DbSet<Exam_ExamClientRole> ExamClientRoles { get; set; }
        public DbSet<Exam_User> ExamUsers { get; set; }
        public DbSet<Examinee> Examinees { get; set; }
        public DbSet<ExamineeEducationDocument> ExamineeEducationDocuments { get; set; }
        public DbSet<Core.Data.Exam> Exams { get; set; }
        public DbSet<ExamineeExam> ExamineeExams { get; set; }
        public DbSet<TypeExam> TypeExams { get; set; }
        public DbSet<EducationalInstitutionType> EducationalInstitutionTypes { get; set; }
        public DbSet<EducationalInstitution> EducationalInstitutions { get; set; }
        public DbSet<IdentityDocumentType> IdentityDocumentTypes { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Each context configures its own SQLite provider from the stored string instead of
            // receiving options.
            optionsBuilder.UseSqlite(_connectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // HasData needs explicit keys, hence Id = index + 1 rather than store-generated
            // values.
            modelBuilder.Entity<TypeExam>().HasData(TypeExamNames.Select((name, index) => new TypeExam { Id = index + 1, Name = name }));
        }
    }
}
