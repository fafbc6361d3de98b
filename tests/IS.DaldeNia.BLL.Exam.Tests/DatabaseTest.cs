/*
 * Base class for the database tests. Each test gets its own SQLite file in a fresh temp folder and
 * two saved inspectors, each with an inspectorate. It also gets helpers to act as an inspector,
 * add clients, post form values and reopen the database. The connection string and region are
 * written to static settings through Current, so parallel test runs are turned off for the
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using IS.DaldeNia.Core.Configuration;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IS.DaldeNia.BLL.Exam.Tests
{
    /// <summary>
    /// Fresh SQLite file per test with a main inspectorate (code 0) and another one (code 1), each with an inspector.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "daldenia-test-" + Guid.NewGuid().ToString("N"));
        protected readonly UnitOfWork uow;
        protected readonly Inspector MainInspector;
        protected readonly Inspector OtherInspector;

        protected DatabaseTest()
        {
            Directory.CreateDirectory(_folder);
            Current.ConnectionString = "Data Source=" + Path.Combine(_folder, "test.db");
            uow = new UnitOfWork(true);
            MainInspector = new Inspector { Name = "Main", Inspectorate = new Inspectorate { Name = "Main", Code = 0, IsMain = true } };
            OtherInspector = new Inspector { Name = "Other", Inspectorate = new Inspectorate { Name = "Other", Code = 1 } };
            // The inspectorates are added together with their inspectors. SetRegion's save assigns
            // the ids that Rights and the tests read, so it must come after this line.
            uow.Context.AddRange(MainInspector, OtherInspector);
            SetRegion(50);
        }

        /// <summary>
        /// Keeps the global region and both inspectorates' region codes equal, then saves. Tests
        /// call it again, for example with 33, to switch region-dependent behaviour.
        /// </summary>
        protected void SetRegion(byte region)
        {
            Current.RegionCode = region;
            MainInspector.Inspectorate.RegionCode = region;
            OtherInspector.Inspectorate.RegionCode = region;
            uow.SaveChanges();
        }

        /// <summary>
        /// Adds a client through Exam_ExamClientBLL as the main inspector, so it gets its default roles.
        /// </summary>
        protected long AddClient(string fullName, long? inspectorateId)
        {
            ResultSave resultSave = new Exam_ExamClientBLL(Rights(MainInspector), uow)
                .Save(new Exam_ExamClient { FullName = fullName, Inspectorate_Id = inspectorateId }, ExecuteType.Add, new QueryParamDeserialize());
            Assert.Empty(resultSave.Errors);
            return resultSave.Id;
        }

        protected static List<UserRights> Rights(Inspector inspector)
        {
            // Reads the inspector's id at call time, so it works only after the inspector has been
            // saved.
            return new List<UserRights> { new UserRights { Inspector_Id = inspector.Id } };
        }

        protected static QueryParamDeserialize Posted(string name, object value)
        {
            // Serializes the value to JSON under the given key. Tests use it to post related
            // objects such as changed documents or deleted ids.
            return new QueryParamDeserialize(new Dictionary<string, string> { { name, JsonSerializer.Serialize(value) } });
        }

        protected UnitOfWork Reopen()
        {
            // A second unit of work over the same file shows what was actually stored, not the
            // entities tracked by uow. Callers dispose it.
            return new UnitOfWork(true);
        }

        public void Dispose()
        {
            uow.Dispose();
            // The unit of work is disposed first, releasing the context before the folder holding
            // the database file is deleted.
            Directory.Delete(_folder, true);
        }
    }
}
