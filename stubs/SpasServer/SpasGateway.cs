// Stand-in for the old SPAS FIAS gateway (/api/spas/*): the queries and PascalCase answers the
// server's SPAS processor sends and reads.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json;

namespace SpasStub
{
    public sealed partial class SpasServer
    {
        static readonly DateTime TypesStart = new DateTime(2000, 1, 1), TypesEnd = new DateTime(2079, 6, 6);

        object Gateway(string method, NameValueCollection query)
        {
            int view = int.TryParse(query["addressViewType"], out var v) ? v : 2;
            bool details = Bool(query["fillAddressDetails"]);
            switch (method)
            {
                case "getregions":
                    return data.Objects.Where(o => o.Level == 1).OrderBy(o => o.Id).Select(o => Part(o, true));
                case "getaddresspart":
                    var filter = JsonSerializer.Deserialize<GatewayFilter>(query["jsonFilterObj"], Read);
                    return data.Objects.Where(o => Matches(o, filter)).OrderBy(o => o.Id).Select(o => Part(o, details));
                case "getaddressobjectdetails":
                    var found = data.Find(Long(query["idObject"]));
                    return found == null ? null : Details(found);
                case "getaddressitembyid":
                    return ChainParts(data.Find(Long(query["idObject"])), view, details);
                case "getaddressitembyfias":
                    var guid = Guid.Parse(query["fiasCode"]);
                    return ChainParts(data.Objects.FirstOrDefault(o => o.Guid == guid), view, details);
                case "isdescendantaddress":
                    var descendant = data.Find(Long(query["descendant"]));
                    return new { check = descendant != null && data.IsAncestor(Long(query["ancestor"]), descendant, view) };
                case "hasdescendantaddressparts":
                    var parent = data.Find(Long(query["parentAddress"]));
                    int upTo = int.Parse(query["upTolevel"]);
                    return new { check = parent != null && data.Descendants(parent, view).Any(o => o.Level <= upTo) };
                case "getfiasobjecttypes":
                    bool actual = Bool(query["actual"]);
                    return data.Types.Where(t => !actual || t.IsActive).Select(t => new
                    {
                        t.Id, AddressLevel = t.Level, t.ShortTypeName, t.TypeName, Description = t.TypeName,
                        isActive = t.IsActive, t.FormCode, StartDate = TypesStart, EndDate = TypesEnd
                    });
                case "searchaddressbystring":
                case "searchaddressbystringext":
                case "searchfulladdressbystring":
                    var results = data.Search(query["addressString"], view, Bool(query["withLikeness"]));
                    int code = results.Count == 1 ? 1 : 3;
                    return results.Select(o => method == "searchfulladdressbystring"
                        ? (object)new { SearchResultCode = code, AddressParts = ChainParts(o, view, true), FullName = data.FullName(o, view) }
                        : new { SearchResultCode = code, AddressParts = ChainParts(o, view, true) });
                case "searchaddress":
                    return data.Search(query["addressString"], view, false).Select(o => new { IdObject = o.Id, FullName = data.FullName(o, view) });
                default:
                    throw new MissingMethodException("Неизвестный метод шлюза " + method);
            }
        }

        /// <summary>Every non-null field is a condition; "a||b||" fields hold a set of values.</summary>
        bool Matches(SpasObject o, GatewayFilter f)
        {
            bool Guids(string set, SpasObject x) => x != null && Set(set).Any(g => Guid.TryParse(g, out var guid) && guid == x.Guid);
            return (f.addressLevel == null || Set(f.addressLevel).Contains(o.Level.ToString()))
                && (f.idObject == null || Set(f.idObject).Contains(o.Id.ToString()))
                && (f.parentMunIdObject == null || Set(f.parentMunIdObject).Any(p => data.IsAncestor(Long(p), o, 2)))
                && (f.ancestorParent == null || f.ancestorParent.All(p => data.IsAncestor(p, o, 2)))
                && (f.parentAdmIdObject == null || Set(f.parentAdmIdObject).Any(p => data.IsAncestor(Long(p), o, 1)))
                && (f.parentFiasCode == null || Guids(f.parentFiasCode, data.Parent(o, 1)) || Guids(f.parentFiasCode, data.Parent(o, 2)))
                && (f.fiasCode == null || Guids(f.fiasCode, o))
                && (f.namePrefix == null || o.Title.StartsWith(f.namePrefix, StringComparison.OrdinalIgnoreCase))
                && (f.namePart == null || o.Title.IndexOf(f.namePart, StringComparison.OrdinalIgnoreCase) >= 0)
                && (f.oktmo == null || o.Oktmo != null && Set(f.oktmo).Any(x => o.Oktmo.StartsWith(x, StringComparison.Ordinal)));
        }

        static string[] Set(string s) => s.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

        object[] ChainParts(SpasObject o, int view, bool details)
            => o == null ? null : data.Chain(o, view).Select(x => Part(x, details)).ToArray();

        /// <summary>AddressPartJSON: one nested object chosen by level, carrying its own IdObject.</summary>
        static Dictionary<string, object> Part(SpasObject o, bool details)
        {
            var part = new Dictionary<string, object> { ["AddressLevel"] = o.Level, ["IdObject"] = o.Id, ["AddressDetails"] = details ? Details(o) : null };
            if (o.Level == 1)
                part["AddressRegionObject"] = new { IdObject = o.Id, o.Name, o.TypeName, o.ShortTypeName, TypeFormCode = o.FormCode, FiasCode = o.Guid, o.RegionCode };
            else if (o.Level <= 8)
                part["AddressObject"] = new { IdObject = o.Id, AddressLevel = o.Level, o.Name, o.TypeName, o.ShortTypeName, TypeFormCode = o.FormCode, FiasCode = o.Guid };
            else if (o.Level == 9)
                part["SteadObject"] = new { IdObject = o.Id, o.Number };
            else if (o.Level == 10)
                part["HouseObject"] = new
                {
                    IdObject = o.Id, Type = o.TypeName, ShortType = o.ShortTypeName, o.Number, o.HouseType,
                    TypeDop1 = o.Dop1?.TypeName, AdditionalType1 = o.Dop1?.Kind ?? 0, ShortTypeDop1 = o.Dop1?.ShortTypeName, NumberDop1 = o.Dop1?.Number,
                    TypeDop2 = (string)null, AdditionalType2 = 0, ShortTypeDop2 = (string)null, NumberDop2 = (string)null
                };
            else
                part[o.Level == 11 ? "FlatObject" : "RoomObject"] = new { IdObject = o.Id, Type = o.TypeName, ShortType = o.ShortTypeName, o.Number };
            return part;
        }

        static object Details(SpasObject o) => new
        {
            PostIndex = o.Postal, IfnsCodeUl = o.Ifns, IfnsCodeFl = o.Ifns, IfnsCodeTUl = o.Ifns, IfnsCodeTFl = o.Ifns,
            o.Okato, o.Oktmo, CladrCode = o.Kladr, CadastrlNumber = o.Cadastral
        };

        /// <summary>The jsonFilterObj the gateway client sends.</summary>
        class GatewayFilter
        {
            public string addressLevel { get; set; }
            public string idObject { get; set; }
            public string parentMunIdObject { get; set; }
            public long[] ancestorParent { get; set; }
            public string parentAdmIdObject { get; set; }
            public string parentFiasCode { get; set; }
            public string fiasCode { get; set; }
            public string namePrefix { get; set; }
            public string namePart { get; set; }
            public string oktmo { get; set; }
        }
    }
}
