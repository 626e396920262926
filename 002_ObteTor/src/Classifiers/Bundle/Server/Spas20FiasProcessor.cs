/*
 * Sends a structured address to an external address-search HTTP service and returns the matched
 * object identifiers. SearchByParts copies the caller's address into the nested request classes,
 * serializes them to JSON and POSTs the result to the service. It then deserializes the response
 * through GetSpas20Result into the nested result classes and copies the fields it needs into the
 * caller-facing SearchByPartsResult. The service URL and token are set once in the constructor and
 * read on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using CommonComponents.Shared.Json;
using ObteTor.Classifiers.FIAS;

namespace Classifiers.Bundle.Server
{
    /// <summary>
    /// Its nested classes use lowercase property names on purpose, so that property names match the
    /// JSON keys of the wire format without renaming.
    /// </summary>
    internal class Spas20FiasProcessor
    {
        /// <summary>
        /// Neither argument is checked here, so a null URL only fails later, when the request is
        /// built.
        /// </summary>
        public Spas20FiasProcessor(string serviceUrl, string authorizationToken)
        {
            ServiceUrl = serviceUrl;
            AuthorizationToken = authorizationToken;
        }

        /// <summary>
        /// The endpoint path is appended with plain concatenation, so this value must end with a
        /// separator: a base ending in "/" gives ".../v2.0/SearchByParts".
        /// </summary>
        protected string ServiceUrl { get; }

        /// <summary>
        /// This is optional; when it is null or empty, no master-token header is sent.
        /// </summary>
        protected string AuthorizationToken { get; }

        public ObteTor.Classifiers.FIAS.SearchByPartsResult SearchByParts(ObteTor.Classifiers.FIAS.StructuredAddress address)
        {
            var result = new ObteTor.Classifiers.FIAS.SearchByPartsResult();

            // Each nested part object is always created, even when the matching source part is
            // null; in that case its name or number and type_name are null. The level is a plain
            // numeric cast, so values missing from AddressLevel pass through unchanged.
            var request = JsonConvert.SerializeObject(
                new StructuredAddress
                {
                    region = new StructuredAddress.AddressObject
                    {
                        name = address.Region?.Name,
                        type_name = address.Region?.TypeName
                    },
                    district = new StructuredAddress.AddressObject
                    {
                        name = address.District?.Name,
                        type_name = address.District?.TypeName
                    },
                    city = new StructuredAddress.AddressObject
                    {
                        name = address.City?.Name,
                        type_name = address.City?.TypeName
                    },
                    settlement = new StructuredAddress.AddressObject
                    {
                        name = address.Settlement?.Name,
                        type_name = address.Settlement?.TypeName
                    },
                    planning_structure = new StructuredAddress.AddressObject
                    {
                        name = address.PlanningStructure?.Name,
                        type_name = address.PlanningStructure?.TypeName
                    },
                    street = new StructuredAddress.AddressObject
                    {
                        name = address.Street?.Name,
                        type_name = address.Street?.TypeName
                    },
                    house = new StructuredAddress.EstateObject
                    {
                        number = address.House?.Number,
                        type_name = address.House?.TypeName
                    },
                    building = new StructuredAddress.EstateObject
                    {
                        number = address.Building?.Number,
                        type_name = address.Building?.TypeName
                    },
                    flat = new StructuredAddress.EstateObject
                    {
                        number = address.Flat?.Number,
                        type_name = address.Flat?.TypeName
                    },
                    kladr_code = address.KladrCode,
                    postal_code = address.PostalCode,
                    object_level_id = (AddressLevel)address.ObjectLevelId
                });
                
            // ContentLength must be the byte count, not the string length, because Cyrillic
            // characters take two bytes each in UTF-8.
            var dataBytes = Encoding.UTF8.GetBytes(request);

            var spasRequest = WebRequest.Create(ServiceUrl + "v2.0/SearchByParts");
            spasRequest.Method = "POST";
            // The length and headers must be set before GetRequestStream, because the request can
            // no longer be changed once its stream is opened.
            spasRequest.ContentLength = dataBytes.Length;
            spasRequest.ContentType = "application/json";
            if (!string.IsNullOrEmpty(AuthorizationToken))
            {
                spasRequest.Headers.Add("master-token", AuthorizationToken);
            }

            // The body stream is disposed before GetResponse, so the whole payload is written
            // before the response is requested.
            using (var dataStream = spasRequest.GetRequestStream())
            {
                dataStream.Write(dataBytes, 0, dataBytes.Length);
            }

            // HttpWebRequest.GetResponse throws WebException for error status codes. So the else
            // branch below only sees non-200 statuses that don't throw.
            using var spasResponse = (HttpWebResponse)spasRequest.GetResponse();
            if (spasResponse.StatusCode == HttpStatusCode.OK)
            {
                var spas20Result = GetSpas20Result<SearchByPartsResult>(spasResponse);
                result.Error = spas20Result.error;
                result.Description = spas20Result.description;
                // A missing item becomes 0. For example, if address_item is null and
                // last_found_item has object_id 42, the result is ObjectId 0 and LastFoundObjectId
                // 42.
                result.ObjectId = spas20Result.address_item?.object_id ?? 0;
                result.LastFoundObjectId = spas20Result.last_found_item?.object_id ?? 0;
            }
            else
            {
                // The body is read as ErrorResult and its description becomes the message. If that
                // body deserializes to null, GetSpas20Result throws its own exception instead.
                throw new Exception(GetSpas20Result<ErrorResult>(spasResponse).description);
            }

            return result;
        }

        /// <summary>
        /// Reads the whole response body as a string and then deserializes it to T.
        /// </summary>
        protected T GetSpas20Result<T>(HttpWebResponse webResponse)
        {
            var responseStream = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
            var result = JsonConvert.DeserializeObject<T>(responseStream);
            // A null result is turned into an exception whose message contains the status code and
            // the raw response text.
            if (result == null)
            {
                throw new Exception($"Получен не корректный результат! StatusCode={webResponse.StatusCode} Response={responseStream}");
            }

            return result;
        }
        
         #region SPAS 2.0 Service

        /// <summary>
        /// These are the numeric level codes used on the wire; 13, 15 and 16 have no name.
        /// </summary>
        protected enum AddressLevel
        {
            Undefined = 0,
            Region = 1,
            District = 2,
            MunicipalDistrict = 3,
            CitySettlement = 4,
            City = 5,
            Settlement = 6,
            PlanningStructure = 7,
            Street = 8,
            LandPlot = 9,
            House = 10,
            Flat = 11,
            Room = 12,
            InsideCityTerritory = 14,
            CarPlace = 17
        }

        /// <summary>
        /// This is deserialized into AddressItem.address_type; SearchByParts never reads it.
        /// </summary>
        protected enum AddressType
        {
            Administrative = 1,
            Municipal = 2
        }

        /// <summary>
        /// The error body shape; only description is read, in the non-200 branch of SearchByParts.
        /// </summary>
        protected class ErrorResult
        {
            public string description { get; set; }
            public string activity_id { get; set; }
            public bool success { get; set; }
        }

        /// <summary>
        /// The success body shape. SearchByParts copies error and description as they are and takes
        /// only object_id from the two items.
        /// </summary>
        protected class SearchByPartsResult
        {
            public string error { get; set; }
            public string description { get; set; }
            public AddressItem address_item { get; set; }
            public AddressItem last_found_item { get; set; }
        }

        /// <summary>
        /// Only object_id is read by this class; the other fields are filled during deserialization
        /// but left unused.
        /// </summary>
        protected class AddressItem
        {
            public long object_id { get; set; }
            public AddressLevel object_level_id { get; set; }
            public Guid object_guid { get; set; }
            public AddressType address_type { get; set; }
            public string full_name { get; set; }
            public int region_code { get; set; }
            public bool is_active { get; set; }
            public string path { get; set; }
            public AddressDetails address_details { get; set; }
            public List<AddressPart> hierarchy { get; set; }
        }

        /// <summary>
        /// The request body shape; SearchByParts fills every property of it.
        /// </summary>
        protected class StructuredAddress
        {
            public AddressObject region { get; set; }
            public AddressObject district { get; set; }
            public AddressObject city { get; set; }
            public AddressObject settlement { get; set; }
            public AddressObject planning_structure { get; set; }
            public AddressObject street { get; set; }
            public EstateObject house { get; set; }
            public EstateObject building { get; set; }
            public EstateObject flat { get; set; }           
            public string postal_code { get; set; }
            public string kladr_code { get; set; }
            public AddressLevel object_level_id { get; set; }

            public class AddressObject
            {
                public string name { get; set; }
                public string type_name { get; set; }
            }

            public class EstateObject
            {
                public string number { get; set; }
                public string type_name { get; set; }
            }
        }

        /// <summary>
        /// Address codes returned inside AddressItem; SearchByParts does not read them.
        /// </summary>
        protected class AddressDetails
        {
            public string postal_code { get; set; }
            public string ifns_ul { get; set; }
            public string ifns_fl { get; set; }
            public string ifns_tul { get; set; }
            public string ifns_tfl { get; set; }
            public string okato { get; set; }
            public string oktmo { get; set; }
            public string kladr_code { get; set; }
            public string cadastral_number { get; set; }
        }

        /// <summary>
        /// One entry of AddressItem.hierarchy.
        /// </summary>
        protected class AddressPart
        {
            public long object_id { get; set; }
            public AddressLevel object_level_id { get; set; }
            public Guid object_guid { get; set; }
            public string object_type { get; set; }
        }

        #endregion
    }
}
