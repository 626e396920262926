/*
 * Tests FiasDal against a SQLite MDM_LOCAL database that MdmLocal builds once from the schema
 * script and the sample-row script found beside the test assembly. MdmLocal also registers a
 * DalEngineService on that file and turns sample ids into FIAS Guids, which Platform and the other
 * test classes reuse. The tests cover SOUN, OKTMO and OKATO dictionary lookups, including unknown
 * and no longer valid codes. They also cover reading address objects by FIAS code, by parent code
 * and by combined filters.
 */
using System;
using System.IO;
using System.Linq;
using Classifiers.Dal;
using CommonComponents.Dal;
using CommonComponents.Shared;
using Mono.Data.Sqlite;
using ObteTor.Classifiers.FIAS;
using Xunit;

namespace ObteTor.Classifiers.Tests
{
    /// <summary>The MDM_LOCAL database built from the shipped schema and sample rows, under the DAL engine.</summary>
    internal static class MdmLocal
    {
        /// <summary>
        /// Lazy builds the file on first use, whether through Services or DatabasePath, so every
        /// test in the run reads the same database.
        /// </summary>
        private static readonly Lazy<string> DatabaseFile = new Lazy<string>(Build);

        public static string DatabasePath => DatabaseFile.Value;

        public static ServiceCollection Services()
        {
            var services = new ServiceCollection();
            services.Add<IDalEngineService>(new DalEngineService(DatabaseFile.Value));
            return services;
        }

        /// <summary>
        /// Fias(1001004) gives a0000000-0000-4000-8000-000001001004: the id is padded to twelve
        /// digits to fill the Guid's last group, so an id of more than twelve digits would give a
        /// string Guid.Parse rejects.
        /// </summary>
        public static Guid Fias(int id) => Guid.Parse("a0000000-0000-4000-8000-" + id.ToString("D12"));

