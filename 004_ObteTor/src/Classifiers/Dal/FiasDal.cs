/*
 * Reads address objects and the SOUN, OKTMO and OKATO dictionary records from Oracle tables in the
 * MDM_LOCAL schema and maps each row to a domain object. Every public query follows the same path:
 * create an engine instance from the DAL service resolved in the constructor, build a
 * parameterized OracleCommand, wrap it in a DalCommand tagged with the table it reads, execute it,
 * and pass each row to a private mapping method. All queries append the shared live-record
 * condition, so rows that are cancelled, past their end date, annulled or closed are filtered out.
 * Single-record lookups keep the last row read and return an empty object when nothing matches,
 * while the address-object searches collect every row into a list.
 */
using CommonComponents.Dal;
using CommonComponents.Shared;
using ObteTor.Classifiers.FIAS;
using Oracle.DataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Classifiers.Dal
{
    public partial class FiasDal : IClassifiersDatabaseProvider
    {
        /// <summary>
        /// Kept from the constructor; within this class it is used only to resolve the DAL engine
        /// service.
        /// </summary>
        private readonly IReadOnlyServiceCollection serviceCollection;
        /// <summary>
        /// Resolved once at construction; every query creates its own engine instance from it and
        /// disposes that instance when the query finishes.
        /// </summary>
        private readonly IDalEngineService dalEngineService;

        // Где условие для локального слоя MDM
        private const string WhereMdmLocalLiveRec = "trs_cancel_id is null and date_to>sysdate and is_annuled = 0 and is_closed = 0";

        // список колонок для классификаторов
        private const string ListColumnsAo = "AOGUID, AOLEVEL, FORMALNAME, SHORTNAME, CODE, PLAINCODE, PARENTGUID, POSTALCODE, IFNSFL, TERRIFNSFL, IFNSUL, TERRIFNSUL, OKATO, OKTMO";
        private const string ListColumnsHouse = "";
        private const string ListColumnsFlat = "";
        private const string ListColumnsStead = "";
        /// <summary>
        /// Each column a mapping method reads by name must appear in the list its query selects;
        /// the dictionary lists add the validity dates and NSI identifiers.
        /// </summary>
        private const string ListColumnsSOUN = "KOD, VID, KODV, NAIMK, NAIM, DATE_FROM, DATE_TO, RECORD_ID, SYSTEM_ID";
        private const string ListColumnsOKTMO = "KOD, NAIM, DATE_FROM, DATE_TO, RECORD_ID, SYSTEM_ID";
        private const string ListColumnsOKATO = "KOD, NAIM, DATE_FROM, DATE_TO, RECORD_ID, SYSTEM_ID";

        /// <summary>
        /// The engine service is looked up here rather than per query, so the collection passed in
        /// must already provide it.
        /// </summary>
        public FiasDal(IReadOnlyServiceCollection services)
        {
            serviceCollection = services;
            dalEngineService = serviceCollection.Get<IDalEngineService>();
        }


        /// <summary>
        /// Maps the current row of a THES_ADDROBJ query: AOLEVEL is converted to int and cast
        /// straight to AddressLevel, AOGUID is parsed with Guid.Parse, and the CLADR code, the
        /// tax-office codes for individuals and legal entities, OKATO and OKTMO go into
        /// AddressDetails as strings. Guid.Parse throws FormatException if AOGUID does not hold a
        /// valid Guid string.
        /// </summary>
        private AddressObject AddressPartfromAddrObj(DalResult dalResult)
        {
            string parentGuid = Convert.ToString(dalResult["PARENTGUID"]);
            var adrObj = new AddressObject
            {
                AddressLevel = (AddressLevel)Convert.ToInt32(dalResult["AOLEVEL"]),
                Name = Convert.ToString(dalResult["FORMALNAME"]),
                FiasCode = Guid.Parse(Convert.ToString(dalResult["AOGUID"])),
                ShortTypeName = Convert.ToString(dalResult["SHORTNAME"]),
                AddressDetails = new AddressDetails
                {
                    CladrCode = Convert.ToString(dalResult["CODE"]),
                    IfnsCodeFl = Convert.ToString((dalResult["IFNSFL"])),
                    IfnsCodeTFl = Convert.ToString((dalResult["TERRIFNSFL"])),
                    IfnsCodeUl = Convert.ToString((dalResult["IFNSUL"])),
                    IfnsCodeTUl = Convert.ToString((dalResult["TERRIFNSUL"])),
                    Okato = Convert.ToString((dalResult["OKATO"])),
                    Oktmo = Convert.ToString((dalResult["OKTMO"]))
                }
            };
            return adrObj;
        }

        /// <summary>
        /// Maps a THES_SOUN row, including the VID column and the short name NAIMK, to a SounValue;
        /// dates go through Convert.ToDateTime and the NSI system and record identifiers through
        /// Convert.ToInt32.
        /// </summary>
        private SounValue SounFromMDM(DalResult dalResult)
        {
            var adrObj = new SounValue
            {
                Code = Convert.ToString(dalResult["KOD"]),
                VID = Convert.ToString(dalResult["VID"]),
                Description = Convert.ToString(dalResult["NAIM"]),
                ShortDescription = Convert.ToString(dalResult["NAIMK"]),
                StartDate = Convert.ToDateTime(dalResult["DATE_FROM"]),
                EndDate = Convert.ToDateTime(dalResult["DATE_TO"]),
                NSISystemId = Convert.ToInt32(dalResult["SYSTEM_ID"]),
                NSIRecordId = Convert.ToInt32(dalResult["RECORD_ID"])
            };
            return adrObj;
        }
        /// <summary>
        /// Builds a SounValue with only the common dictionary fields and returns it as
        /// DictionaryValue, which compiles only because SounValue derives from DictionaryValue; VID
        /// and ShortDescription are left unset.
        /// </summary>
        private DictionaryValue OKTMOFromMDM(DalResult dalResult)
        {
            var adrObj = new SounValue
            {
                Code = Convert.ToString(dalResult["KOD"]),
                Description = Convert.ToString(dalResult["NAIM"]),
                StartDate = Convert.ToDateTime(dalResult["DATE_FROM"]),
                EndDate = Convert.ToDateTime(dalResult["DATE_TO"]),
                NSISystemId = Convert.ToInt32(dalResult["SYSTEM_ID"]),
                NSIRecordId = Convert.ToInt32(dalResult["RECORD_ID"])
            };
            return adrObj;
        }
        /// <summary>
        /// Same mapping as OKTMOFromMDM, applied to THES_OKATO rows.
        /// </summary>
        private DictionaryValue OKATOFromMDM(DalResult dalResult)
        {
            var adrObj = new SounValue
            {
                Code = Convert.ToString(dalResult["KOD"]),
                Description = Convert.ToString(dalResult["NAIM"]),
                StartDate = Convert.ToDateTime(dalResult["DATE_FROM"]),
                EndDate = Convert.ToDateTime(dalResult["DATE_TO"]),
                NSISystemId = Convert.ToInt32(dalResult["SYSTEM_ID"]),
                NSIRecordId = Convert.ToInt32(dalResult["RECORD_ID"])
            };
            return adrObj;
        }

        #region реализация IClassifiersDatabaseProvider

        // Запись справочника СОУН
        public SounValue GetSOUNDictRecord(string code)
        {
            // Null and codes shorter than four characters return null without touching the
            // database; for example "123" gives null, while "1234" is looked up.
            if (code == null || code.Length < 4) return null;
            // Returned unchanged when no live row matches, so an unknown code of valid length
            // yields an empty SounValue rather than null.
            var fias = new SounValue();
            using (IDalEngineInstance instance = dalEngineService.CreateInstance())
            {
                using (OracleCommand dbCommand = new OracleCommand())
                {
                    dbCommand.CommandType = CommandType.Text;
                    // Only the fixed column list and the live-record condition are spliced into
                    // the SQL text; the caller's code is bound through the parKod parameter.
                    dbCommand.CommandText = "select " + ListColumnsSOUN + "  from MDM_LOCAL.THES_SOUN where KOD =:parKod " + " and " + WhereMdmLocalLiveRec;
                    dbCommand.Parameters.Add(new OracleParameter("parKod", code));
                    using (DalCommand command = new DalCommand(new DalCommandId("FiasDal", "MDM_LOCAL", "THES_SOUN"), dbCommand))
                    {
                        using (DalResult reader = instance.Execute(command))
                        {
                            // If several live rows share the code, each one overwrites the
                            // previous result and the last row read is returned.
                            while (reader.Read())
                            {
                                fias = SounFromMDM(reader);
                            }
                            reader.Close();
                        }
                    }
                }
            }

            return fias;
        }
        public DictionaryValue GetOKTMODictRecord(string code)
        {
            // Unlike the SOUN lookup there is no length check, so any non-null code, including an
            // empty string, is sent to the database.
            if (code == null) return null;
            // Stays the result when no live row matches, so callers receive an empty
            // DictionaryValue, not null.
            var fias = new DictionaryValue();
            using (IDalEngineInstance instance = dalEngineService.CreateInstance())
            {
                using (OracleCommand dbCommand = new OracleCommand())
                {
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = "select " + ListColumnsOKTMO + "  from MDM_LOCAL.THES_OKTMO where KOD =:parKod " + " and " + WhereMdmLocalLiveRec;
                    dbCommand.Parameters.Add(new OracleParameter("parKod", code));
                    using (DalCommand command = new DalCommand(new DalCommandId("FiasDal", "MDM_LOCAL", "THES_OKTMO"), dbCommand))
                    {
                        using (DalResult reader = instance.Execute(command))
                        {
                            // Last row read wins when more than one live row has the code.
                            while (reader.Read())
                            {
                                fias = OKTMOFromMDM(reader);
                            }
                            reader.Close();
                        }
                    }
                }
            }

            return fias;
        }
        public DictionaryValue GetOKATODictRecord(string code)
        {
            // Same rules as the OKTMO lookup: only null is rejected, and a miss returns the empty
            // DictionaryValue created next.
            if (code == null) return null;
            var fias = new DictionaryValue();
            using (IDalEngineInstance instance = dalEngineService.CreateInstance())
            {
                using (OracleCommand dbCommand = new OracleCommand())
                {
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = "select " + ListColumnsOKATO + "  from MDM_LOCAL.THES_OKATO where KOD =:parKod " + " and " + WhereMdmLocalLiveRec;
                    dbCommand.Parameters.Add(new OracleParameter("parKod", code));
                    using (DalCommand command = new DalCommand(new DalCommandId("FiasDal", "MDM_LOCAL", "THES_OKАТО"), dbCommand))
                    {
                        using (DalResult reader = instance.Execute(command))
                        {
                            while (reader.Read())
                            {
                                fias = OKATOFromMDM(reader);
                            }
                            reader.Close();
                        }
                    }
                }
            }

            return fias;
        }

        // Возвращает AddressPart по коду ФИАС
        public AddressPart GetAddressPartByFiasCode(FiasCodeFilter fiasCodeFilter)
        {
            // An empty Guid short-circuits to null; a non-empty Guid with no live match instead
            // returns the empty AddressObject created below.
            if (fiasCodeFilter.FiasCode == Guid.Empty) return null;
            var adrObj = new AddressObject();
            using (IDalEngineInstance instance = dalEngineService.CreateInstance())
            {
                using (OracleCommand dbCommand = new OracleCommand())
                {
                    dbCommand.CommandType = CommandType.Text;
                    // Requires LIVESTATUS=1 on top of the live-record condition; the Guid is bound
                    // as its default string form, lowercase with hyphens.
                    dbCommand.CommandText = "select " + ListColumnsAo + "  from MDM_LOCAL.THES_ADDROBJ where AOGUID=:parAOGuid and LIVESTATUS=1 and " + WhereMdmLocalLiveRec;
                    dbCommand.Parameters.Add(new OracleParameter("parAOGuid", fiasCodeFilter.FiasCode.ToString()));
                    using (DalCommand command = new DalCommand(new DalCommandId("FiasDal", "MDM_LOCAL", "THES_ADDROBJ"), dbCommand))
                    {
                        using (DalResult reader = instance.Execute(command))
                        {
                            // When more than one live row carries the same AOGUID, the last one
                            // read is returned.
                            while (reader.Read())
                            {
                                adrObj = AddressPartfromAddrObj(reader);
                            }
                            reader.Close();
                        }
                    }
                }
            }
            return adrObj;
        }

        /// <summary>
        /// Returns every live child of the given parent code; there is no Guid.Empty check here,
        /// unlike GetAddressPartByFiasCode, and the result is an empty list, never null, when
        /// nothing matches.
        /// </summary>
        public IEnumerable<AddressPart> GetAddressPartByParentFiasCode(ParentFiasCodeFilter parentFiasCodeFilter)
        {
            var adrObjColl = new List<AddressPart>();
            using (IDalEngineInstance instance = dalEngineService.CreateInstance())
            {
                using (OracleCommand dbCommand = new OracleCommand())
                {
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = "select " + ListColumnsAo + " from MDM_LOCAL.THES_ADDROBJ where PARENTGUID=:parAOGuid and LIVESTATUS=1 and " + WhereMdmLocalLiveRec;
                    dbCommand.Parameters.Add(new OracleParameter("parAOGuid", parentFiasCodeFilter.ParentFiasCode.ToString()));
                    using (DalCommand command = new DalCommand(new DalCommandId("FiasDal", "MDM_LOCAL", "THES_ADDROBJ"), dbCommand))
                    {
                        using (DalResult reader = instance.Execute(command))
                        {
                            while (reader.Read())
                            {
                                adrObjColl.Add(AddressPartfromAddrObj(reader));
                            }
                            reader.Close();
                        }
                    }
                }
            }
            return adrObjColl;
        }

        // Выборка по разным параметрам фильтра из классификатора AddrObj
         public IEnumerable<AddressPart> GetAddressPartsByFilter(AddressFilter[] addressFilters)
        {
            // A null or empty filter array is replaced by a single level filter for
            // AddressLevel.AdedObject, so a call without filters still restricts the result by
            // level.
            if (addressFilters == null || addressFilters.Length == 0)
            {
                addressFilters = new AddressFilter[]
                {
                    new AddressLevelFilter
                    {
                        AddressLevel = AddressLevel.AdedObject
                    },
                };
            }
            var retAdrObjCol = new List<AddressPart>();
            using (IDalEngineInstance instance = dalEngineService.CreateInstance())
            {
                using (OracleCommand dbCommand = new OracleCommand())
                {
                    dbCommand.CommandType = CommandType.Text;
                    StringBuilder addressLevelParams = new StringBuilder();
                    StringBuilder guidFilterParamString = new StringBuilder();
                    StringBuilder parentGuidFilterParamString = new StringBuilder();
                    var addrNameConsts = new StringBuilder();
                    var parName = string.Empty;
                    // One counter shared by all four loops; it rises for every filter visited,
                    // including skipped ones, so each parameter name is unique within the command.
                    int paramIndex = 0;

                    // Filters of one kind are OR-ed inside their own group and the groups are
                    // AND-ed later; filter types other than these four are ignored. Example: two
                    // level filters and a name filter "Ab" give ( AOLEVEL= :parAOLEVEL1 OR
                    // AOLEVEL= :parAOLEVEL2) AND ( FORMALNAME like :parNAME3), with parNAME3 bound
                    // to "Ab%".
                    foreach (var fa in addressFilters.Where(f => f is AddressLevelFilter))
                    {
                        paramIndex += 1;
                        if (addressLevelParams.Length > 0) addressLevelParams.Append(" OR ");
                        parName = string.Format("parAOLEVEL{0}", paramIndex);
                        addressLevelParams.Append(" AOLEVEL= :" + parName);
                        dbCommand.Parameters.Add(new OracleParameter(parName, (int)((AddressLevelFilter)fa).AddressLevel));
                    }

                    // Код ФИАС адресного объекта
                    foreach (var ff in addressFilters.Where(f => f is FiasCodeFilter))
                    {
                        paramIndex += 1;
                        var filter = (FiasCodeFilter)ff;
                        // An empty FiasCode adds no condition but has already used up an index
                        // number; if every FiasCode filter is empty, the AOGUID group is left out
                        // and this kind of filter does not narrow the result.
                        if (filter.FiasCode != Guid.Empty)
                        {
                            if (guidFilterParamString.Length > 0) guidFilterParamString.Append(" OR ");
                            parName = string.Format("parAOGUID{0}", paramIndex);
                            guidFilterParamString.Append(" AOGUID= :" + parName);
                            dbCommand.Parameters.Add(new OracleParameter(parName, ((FiasCodeFilter)ff).FiasCode.ToString()));
                        }
                    }

                    // Родительский код ФИАС адресного объекта
                    foreach (var ff in addressFilters.Where(f => f is ParentFiasCodeFilter))
                    {
                        paramIndex += 1;
                        var filter = (ParentFiasCodeFilter)ff;
                        // Empty parent codes are skipped by the same rule, still consuming their
                        // index number.
                        if (filter.ParentFiasCode != Guid.Empty)
                        {
                            if (parentGuidFilterParamString.Length > 0) parentGuidFilterParamString.Append(" OR ");
                            parName = string.Format("parParentGUID{0}", paramIndex);
                            parentGuidFilterParamString.Append(" PARENTGUID= :" + parName);
                            dbCommand.Parameters.Add(new OracleParameter(parName, ((ParentFiasCodeFilter)ff).ParentFiasCode.ToString()));
                        }
                    }

                    // Выборка по имени
                    foreach (var ff in addressFilters.Where(f => f is AddressObjectFilter))
                    {
                        // Name filters have no emptiness check: an empty prefix binds "%" alone.
                        paramIndex += 1;
                        if (addrNameConsts.Length > 0) addrNameConsts.Append(" OR ");
                        parName = string.Format("parNAME{0}", paramIndex);
                        addrNameConsts.Append(" FORMALNAME like :" + parName);
                        // NamePrefix is bound with a trailing wildcard, so names that start with it match.
                        dbCommand.Parameters.Add(new OracleParameter(parName, ((AddressObjectFilter)ff).NamePrefix + "%"));
                    }

                    var sqltext = new StringBuilder();
                    // The base query always carries the live-record condition and LIVESTATUS=1;
                    // each non-empty group is wrapped in parentheses so its OR terms stay inside
                    // that group instead of binding across the ANDs.
                    sqltext.Append("select " + ListColumnsAo + " from MDM_LOCAL.THES_ADDROBJ where " + WhereMdmLocalLiveRec + " and LIVESTATUS=1");
                    if (addressLevelParams.Length > 0) sqltext.Append(" AND (" + addressLevelParams + ")");
                    if (guidFilterParamString.Length > 0) sqltext.Append(" AND (" + guidFilterParamString + ")");
                    if (parentGuidFilterParamString.Length > 0) sqltext.Append(" AND (" + parentGuidFilterParamString + ")");
                    if (addrNameConsts.Length > 0) sqltext.Append(" AND (" + addrNameConsts + ")");
                    // The text is assembled only after all loops so that every placeholder it
                    // names has a matching parameter already added to the command.
                    dbCommand.CommandText = sqltext.ToString();
                    using (DalCommand command = new DalCommand(new DalCommandId("FiasDal", "MDM_LOCAL", "THES_ADDROBJ"), dbCommand))
                    {
                        using (DalResult reader = instance.Execute(command))
                        {
                            while (reader.Read())
                            {
                                // Every matching live row is kept; an empty list is returned when
                                // none match.
                                retAdrObjCol.Add(AddressPartfromAddrObj(reader));
                            }
                            reader.Close();
                        }
                    }
                }
            }
            return retAdrObjCol;
        }
    }

    #endregion

}
