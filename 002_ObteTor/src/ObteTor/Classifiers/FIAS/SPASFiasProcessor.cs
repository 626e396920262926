/*
 * Implements IFiasProcessor2 as a thin client over an HTTP REST address service. Each public
 * method builds a GET URL from the base address given to the constructor, sends it through
 * CreateWebRequest with an optional token header, deserializes the JSON reply into private
 * transfer classes, and converts those into the shared address model. Address parts arrive as
 * AddressPartJSON records whose level decides which sub-object is used; ConvertAddressPartJSON and
 * ConvertToAddressItem turn them into AddressPart and AddressItem, and ConvertToAnalyseResult
 * grades each level of a found address. Beyond the constructor arguments, the only state is a
 * lazily loaded list of object types, fetched on first use and reused by the name and type checks
 * in SearchAddressItemByParts. Dictionary lookups and SearchByParts are not served and throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using Gnivc.Fias.Contract.Spas;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Процессор для работы с СПАС ФИАС
    /// </summary>
    public class SPASFiasProcessor : IFiasProcessor2
    {
        /// <summary>
        /// Токен авторизации для работы с сервисом ФИАС
        /// </summary>
        protected string AuthorizationToken { get; }
        
        /// <summary>
        /// Backing cache for FiasObjectTypes; it stays null until the first read of that property
        /// and is then kept for the life of the instance.
        /// </summary>
        List<RecordObjectType> _fiasObjectTypes;
        /// <summary>
        /// Типы объектов ФИАС
        /// </summary>
        private List<RecordObjectType> FiasObjectTypes
        {
            get
            {
                // Loads on first access only, and only the current types (actual = true). If the
                // service answers with a JSON null, the cache stays null, so the next read asks
                // the service again.
                if (_fiasObjectTypes == null)
                {
                    // Goes through the public GetFiasObjectTypes, so every access pays one HTTP
                    // call until a non-null list is stored.
                    _fiasObjectTypes = GetFiasObjectTypes(true);
                }

                return _fiasObjectTypes;
            }
        }
        
        /// <summary>
        /// Адрес сервиса СПАС ФИАС
        /// </summary>
        private readonly string serviceUrl;

        /// <summary>
        /// Конструктор процессара
        /// </summary>
        /// <param name="serviceUrl">Адрес Шлюза клиента ФИАС</param>
        /// <param name="authorizationToken">Токен авторизации</param>
        public SPASFiasProcessor(string serviceUrl, string authorizationToken = null)
        {
            // When the token is null or empty, CreateWebRequest sends no token header at all.
            AuthorizationToken = authorizationToken;

            // Method names are appended straight onto serviceUrl (for example "GetRegions"), so
            // the base must end in a separator; a base ending in "fias" becomes "fias/". One
            // already ending in '/' or '\' is kept as given.
            if (serviceUrl[serviceUrl.Length - 1] != '\\' && serviceUrl[serviceUrl.Length - 1] != '/' )
            {
                serviceUrl += "/";
            }
            // From here on the base URL is fixed; every request in the class is built from it.
            this.serviceUrl = serviceUrl;
        }

        // Методы интерфейса
        #region Методы интерфейса IFiasProcessor
        #region IFiasProcessor

        #region GetRegions
        /// <summary>
        /// Получить список регионов
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AddressRegionObject> GetRegions()
        {
            // A single call returns every region; nothing here caches the result, so each call to
            // GetRegions makes a new request.
            var regions = ServiceGetRegions();
            if (regions == null) return null;
            // Region-level parts convert to their AddressRegionObject sub-object, which is why the
            // cast holds for this reply. The fillAddressDetails flag is passed as true.
            return regions.Select(part => (AddressRegionObject)ConvertAddressPartJSON(part, true)).ToArray();
        }
        #endregion

        #region GetAddressPart
        /// <summary>
        /// Получить часть адреса
        /// </summary>
        /// <param name="fillAddressDetails"></param>
        /// <param name="addressFilter"></param>
        /// <returns></returns>
        public IEnumerable<AddressPart> GetAddressPart(bool fillAddressDetails = false, params AddressFilter[] addressFilter)
        {
            // Filter values are gathered into one JSON object whose string fields hold
            // "||"-separated lists. Each matching filter appends its value plus "||", so two
            // AddressLevelFilter entries for levels 1 and 3 give addressLevel "1||3||".
            AddressFilterJSON addressFilterJSON = new AddressFilterJSON();
            // With no filters the request asks for level 1 only. Appending to a null string in C#
            // treats the null as empty, so addressLevel becomes "1||".
            if (addressFilter == null || addressFilter.Count() == 0)
            {
                addressFilterJSON.addressLevel += "1||";
            }
            else
            {
                // Filters are not exclusive: one filter object is tested against every type below,
                // and each filter adds to whichever fields its type touches.
                foreach (var filter in addressFilter)
                {
                    if (filter is AddressLevelFilter)
                    {
                        var f = (AddressLevelFilter)filter;
                        // The level goes out as its numeric enum value, not its name.
                        addressFilterJSON.addressLevel += string.Format("{0}||", (int)f.AddressLevel);
                    }

                    if (filter is AddressIdObjectFilter)
                    {
                        var f = (AddressIdObjectFilter)filter;
                        addressFilterJSON.idObject += string.Format("{0}||", f.IdObject);
                    }

                    // parent
                    if (filter is ParentAddressRunkMunFilter)
                    {
                        // A municipal parent filter sets three fields: it adds the parent id, adds
                        // the levels for its rank through ConvertToObjectLevelId, and replaces
                        // ancestorParent. When several such filters are given, only the last one's
                        // ancestorParent is kept.
                        var f = (ParentAddressRunkMunFilter)filter;
                        addressFilterJSON.parentMunIdObject += string.Format("{0}||", f.IdObject);
                        // ConvertToObjectLevelId may itself return "5||6", so one rank can add two
                        // levels. For example, "5||6" plus "||" gives "5||6||".
                        addressFilterJSON.addressLevel += ConvertToObjectLevelId(f.AddressRank)+"||";
                        addressFilterJSON.ancestorParent = f.AncestorParent;
                    }
                    if (filter is ParentAddressRunkAdmFilter)
                    {
                        // The administrative parent filter adds its id and the levels for its
                        // rank, but it does not touch ancestorParent.
                        var f = (ParentAddressRunkAdmFilter)filter;
                        addressFilterJSON.parentAdmIdObject += string.Format("{0}||", f.IdObject);
                        addressFilterJSON.addressLevel += ConvertToObjectLevelId(f.AddressRank) + "||";
                    }
                    if (filter is ParentFiasCodeFilter)
                    {
                        var f = (ParentFiasCodeFilter)filter;
                        addressFilterJSON.parentFiasCode += string.Format("{0}||", f.ParentFiasCode);
                    }

                    if (filter is FiasCodeFilter)
                    {
                        var f = (FiasCodeFilter)filter;
                        addressFilterJSON.fiasCode += string.Format("{0}||", f.FiasCode);
                    }

                    if (filter is AddressObjectFilter)
                    {
                        var f = (AddressObjectFilter)filter;
                        // Name prefix and name part are appended with no "||" separator, so two
                        // such filters concatenate into a single string rather than forming a
                        // list.
                        addressFilterJSON.namePrefix += f.NamePrefix;
                    }
                    if (filter is AddressObjectNamePartFilter)
                    {
                        var f = (AddressObjectNamePartFilter)filter;
                        addressFilterJSON.namePart += f.NamePart;
                    }
                    if (filter is OktmoFilter)
                    {
                        var f = (OktmoFilter)filter;
                        // OKTMO values follow the same "||"-terminated list form as ids and codes.
                        addressFilterJSON.oktmo += f.Oktmo + "||";
                    }
                }
            }
            // No naming policy is set, so the lower-case property names of AddressFilterJSON go
            // out exactly as written. Fields that no filter touched are serialized as JSON null.
            string addressFilterString = System.Text.Json.JsonSerializer.Serialize(addressFilterJSON);
            var addrParts = ServiceGetAddressPart(addressFilterString, fillAddressDetails);
            // A null reply passes through as null rather than as an empty sequence. Otherwise each
            // part is converted with the caller's fillAddressDetails flag.
            return addrParts?.Select(part => ConvertAddressPartJSON(part, fillAddressDetails)).ToArray();
        }

        #endregion

        #region GetAddressObjectDetails
        /// <summary>
        /// Получить детализирующие параметры объекта адресации
        /// </summary>
        /// <param name="idObject">Идентификатор объекта адресации</param>
        public AddressDetails GetAddressObjectDetails(ulong idObject)
        {
            // Passes the id straight to the service and returns the deserialized details, which
            // may be null if the service answers with a JSON null.
            return ServiceGetAddressObjectDetails(idObject);
        }
        #endregion

        #region IsDescendantAddress
        /// <summary>
        /// Определить, что один адрес является потомком другого
        /// </summary>
        /// <param name="ancestor">Идентификатор элемента, который предположительно является предком</param>
        /// <param name="descendant">Идентификатор элемента, который предположительно является потомком</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        public bool IsDescendantAddress(ulong ancestor, ulong descendant, AddressViewType addressViewType)
        {
            // The service replies with an object holding a single check flag, and that flag is the
            // result.
            var boolResult = ServiceIsDescendantAddress(ancestor, descendant, addressViewType);
            return boolResult.check;
        }
        #endregion

        #region HasDescendantAddressParts
        /// <summary>
        /// Определить, что один адрес состоит из других
        /// </summary>
        /// <param name="parentAddress">Идентификатор элемента, в котором предположительно состоит другой элемент</param>
        /// <param name="upTolevel">Самый "нижний" проверяемый уровень</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        public bool HasDescendantAddressParts(ulong parentAddress, AddressLevel upTolevel, AddressViewType addressViewType)
        {
            // Same reply shape as IsDescendantAddress: the returned check flag is the answer.
            var boolResult = ServiceHasDescendantAddressParts(parentAddress, upTolevel, addressViewType);
            return boolResult.check;
        }
        #endregion

        #region GetAddressItemById
        /// <summary>
        /// Получить адресный элемент по идентификатору
        /// </summary>
        /// <param name="idObject"></param>
        /// <param name="addressViewType"></param>
        /// <param name="fillAddressDetails"></param>
        public AddressItem GetAddresItemById(ulong idObject, AddressViewType addressViewType, bool fillAddressDetails = false)
        {
            var addressItem = new AddressItem();
            // The service returns the whole chain of parts for the object, and
            // ConvertToAddressItem assembles them into one item.
            var part = ServiceGetAddresItemById(idObject, addressViewType, fillAddressDetails);
            // This replaces the item created above; if the service returned null, the caller gets
            // null.
            addressItem = ConvertToAddressItem(part, addressViewType);
            return addressItem;
        }
        #endregion

        #region GetAddresItemByFias
        /// <summary>
        /// Получить адресный элемент по фиас коду
        /// </summary>
        /// <param name="fiasCode">Фиас код</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        /// <param name="fillAddressDetails"></param>
        public AddressItem GetAddresItemByFias(Guid fiasCode, AddressViewType addressViewType, bool fillAddressDetails = false)
        {
            var addressItem = new AddressItem();
            // Same flow as GetAddresItemById, except that the object is found by its FIAS GUID.
            var part = ServiceGetAddresItemByFias(fiasCode, addressViewType, fillAddressDetails);
            addressItem = ConvertToAddressItem(part, addressViewType);
            return addressItem;
        }

        #endregion
        #endregion

        #region Справочники

        /// <summary>
        /// This implementation does not serve the OKTMO, OKATO or SOUN dictionaries; each such call
        /// throws NotSupportedException.
        /// </summary>
        public DictionaryValue GetOKTMODictRecord(string code)
        {
            throw new NotSupportedException("Методы по работе со справочниками не поддерживаются реализацией СПАС");
        }

        public DictionaryValue GetOKATODictRecord(string code)
        {
            throw new NotSupportedException("Методы по работе со справочниками не поддерживаются реализацией СПАС");
        }

        public SounValue GetSOUNDictRecord(string code)
        {
            throw new NotSupportedException("Методы по работе со справочниками не поддерживаются реализацией СПАС");
        }

        #endregion

        #region GetFiasObjectTypes
        /// <summary>
        /// Получить типы адресных объектов справочника типов адресных объектов по ФИАС
        /// </summary>
        public List<RecordObjectType> GetFiasObjectTypes(bool actual)
        {
            // Calls the service on every invocation; the cached copy is only used through the
            // FiasObjectTypes property.
            return ServiceGetFiasObjectTypes(actual);
        }
        #endregion

        #region SearchAddressByString
        /// <summary>
        /// Получить список адресных объектов подходящих под строку поиска
        /// </summary>
        /// <param name="addressViewTypeSearch"></param>
        /// <param name="addressString">Строка поиска</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        public IEnumerable<AddressWithAnalyzeResult> SearchAddressByString(AddressViewTypeSearch addressViewTypeSearch, string addressString, AddressViewType addressViewType)
        {
            // The addressViewTypeSearch argument is not used in building the request; only the
            // string and the view type are sent.
            var result = new List<AddressWithAnalyzeResult>();
            var addressSearch = ServiceSearchAddressByString(addressString, addressViewType);
            // A blank search string, or a JSON null reply, makes the method return null rather
            // than an empty list.
            if (addressSearch == null) return null;

            foreach (var adrress in addressSearch)
            {
                // Each search hit carries its own chain of parts, which becomes one AddressItem
                // whose IdObject and details come from the last part of the chain.
                var addrItem = ConvertToAddressItem(adrress.AddressParts, addressViewType, true);
                result.Add(new AddressWithAnalyzeResult()
                {
                    AddressAnalyzeResult = ConvertToAnalyseResult(null, addrItem),
                    AddressItem = addrItem
                });
            }
            return result.ToArray();
        }
        
        /// <summary>
        /// (перегрузка, для обратной совместимости)Получить список адресных объектов подходящих под строку поиска
        /// </summary>
        public IEnumerable<AddressWithAnalyzeResult> SearchAddressByString(string addressString, AddressViewType addressViewType, bool withLikeness)
        {
            var result = new List<AddressWithAnalyzeResult>();
            // Uses the extended search endpoint, which takes the extra withLikeness flag; results
            // are wrapped the same way as in the other overload.
            var addressSearch = ServiceSearchAddressByStringExt(addressString, addressViewType, withLikeness);
            if (addressSearch == null) return null;

            foreach (var adrress in addressSearch)
            {
                var addrItem = ConvertToAddressItem(adrress.AddressParts, addressViewType, true);
                result.Add(new AddressWithAnalyzeResult()
                {
                    AddressAnalyzeResult = ConvertToAnalyseResult(null, addrItem),
                    AddressItem = addrItem
                });
            }
            return result.ToArray();
        }
        #endregion

        #region SearchFullAddressByString
        /// <summary>
        /// Получить список адресных объектов подходящих под строку поиска
        /// </summary>
        /// <param name="addressViewTypeSearch"></param>
        /// <param name="addressString">Строка поиска</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        public IEnumerable<AddressWithAnalyzeResult> SearchFullAddressByString(AddressViewTypeSearch addressViewTypeSearch, string addressString, AddressViewType addressViewType)
        {
            var result = new List<AddressWithAnalyzeResult>();
            // Same flow as SearchAddressByString, but the reply type also carries the service's
            // full textual form of each address.
            var addressSearch = ServiceSearchFullAddressByString(addressString, addressViewType);
            if (addressSearch == null) return null;

            foreach (var adrress in addressSearch)
            {
                var addrItem = ConvertToAddressItem(adrress.AddressParts, addressViewType, true);
                result.Add(new AddressWithAnalyzeResult()
                {
                    AddressAnalyzeResult = ConvertToAnalyseResult(null, addrItem),
                    AddressItem = addrItem,
                    FullName = adrress.FullName
                });
            }
            return result.ToArray();
        }
        #endregion
        #region SearchAddress
        /// <summary>
        /// Получить список адресных объектов подходящих под строку поиска
        /// </summary>
        /// <param name="addressString">Строка поиска</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        public IEnumerable<Address> SearchAddress(string addressString, AddressViewType addressViewType)
        {
            var result = new List<Address>();
            // Returns plain id and name pairs with no part breakdown; blank input or a null reply
            // gives null.
            var addressSearch = ServiceSearchAddress(addressString, addressViewType);
            if (addressSearch == null) return null;

            foreach (var adrress in addressSearch)
            {
                result.Add(new Address() { IdObject = adrress.IdObject, FullName = adrress.FullName });
            }
            return result.ToArray();
        }
        #endregion

        #region SearchAddressItemByParts
        /// <summary>
        /// Получить список адресных объектов по элементам
        /// </summary>
        /// <param name="address">Элемент адрес в МО таком формате, в котором он передается на сервер. Обязательными полями, необходимыми для поиска, являются:
        ///                                     Субъект РФ; Населенный пункт; Улица; Объект строения.</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        public IEnumerable<AddressWithAnalyzeResult> SearchAddressItemByParts(AddressItem address, AddressViewType addressViewType)
        {
            // Returns at most one match. The list comes back empty when the input is null, when a
            // district or settlement name fails ValidateName, or when no candidate passes the
            // level and house checks.
            var result = new List<AddressWithAnalyzeResult>();

            if (address == null) return result;

            // The lookup uses the region part's level; the cast assumes that part is an
            // AddressRegionObject.
            AddressRegionObject region = (AddressRegionObject)address.AddressParts.FirstOrDefault(r=>r.AddressLevel == AddressLevel.Region);
            // A region given only by its code is replaced with the full region record from
            // GetRegions. That call fetches the whole list every time this branch runs.
            if (region != null && string.IsNullOrEmpty(region.Name) && !string.IsNullOrEmpty(region.RegionCode))
            {
                int i = address.AddressParts.FindIndex(r => r.AddressLevel == AddressLevel.Region);
                if (i != -1)
                {
                    // Codes are left-padded to two digits on both sides, so "7" and "07" both
                    // compare as "07".
                    AddressRegionObject newRegion = GetRegions().FirstOrDefault(r => r.RegionCode.PadLeft(2, '0') == region.RegionCode.PadLeft(2, '0'));
                    if (newRegion != null)
                        address.AddressParts[i] = newRegion;
                }
            }

            AddressObject municipalDistrict = (AddressObject)address.AddressParts.FirstOrDefault(r => r.AddressLevel == AddressLevel.MunicipalDistrict);
            // The type is filled in only when a positive form code is given; with a code of zero
            // or less, the name is neither validated nor typed.
            if (municipalDistrict != null && municipalDistrict.TypeFormCode > 0)
            {
                // A name that is just a type word ends the whole search with an empty result. For
                // example, a district named the same as any level type's full or short name.
                if (!ValidateName(municipalDistrict.Name))
                    return result;

                // подбираем тип из справочника, вообще в идеале бы хотелось, чтобы те самые типы всегда приходили с адресов, а здечь только если нет
                var objectType = FiasObjectTypes.FirstOrDefault(r => r.AddressLevel == AddressLevel.MunicipalDistrict &&
                                                                     r.FormCode == municipalDistrict.TypeFormCode);
                // If the dictionary has no type for this level and form code, the existing type
                // names are left unchanged.
                if (objectType != null)
                {
                    // These assignments modify the caller's part object in place.
                    municipalDistrict.TypeName = objectType.TypeName;
                    municipalDistrict.ShortTypeName = objectType.ShortTypeName;
                }
            }

            AddressObject citySettlement = (AddressObject)address.AddressParts.FirstOrDefault(r => r.AddressLevel == AddressLevel.CitySettlement);
            // Same handling as the municipal district above, applied to the city or settlement
            // level.
            if (citySettlement != null && citySettlement.TypeFormCode > 0)
            {
                if (!ValidateName(citySettlement.Name))
                    return result;

                // подбираем тип из справочника, вообще в идеале бы хотелось, чтобы те самые типы всегда приходили с адресов, а здечь только если нет
                var objectType = FiasObjectTypes.FirstOrDefault(r => r.AddressLevel == AddressLevel.CitySettlement &&
                                                                     r.FormCode == citySettlement.TypeFormCode);
                if (objectType != null)
                {
                    citySettlement.TypeName = objectType.TypeName;
                    citySettlement.ShortTypeName = objectType.ShortTypeName;
                }
            }

            // The search string is built from the input address's own view type, which may differ
            // from the addressViewType passed for the search itself.
            string address0 = address.AddressViewType == AddressViewType.Mun
                ? address.GetMunAddress()
                : address.GetAdmAddress();
            // The likeness flag is false here. A blank built string returns null from the service
            // call, which gives the empty result below.
            var addressSearch = ServiceSearchAddressByStringExt(address0, addressViewType, false);
            if (addressSearch == null) return result;
            foreach (var addressItem in addressSearch)
            {
                var resultAddr = ConvertToAddressItem(addressItem.AddressParts, addressViewType, true);
                // Only levels numbered 5 and above take part in the match; higher levels such as
                // region and district are left to the string search.
                var inAddressParts = address.AddressParts.Where(a => (int)a.AddressLevel >= 5);
                var outAddressParts = resultAddr.AddressParts.Where(a => (int)a.AddressLevel >= 5);

                // Every result part at level 5 or above must have an input part at the same level,
                // or at a level the rule treats as equal: input 5 against result 6, input 6
                // against result 5, or input 7 against result 6. For example, an input with levels
                // 5 and 8 accepts a result with levels 6 and 8, but rejects one that also has
                // level 7.
                if (outAddressParts.All(r => inAddressParts.Any(a => a.AddressLevel == r.AddressLevel ||
                                                                     (int)a.AddressLevel == 5 &&
                                                                     (int)r.AddressLevel == 6 ||
                                                                     ((int)a.AddressLevel == 6 &&
                                                                      (int)r.AddressLevel == 5) ||
                                                                     ((int)a.AddressLevel == 7 &&
                                                                      (int)r.AddressLevel == 6))))
                {
                    // Проверка номеров строений, если они пришли
                    HouseObject thisHouse = (HouseObject) inAddressParts.FirstOrDefault(a => a.AddressLevel == AddressLevel.House);
                    // The house check runs only when the input has a house; an input without one
                    // accepts any house in the result.
                    if (thisHouse != null)
                    {
                        HouseObject resultHouse = (HouseObject) outAddressParts.FirstOrDefault(a => a.AddressLevel == AddressLevel.House);
                        // The number and both extra numbers must all match, ignoring case, with
                        // null treated as empty. A result without a house fails whenever the input
                        // has one.
                        if (resultHouse == null || !string.Equals(thisHouse.Number??"", resultHouse.Number??"", StringComparison.OrdinalIgnoreCase) ||
                                                    !string.Equals(thisHouse.NumberDop1??"", resultHouse.NumberDop1 ?? "", StringComparison.OrdinalIgnoreCase) ||
                                                    !string.Equals(thisHouse.NumberDop2 ?? "", resultHouse.NumberDop2 ?? "", StringComparison.OrdinalIgnoreCase))
                        {
                            // Да пусть отваливается и в следующей итерации ищет дальше. В других случаях компонента не ведает что творит.
                            continue;
                        }
                    }

                    // The analysis compares this candidate against the caller's address, so levels
                    // here can come out as success, corrected, missing or discarded.
                    result.Add(new AddressWithAnalyzeResult()
                    {
                        AddressAnalyzeResult = ConvertToAnalyseResult(address, resultAddr),
                        AddressItem = resultAddr
                    });
                    // The first candidate that passes ends the loop; later candidates are never
                    // examined.
                    return result;
                }
            }
            return result;
        }

        private bool ValidateName(string name)
        {
            // A name is rejected when it equals, ignoring case, the full or short name of any type
            // at a level up to RegionObjectSubLevelMax. This reads the cached type list, and the
            // first call may trigger its load.
            return !FiasObjectTypes.Where(t => t.AddressLevel <= AddressLevel.RegionObjectSubLevelMax).Any(t =>
                    string.Equals(t.TypeName, name, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(t.ShortTypeName, name, StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region SearchByParts
        /// <summary>
        /// Поиск адреса по структурированным частям
        /// </summary>
        public SearchByPartsResult SearchByParts(StructuredAddress address)
        {
            // Structured search is not available in this implementation and always throws.
            throw new NotImplementedException("Некорректно инициализированный класс IFiasProcessor2");
        }
        #endregion

        #endregion

        #region Вспомогательные методы

        #region Конвертация объектов
        /// <summary>
        /// Конвертировать адресный элемент из формата JSON в объект
        /// </summary>
        private AddressPart ConvertAddressPartJSON(AddressPartJSON addrPart, bool fillAddressDetails)
        {
            // The level decides which sub-object of the JSON record becomes the result. A level
            // that matches no branch leaves a blank AddressPart.
            AddressPart result = new AddressPart();

            if (addrPart.AddressLevel == AddressLevel.Region)
                result = addrPart.AddressRegionObject;
            else if (addrPart.AddressLevel <= AddressLevel.RegionObjectSubLevelMax)
                result = addrPart.AddressObject;
            else if (addrPart.AddressLevel == AddressLevel.Steading)
                result = addrPart.SteadObject;
            else if (addrPart.AddressLevel == AddressLevel.House)
                result = addrPart.HouseObject;
            else if (addrPart.AddressLevel == AddressLevel.Flat)
                result = addrPart.FlatObject;
            else if (addrPart.AddressLevel == AddressLevel.Room)
                result = addrPart.RoomObject;
            else if (addrPart.AddressLevel == AddressLevel.CarPlace)
                result = addrPart.CarPlaceObject;

            // Details are taken from the outer JSON record and copied onto whichever sub-object
            // was chosen, whether or not any were requested.
            result.AddressDetails = addrPart.AddressDetails;
            return result;
        }
        /// <summary>
        /// Конвертировать адресные элементы из формата JSON в объект
        /// </summary>
        private AddressItem ConvertToAddressItem(AddressPartJSON[] addrParts, AddressViewType addressViewType, bool fillAddressDetails = true)
        {
            // A null parts array gives a null item, which is how null service replies reach the
            // public callers.
            if (addrParts == null) return null;
            AddressItem res = new AddressItem();
            foreach (var part in addrParts)
                res.AddressParts.Add(ConvertAddressPartJSON(part, fillAddressDetails));

            // The last part is taken as the object the item stands for, so the parts are assumed
            // to be ordered from top level down. An empty array leaves IdObject and the details
            // unset.
            AddressPart lastPart = res.AddressParts.Any() ? res.AddressParts.Last() : null;
            if (lastPart != null)
            {
                res.IdObject = lastPart.IdObject;
                res.AddressDetails = lastPart.AddressDetails;
            }
            // The view type is set from the argument, not read from the service reply.
            res.AddressViewType = addressViewType;
            return res;
        }

        /// <summary>
        /// Конвертировать адресные элементы из формата строки в объект результата анализа
        /// </summary>
        private AddressAnalyzeResult[] ConvertToAnalyseResult(AddressItem addrItemIn, AddressItem addrItemOut)
        {
            // With no output parts there is nothing to grade, and null is returned.
            if (addrItemOut?.AddressParts == null) return null;
            var result = new List<AddressAnalyzeResult>();

            // Without an input address, nothing can be compared, so each output level is reported
            // as missing from the input.
            if (addrItemIn?.AddressParts == null || addrItemIn.AddressParts.Count == 0)
            {
                foreach (AddressPart addrPartOut in addrItemOut.AddressParts)
                {
                    result.Add(new AddressAnalyzeResult()
                    {
                        Adresslevel = addrPartOut.AddressLevel,
                        ResultCode = SearchAnalyzeResultCode.CorrectMissing
                    });
                }
            }
            else
            {
                foreach (var addrPartOut in addrItemOut.AddressParts)
                {
                    SearchAnalyzeResultCode resultCode;

                    // Поиск по другим типам адресации (см. #150536)
                    var addrPartIn = addrItemIn.GetAddressPartByRank(addrPartOut.AddressRankMun);
                    // No input part at that rank means the service added this level
                    // (CorrectMissing). Equal full names give CorrectSuccess, and any other name
                    // gives CorrectCorrected.
                    if (addrPartIn == null)
                        resultCode = SearchAnalyzeResultCode.CorrectMissing;
                    else if (addrPartIn?.FullName == addrPartOut?.FullName)
                        resultCode = SearchAnalyzeResultCode.CorrectSuccess;
                    else
                        resultCode = SearchAnalyzeResultCode.CorrectCorrected;

                    result.Add(new AddressAnalyzeResult()
                    {
                        Adresslevel = addrPartOut.AddressLevel,
                        ResultCode = resultCode
                    });
                }

                // Input levels with no entry in the result were dropped by the service. The query
                // is lazy and rechecks result as it goes, so two input parts at the same level
                // produce only one CorrectDiscarded entry.
                var newAddressParts = from addrPartIn in addrItemIn.AddressParts
                    let code = result.FirstOrDefault(r => r.Adresslevel == addrPartIn.AddressLevel)
                    where code == null
                    select addrPartIn;

                foreach (var newAddressPart in newAddressParts)
                {
                    result.Add(new AddressAnalyzeResult()
                    {
                        Adresslevel = newAddressPart.AddressLevel,
                        ResultCode = SearchAnalyzeResultCode.CorrectDiscarded
                    });
                }
            }

            // Entries are sorted by level number, so discarded levels sit among the others rather
            // than at the end.
            return result.OrderBy(r => r.Adresslevel).ToArray();
        }

        /// <summary>
        /// Конвертировать уровень в адресе административного деления в подчиненность идентификаторов адресов по ФИАС
        /// </summary>
        /// <param name="rankAddressObjectAdm">Уровень</param>
        /// <returns></returns>
        private string ConvertToObjectLevelId(RankAddressObjectAdm rankAddressObjectAdm)
        {
            // Maps an administrative rank to the level number text used in the addressLevel
            // filter. Unmapped ranks give null, and the caller then appends only "||".
            switch (rankAddressObjectAdm)
            {
                // Субъект РФ
                case RankAddressObjectAdm.r1:
                    return ((int)AddressLevel.Region).ToString();
                case RankAddressObjectAdm.r2:
                    return ((int)AddressLevel.AdmArea).ToString();
                case RankAddressObjectAdm.r3:
                    // Ranks r3 to r6 map to fixed level numbers written as literals rather than
                    // taken from AddressLevel.
                    return "5";
                case RankAddressObjectAdm.r4:
                    return "6";
                case RankAddressObjectAdm.r5:
                    return "7";
                case RankAddressObjectAdm.r6:
                    return "8";
                case RankAddressObjectAdm.r7:
                    return ((int)AddressLevel.Steading).ToString();
                case RankAddressObjectAdm.r8:
                    return ((int)AddressLevel.House).ToString();
                case RankAddressObjectAdm.r9:
                    return ((int)AddressLevel.Flat).ToString();
                case RankAddressObjectAdm.r10:
                    return ((int)AddressLevel.Room).ToString();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Конвертировать уровень в адресе муниципального деления в подчиненность идентификаторов адресов по ФИАС
        /// </summary>
        /// <param name="rankAddressObjectMun">Уровень</param>
        /// <returns></returns>
        private string ConvertToObjectLevelId(RankAddressObjectMun rankAddressObjectMun)
        {
            // Municipal counterpart of the overload above. Here r2 and r3 map to the municipal
            // district and settlement levels.
            switch (rankAddressObjectMun)
            {
                // Субъект РФ
                case RankAddressObjectMun.r1:
                    return ((int)AddressLevel.Region).ToString();
                case RankAddressObjectMun.r2:
                    return ((int)AddressLevel.MunicipalDistrict).ToString();
                case RankAddressObjectMun.r3:
                    return ((int)AddressLevel.CitySettlement).ToString();
                case RankAddressObjectMun.r4:
                    // Rank r4 covers two levels at once; the "||" inside the result lets the
                    // filter match either level 5 or level 6.
                    return "5||6";
                case RankAddressObjectMun.r5:
                    return "7";
                case RankAddressObjectMun.r6:
                    return "8";
                case RankAddressObjectMun.r7:
                    return ((int)AddressLevel.Steading).ToString();
                case RankAddressObjectMun.r8:
                    return ((int)AddressLevel.House).ToString();
                case RankAddressObjectMun.r9:
                    return ((int)AddressLevel.Flat).ToString();
                case RankAddressObjectMun.r10:
                    return ((int)AddressLevel.Room).ToString();
                default:
                    return null;
            }
        }
        #endregion

        #region Методы вызова REST сервисов
        /// <summary>
        /// Вызов REST сервиса
        /// </summary>
        /// <param name="url">Url сервиса</param>
        private string CreateWebRequest(string url)
        {
            // Returns the raw reply body as text; callers parse it themselves.
            string responseFromServer = "";
            try
            {
                // A new WebRequest is made per call, with no timeout set here; the token header is
                // sent only when a token is set.
                WebRequest webRequest = WebRequest.Create(url);
                if (!string.IsNullOrEmpty(AuthorizationToken))
                    webRequest.Headers.Add("master-token", AuthorizationToken);
                // The response is disposed after reading, so its connection is free for the next call.
                using (var response = webRequest.GetResponse())
                using (var streamReader = new StreamReader(response.GetResponseStream()))
                    responseFromServer = streamReader.ReadToEnd();
            }
            catch(Exception ex)
            {
                // Any failure is rethrown as ApplicationException with the URL and the full text
                // of the original exception in the message. The original exception is not attached
                // as the inner exception.
                throw new ApplicationException(String.Format("Ошибка Вызова сервиса ФИАС {0}-{1}", url, ex));
            }
            return responseFromServer;
        }
        /// <summary>
        /// Вызов REST сервиса GetAddressPart
        /// </summary>
        /// <param name="jsonFilterObj">Фильтр объект</param>
        /// <param name="fillAddressDetails"></param>
        private AddressPartJSON[] ServiceGetAddressPart(string jsonFilterObj, bool fillAddressDetails = false)
        {
            AddressPartJSON[] fiasAnswer = null;

            // Both query values are URL-encoded. The flag goes out as "True" or "False", the
            // default bool text in .NET.
            string url = serviceUrl + "GetAddressPart" + 
                                "?jsonFilterObj=" + HttpUtility.UrlEncode(jsonFilterObj) +
                                "&fillAddressDetails=" + HttpUtility.UrlEncode(fillAddressDetails.ToString());
            // Transport errors from this call are thrown before the parse step below is reached.
            string strJSON = CreateWebRequest(url);

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true }; 
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<AddressPartJSON[]>(strJSON, options); 
            }
            catch (Exception ex)
            {
                // A parse failure throws ApplicationException carrying the raw reply, here and in
                // the searches and lookups below.
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса ServiceGetAddressObjectDetails
        /// </summary>
        /// <param name="idObject">Идентификатор объекта адресации</param>
        private AddressDetails ServiceGetAddressObjectDetails(ulong idObject)
        {
            AddressDetails fiasAnswer = null;

            // The id is sent as its decimal text.
            string url = serviceUrl + "GetAddressObjectDetails" +
                                "?idObject=" + HttpUtility.UrlEncode(idObject.ToString());
            string strJSON = CreateWebRequest(url);

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<AddressDetails>(strJSON, options);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса IsDescendantAddress
        /// </summary>
        /// <param name="ancestor">Идентификатор элемента, который предположительно является предком</param>
        /// <param name="descendant">Идентификатор элемента, который предположительно является потомком</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        private BoolAnswerJSON ServiceIsDescendantAddress(ulong ancestor, ulong descendant, AddressViewType addressViewType)
        {

            // The view type goes out as its integer enum value, as in every other request that
            // takes one.
            string url = serviceUrl + "IsDescendantAddress" +
                                "?ancestor=" + HttpUtility.UrlEncode(ancestor.ToString()) +
                                "&descendant=" + HttpUtility.UrlEncode(descendant.ToString()) +
                                "&addressViewType=" + HttpUtility.UrlEncode(((int)addressViewType).ToString());
            string strJSON = CreateWebRequest(url);
            BoolAnswerJSON fiasAnswer= null;

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<BoolAnswerJSON>(strJSON, options);
            }
            catch (Exception ex)
            {
                // Unlike most callers, a parse failure here throws a plain Exception that names
                // the method and includes the raw reply.
                throw new Exception("При вызове метода IsDescendantAddress вернулся не корректный резудьтат." + Environment.NewLine +strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса HasDescendantAddressParts
        /// </summary>
        /// <param name="parentAddress">Идентификатор элемента, в котором предположительно состоит другой элемент</param>
        /// <param name="upTolevel">Самый "нижний" проверяемый уровень</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        private BoolAnswerJSON ServiceHasDescendantAddressParts(ulong parentAddress, AddressLevel upTolevel, AddressViewType addressViewType)
        {

            // The lowest level to check is sent as its integer enum value.
            string url = serviceUrl + "HasDescendantAddressParts" +
                                "?parentAddress=" + HttpUtility.UrlEncode(parentAddress.ToString()) +
                                "&upTolevel=" + HttpUtility.UrlEncode(((int)upTolevel).ToString()) +
                                "&addressViewType=" + HttpUtility.UrlEncode(((int)(addressViewType)).ToString());
            string strJSON = CreateWebRequest(url);
            BoolAnswerJSON fiasAnswer = null;

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<BoolAnswerJSON>(strJSON, options);
            }
            catch (Exception ex)
            {
                // Same failure form as IsDescendantAddress: a plain Exception naming the method,
                // with the raw reply attached.
                throw new Exception("При вызове метода HasDescendantAddressParts вернулся не корректный резудьтат." + Environment.NewLine + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса GetAddresItemById
        /// </summary>
        /// <param name="idObject"></param>
        /// <param name="addressViewType"></param>
        /// <param name="fillAddressDetails"></param>
        private AddressPartJSON[] ServiceGetAddresItemById(ulong idObject, AddressViewType addressViewType, bool fillAddressDetails)
        {
            // The endpoint name differs in spelling from the method name, so a rename of one must
            // not be applied to the other.
            string url = serviceUrl + "GetAddressItemById" +
                                "?idObject=" + HttpUtility.UrlEncode(idObject.ToString()) +
                                "&addressViewType=" + HttpUtility.UrlEncode(((int)addressViewType).ToString()) +
                                "&fillAddressDetails=" + HttpUtility.UrlEncode(fillAddressDetails.ToString());
            string strJSON = CreateWebRequest(url);
            AddressPartJSON[] fiasAnswer = null;

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<AddressPartJSON[]>(strJSON, options);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса GetAddresItemByFias
        /// </summary>
        /// <param name="fiasCode">Фиас код</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        /// <param name="fillAddressDetails"></param>
        private AddressPartJSON[] ServiceGetAddresItemByFias(Guid fiasCode, AddressViewType addressViewType, bool fillAddressDetails)
        {
            // The GUID is sent in its default text form, which is 32 hex digits with hyphens.
            string url = serviceUrl + "GetAddressItemByFias" +
                                "?fiasCode=" + HttpUtility.UrlEncode(fiasCode.ToString()) +
                                "&addressViewType=" + HttpUtility.UrlEncode(((int)addressViewType).ToString()) +
                                "&fillAddressDetails=" + HttpUtility.UrlEncode(fillAddressDetails.ToString());
            string strJSON = CreateWebRequest(url);
            AddressPartJSON[] fiasAnswer = null;

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<AddressPartJSON[]>(strJSON, options);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса GetFiasObjectTypes
        /// </summary>
        private List<RecordObjectType> ServiceGetFiasObjectTypes(bool actual)
        {
            List<RecordObjectType> fiasAnswer = null;

            // The bool is interpolated without encoding; "True" or "False" needs none.
            string url = $"{serviceUrl}GetFiasObjectTypes?actual={actual}";
            string strJSON = CreateWebRequest(url);

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                RecordObjectType[] answer = System.Text.Json.JsonSerializer.Deserialize<RecordObjectType[]>(strJSON, options);
                // The array reply is copied into a List so callers and the cache can use list
                // operations; a JSON null gives null.
                fiasAnswer = answer?.ToList();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса SearchAddressByString
        /// </summary>
        /// <param name="addressString">Строка поиска</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        private AddressSearchJSON[] ServiceSearchAddressByString(string addressString, AddressViewType addressViewType)
        {
            // Blank input returns null before any request is made, and the public wrapper passes
            // that null on.
            if (string.IsNullOrWhiteSpace(addressString)) return null;

            AddressSearchJSON[] fiasAnswer = null;

            string url = serviceUrl + "SearchAddressByString" +
                                "?addressString=" + HttpUtility.UrlEncode(addressString) +
                                "&addressViewType=" + HttpUtility.UrlEncode(((int)addressViewType).ToString());
            string strJSON = CreateWebRequest(url);

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<AddressSearchJSON[]>(strJSON, options);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Extended search, shared by the compatibility overload of SearchAddressByString and by
        /// SearchAddressItemByParts. It sends the extra withLikeness flag.
        /// </summary>
        private AddressSearchJSON[] ServiceSearchAddressByStringExt(string addressString, AddressViewType addressViewType, bool withLikeness)
        {
            if (string.IsNullOrWhiteSpace(addressString)) return null;

            AddressSearchJSON[] fiasAnswer = null;

            string url = serviceUrl + "SearchAddressByStringExt" +
                                "?addressString=" + HttpUtility.UrlEncode(addressString) +
                                "&addressViewType=" + HttpUtility.UrlEncode(((int)addressViewType).ToString()) +
                                "&withLikeness=" + HttpUtility.UrlEncode(withLikeness.ToString());
            string strJSON = CreateWebRequest(url);

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<AddressSearchJSON[]>(strJSON, options);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }
        /// <summary>
        /// Вызов REST сервиса SearchFullAddressByString
        /// </summary>
        /// <param name="addressString">Строка поиска</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        private FullAddressSearchJSON[] ServiceSearchFullAddressByString(string addressString, AddressViewType addressViewType)
        {
            // Blank input returns null without calling the service.
            if (string.IsNullOrWhiteSpace(addressString)) return null;

            FullAddressSearchJSON[] fiasAnswer = null;

            string url = serviceUrl + "SearchFullAddressByString" +
                                "?addressString=" + HttpUtility.UrlEncode(addressString) +
                                "&addressViewType=" + HttpUtility.UrlEncode(((int)addressViewType).ToString());
            string strJSON = CreateWebRequest(url);

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<FullAddressSearchJSON[]>(strJSON, options);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса SearchAddress
        /// </summary>
        /// <param name="addressString">Строка поиска</param>
        /// <param name="addressViewType">Тип представления с учётом административного или муниципального предка</param>
        private AddressJSON[] ServiceSearchAddress(string addressString, AddressViewType addressViewType)
        {
            // Blank input returns null without calling the service.
            if (string.IsNullOrWhiteSpace(addressString)) return null;

            AddressJSON[] fiasAnswer = null;

            string url = serviceUrl + "SearchAddress" +
                                "?addressString=" + HttpUtility.UrlEncode(addressString) +
                                "&addressViewType=" + HttpUtility.UrlEncode(((int)addressViewType).ToString());
            string strJSON = CreateWebRequest(url);

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<AddressJSON[]>(strJSON, options);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка обращения к сервису ФИАС Ответ сервера " + strJSON, ex);
            }
            return fiasAnswer;
        }

        /// <summary>
        /// Вызов REST сервиса GetRegions
        /// </summary>
        private AddressPartJSON[] ServiceGetRegions()
        {
            AddressPartJSON[] fiasAnswer = null;

            // This request has no query parameters.
            string url = serviceUrl + "GetRegions";
            string strJSON = CreateWebRequest(url);

            try
            {
                System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
                fiasAnswer = System.Text.Json.JsonSerializer.Deserialize<AddressPartJSON[]>(strJSON, options);
            }
            catch (Exception)
            {
                // Unlike the other calls, a parse error here is rethrown unchanged, so callers get
                // the JSON library's own exception rather than an ApplicationException.
                throw;
            }
            return fiasAnswer;
        }
        #endregion
        #endregion

        #region Классы для работы с форматом передачи данных
        /// <summary>
        /// Request filter shape; several string fields carry "||"-separated lists built by
        /// GetAddressPart.
        /// </summary>
        private class AddressFilterJSON
        {
            public string addressLevel { get; set; }
            public string idObject { get; set; }
            public string parentMunIdObject { get; set; }
            /// <summary>
            /// The only field that is an array rather than a "||" list; it is overwritten, not
            /// appended to.
            /// </summary>
            public ulong[] ancestorParent { get; set; }
            public string parentAdmIdObject { get; set; }
            public string parentFiasCode { get; set; }
            public string fiasCode { get; set; }
            public string namePrefix { get; set; }
            public string namePart { get; set; }
            public string oktmo { get; set; }
        }

        /// <summary>
        /// One address part as the service returns it: a level, an id, optional details, and one
        /// sub-object per kind of part, of which ConvertAddressPartJSON uses the one matching the
        /// level.
        /// </summary>
        private class AddressPartJSON
        {
            public AddressLevel AddressLevel
            {
                get;
                set;
            }
            /// <summary>
            /// Read from the JSON, but the conversion takes the id from the chosen sub-object
            /// instead.
            /// </summary>
            public long IdObject
            {
                get;
                set;
            }
            public AddressDetails AddressDetails
            {
                get;
                set;
            }
            public AddressRegionObject AddressRegionObject
            {
                get;
                set;
            }
            public AddressObject AddressObject
            {
                get;
                set;
            }
            public SteadObject SteadObject
            {
                get;
                set;
            }
            public HouseObject HouseObject
            {
                get;
                set;
            }
            public FlatObject FlatObject
            {
                get;
                set;
            }
            public RoomObject RoomObject
            {
                get;
                set;
            }
            public CarPlaceObject CarPlaceObject
            {
                get;
                set;
            }
        }

        /// <summary>
        /// One search hit: a result code plus the chain of parts that makes up the found address.
        /// </summary>
        private class AddressSearchJSON
        {
            public SearchResultCode SearchResultCode { get; set; }
            public SPASFiasProcessor.AddressPartJSON[] AddressParts { get; set; }
        }
        /// <summary>
        /// Search hit that also carries the service's full textual address, used by
        /// SearchFullAddressByString.
        /// </summary>
        private class FullAddressSearchJSON: AddressSearchJSON
        {
            public string FullName { get; set; }
        }
        /// <summary>
        /// Lightweight search hit holding only the id and full name, used by SearchAddress.
        /// </summary>
        private class AddressJSON
        {
            public long IdObject { get; set; }
            public string FullName { get; set; }
        }
        /// <summary>
        /// Reply shape for the yes or no checks; the JSON field name is matched case-insensitively.
        /// </summary>
        private class BoolAnswerJSON
        {
            public bool check { get; set; }
        }
        #endregion
    }
}