        private static string Build()
        {
            var file = Path.Combine(AppContext.BaseDirectory, "mdm_local.db");
            // The old file is removed so each run starts from the scripts alone; File.Delete does
            // not throw when the file is absent.
            File.Delete(file);
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                // The schema runs before the sample rows, whose inserts need its tables; each
                // script is sent whole as one command text.
                foreach (var script in new[] { "MDM_LOCAL.sql", "sample-data.sql" })
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sql", script));
                        command.ExecuteNonQuery();
                    }
            }
            return file;
        }
    }

    public class FiasDalTests
    {
        /// <summary>
        /// Each test instance gets its own FiasDal, but all of them use the one database file.
        /// </summary>
        private readonly FiasDal dal = new FiasDal(MdmLocal.Services());

        /// <summary>
        /// Names sorts the names, so the order in which rows come back does not matter, and casts
        /// every part to AddressObject.
        /// </summary>
        private string[] Names(params AddressFilter[] filters)
            => dal.GetAddressPartsByFilter(filters).Cast<AddressObject>().Select(a => a.Name).OrderBy(n => n).ToArray();

        [Fact]
        public void DictionaryRecordsAreReadByCode()
        {
            var soun = dal.GetSOUNDictRecord("5075");
            Assert.Equal(("5075", "30", "МИФНС № 21 по МО", "Межрайонная ИФНС России № 21 по Московской области"),
                (soun.Code, soun.VID, soun.ShortDescription, soun.Description));
            // The dates and NSI ids are read into nullable and long fields; StartDate and EndDate
            // are unwrapped with .Value.
            Assert.Equal((new DateTime(2004, 12, 1), new DateTime(2099, 12, 31), 102L, 7L),
                (soun.StartDate.Value, soun.EndDate.Value, soun.NSIRecordId, soun.NSISystemId));
            Assert.Equal("Одинцовский городской округ", dal.GetOKTMODictRecord("46755000").Description);
            Assert.Equal("Одинцово", dal.GetOKATODictRecord("46241501000").Description);
        }

        [Fact]
        public void UnknownAndNotLiveCodesGiveEmptyValuesAndAShortSounCodeGivesNull()
        {
            // A three-character SOUN code gives no record at all, while a four-character code that
            // is unknown or no longer valid gives a record whose Code is null.
            Assert.Null(dal.GetSOUNDictRecord("503"));
            Assert.Null(dal.GetSOUNDictRecord("0000").Code);
            Assert.Null(dal.GetSOUNDictRecord("5099").Code); // cancelled
            Assert.Null(dal.GetSOUNDictRecord("5098").Code); // expired
            Assert.Null(dal.GetOKTMODictRecord("46999000").Code); // closed
            Assert.Null(dal.GetOKATODictRecord("46299000000").Code); // annulled
        }

        [Fact]
        public void AddressObjectsAreReadByFiasCodeAndByParentFiasCode()
        {
            var city = (AddressObject)dal.GetAddressPartByFiasCode(new FiasCodeFilter { FiasCode = MdmLocal.Fias(1001004) });
            Assert.Equal((MdmLocal.Fias(1001004), AddressLevel.City, "Одинцово", "г", "5002000100000", "5032", "46241501000", "46755000"),
                (city.FiasCode, city.AddressLevel, city.Name, city.ShortTypeName, city.AddressDetails.CladrCode,
                 city.AddressDetails.IfnsCodeTFl, city.AddressDetails.Okato, city.AddressDetails.Oktmo));
            // Guid.Empty gives null, while the Guid for 1001091 gives an AddressObject whose Name
            // is null.
            Assert.Null(dal.GetAddressPartByFiasCode(new FiasCodeFilter { FiasCode = Guid.Empty }));
            Assert.Null(((AddressObject)dal.GetAddressPartByFiasCode(new FiasCodeFilter { FiasCode = MdmLocal.Fias(1001091) })).Name);
            var streets = dal.GetAddressPartByParentFiasCode(new ParentFiasCodeFilter { ParentFiasCode = MdmLocal.Fias(1001004) });
            Assert.Equal(new[] { "Вокзальная", "Ленина" }, streets.Cast<AddressObject>().Select(s => s.Name).OrderBy(n => n));
        }

        [Fact]
        public void AddressObjectsByFilterMeetEveryKindOfFilterGiven()
        {
            // A level filter and a parent filter together narrow the result: only the streets
            // directly under Одинцово (1001004).
            Assert.Equal(new[] { "Вокзальная", "Ленина" },
                Names(new AddressLevelFilter { AddressLevel = AddressLevel.Street }, new ParentFiasCodeFilter { ParentFiasCode = MdmLocal.Fias(1001004) }));
            // Two FiasCode filters widen each other, and the parent filter then narrows them:
            // 1001006 lies under 1001004 and 1001002 does not, so only "Ленина" is left.
            Assert.Equal(new[] { "Ленина" },
                Names(new FiasCodeFilter { FiasCode = MdmLocal.Fias(1001006) }, new FiasCodeFilter { FiasCode = MdmLocal.Fias(1001002) },
                    new ParentFiasCodeFilter { ParentFiasCode = MdmLocal.Fias(1001004) }));
            // The two level filters admit municipal districts or cities; the full prefix
            // "Одинцовский" leaves the district, and the shorter "Одинц" below also lets in the
            // city "Одинцово".
            Assert.Equal(new[] { "Одинцовский" },
                Names(new AddressLevelFilter { AddressLevel = AddressLevel.MunicipalDistrict }, new AddressLevelFilter { AddressLevel = AddressLevel.City },
                    new AddressObjectFilter { NamePrefix = "Одинцовский" }));
            Assert.Equal(new[] { "Одинцово", "Одинцовский" },
                Names(new AddressLevelFilter { AddressLevel = AddressLevel.MunicipalDistrict }, new AddressLevelFilter { AddressLevel = AddressLevel.City },
                    new AddressObjectFilter { NamePrefix = "Одинц" }));
            // With no filters the result is the one region in the sample rows.
            Assert.Equal(new[] { "Московская" }, Names());
        }
    }
}
