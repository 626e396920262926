// Stand-in for the SPAS 2.0 API (/api/spas/v2.0/*): snake_case answers, notices kept in memory while
// the server runs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.Json;

namespace SpasStub
{
    public sealed partial class SpasServer
    {
        readonly List<Notice> notices = new List<Notice>();

        object Spas20(string method, NameValueCollection query, string body)
        {
            var type = query["address_type"];
            int view = type == "1" || string.Equals(type, "Administrative", StringComparison.OrdinalIgnoreCase) ? 1 : 2;
            switch (method)
            {
                case "getregions":
                    return new { addresses = data.Objects.Where(o => o.Level == 1).OrderBy(o => o.Id).Select(o => Item(o, 2)) };
                case "getaddresshint":
                    return new { hints = data.Search(query["search_string"], view, true).Select(o => new { object_id = o.Id, full_name = data.FullName(o, view), path = PathOf(o, view) }) };
                case "searchaddressitems":
                    return new { addresses = data.Search(query["search_string"], view, false).Select(o => Item(o, view)) };
                case "getaddressitembyid":
                    return new { addresses = new[] { Item(Known(data.Find(Long(query["object_id"]))), view) } };
                case "getaddressitembyguid":
                    var guid = Guid.Parse(query["object_guid"]);
                    return new { addresses = new[] { Item(Known(data.Objects.FirstOrDefault(o => o.Guid == guid)), view) } };
                case "getaddressitembycadastralnumber":
                    var number = query["cadastral_number"];
                    return new { addresses = new[] { Item(Known(data.Objects.FirstOrDefault(o => o.Cadastral != null && o.Cadastral == number)), view) } };
                case "getaddressitems":
                    var filter = JsonSerializer.Deserialize<ItemsFilter>(body, Read);
                    view = filter.address_type ?? 2;
                    return new
                    {
                        addresses = data.Objects.Where(o => (filter.parent_object_id == null || data.IsAncestor(filter.parent_object_id.Value, o, view))
                                && (filter.object_level_id == null || o.Level == filter.object_level_id)
                                && (filter.name == null || o.Title.IndexOf(filter.name, StringComparison.OrdinalIgnoreCase) >= 0))
                            .OrderBy(o => o.Id).Select(o => Item(o, view))
                    };
                case "getdetails":
                    return new { address_details = Details20(Known(data.Find(Long(query["object_id"])))) };
                case "getfiasobjecttypes":
                    return new
                    {
                        types = data.Types.Select(t => new
                        {
                            id = t.Id, object_level_id = t.Level, short_name = t.ShortTypeName, name = t.TypeName, description = t.TypeName,
                            is_active = t.IsActive, form_code = t.FormCode, start_date = TypesStart, end_date = TypesEnd
                        })
                    };
                case "isdescendant":
                    var ancestor = Known(data.Find(Long(query["ancestor"])));
                    return new { check = data.IsAncestor(ancestor.Id, Known(data.Find(Long(query["descendant"]))), view) };
                case "hasdescendants":
                    int upTo = int.Parse(query["up_to_level"]);
                    return new { check = data.Descendants(Known(data.Find(Long(query["parent"]))), view).Any(o => o.Level <= upTo) };
                case "searchbyparts":
                    return SearchByParts(JsonSerializer.Deserialize<PartsAddress>(body, Read));
                case "addnotice":
                    var notice = JsonSerializer.Deserialize<Notice>(body, Read);
                    var now = DateTime.Now;
                    notice.created = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond);
                    notice.status = "registered";
                    lock (notices)
                    {
                        notice.notice_id = notices.Count + 1;
                        notices.Add(notice);
                    }
                    return new { notice.notice_id };
                case "getnoticestatus":
                    long id = Long(query["id"]);
                    Notice kept;
                    lock (notices)
                        kept = Known(notices.FirstOrDefault(n => n.notice_id == id));
                    return new { kept.notice_id, kept.status, kept.description };
                case "getnoticeitems":
                    var noticeFilter = JsonSerializer.Deserialize<NoticeFilter>(body, Read);
                    lock (notices)
                        return new
                        {
                            notices = notices.Where(n => (noticeFilter.status == null || n.status == noticeFilter.status)
                                && (noticeFilter.date_from == null || n.created >= noticeFilter.date_from)
                                && (noticeFilter.date_to == null || n.created <= noticeFilter.date_to)).ToArray()
                        };
                default:
                    throw new MissingMethodException("Неизвестный метод SPAS 2.0 " + method);
            }
        }

        static T Known<T>(T found) where T : class => found ?? throw new ObjectMissingException();

        string PathOf(SpasObject o, int view) => string.Join(".", data.Chain(o, view).Select(x => x.Id));

        /// <summary>An address item in the view (address_type 1 administrative, 2 municipal).</summary>
        object Item(SpasObject o, int view)
        {
            var chain = data.Chain(o, view);
            return new
            {
                object_id = o.Id, object_level_id = o.Level, object_guid = o.Guid, address_type = view,
                full_name = data.FullName(o, view), region_code = int.Parse(chain[0].RegionCode), is_active = true,
                path = PathOf(o, view), address_details = Details20(o),
                hierarchy = chain.Select(x => new { object_id = x.Id, object_level_id = x.Level, object_guid = x.Guid, object_type = x.TypeName })
            };
        }

        static object Details20(SpasObject o) => new
        {
            postal_code = o.Postal, ifns_ul = o.Ifns, ifns_fl = o.Ifns, ifns_tul = o.Ifns, ifns_tfl = o.Ifns,
            okato = o.Okato, oktmo = o.Oktmo, kladr_code = o.Kladr, cadastral_number = o.Cadastral
        };

        /// <summary>
        /// Walks down from the region: each given part is looked for among the descendants (either
        /// view) of the last one found; names compare case-insensitively, house and flat by number.
        /// </summary>
        object SearchByParts(PartsAddress a)
        {
            bool Same(string x, string y) => string.Equals(x, y, StringComparison.OrdinalIgnoreCase);
            Func<SpasObject, bool> Named(PartsName part) => o => o.Level >= 2 && o.Level <= 8 && Same(o.Name, part.name);
            var steps = new List<(string part, bool given, Func<SpasObject, bool> match)>
            {
                ("region", a.region != null, o => o.Level == 1 && Same(o.Name, a.region.name)),
                ("district", a.district != null, Named(a.district)),
                ("city", a.city != null, Named(a.city)),
                ("settlement", a.settlement != null, Named(a.settlement)),
                ("planning_structure", a.planning_structure != null, Named(a.planning_structure)),
                ("street", a.street != null, Named(a.street)),
                ("house", a.house != null, o => o.Level == 10 && Same(o.Number, a.house.number)
                    && (a.house.additional1 == null || Same(o.Dop1?.Number, a.house.additional1.number))),
                ("flat", a.flat != null, o => o.Level == 11 && Same(o.Number, a.flat.number))
            };
            SpasObject last = null;
            foreach (var step in steps.Where(s => s.given))
            {
                var next = data.Objects.Where(o => last == null || data.IsAncestor(last.Id, o, 1) || data.IsAncestor(last.Id, o, 2))
                    .Where(step.match).OrderBy(o => o.Level).ThenBy(o => o.Id).FirstOrDefault();
                if (next == null)
                    return new { error = "NOT_FOUND", description = "Не найдена часть адреса " + step.part, address_item = (object)null, last_found_item = last == null ? null : Item(last, 2) };
                last = next;
            }
            var item = last == null ? null : Item(last, 2);
            return new { error = (string)null, description = last == null ? "Адрес не задан" : "Адрес найден: " + data.FullName(last, 2), address_item = item, last_found_item = item };
        }

        class ItemsFilter
        {
            public int? address_type { get; set; }
            public long? parent_object_id { get; set; }
            public int? object_level_id { get; set; }
            public string name { get; set; }
        }

        class PartsName
        {
            public string name { get; set; }
            public string type_name { get; set; }
        }

        class PartsNumber
        {
            public string number { get; set; }
            public string type_name { get; set; }
            public PartsNumber additional1 { get; set; }
        }

        class PartsAddress
        {
            public PartsName region { get; set; }
            public PartsName district { get; set; }
            public PartsName city { get; set; }
            public PartsName settlement { get; set; }
            public PartsName planning_structure { get; set; }
            public PartsName street { get; set; }
            public PartsNumber house { get; set; }
            public PartsNumber flat { get; set; }
        }

        /// <summary>A notice as kept and listed; the address is kept as it came.</summary>
        class Notice
        {
            public long notice_id { get; set; }
            public string status { get; set; }
            public string description { get; set; }
            public DateTime created { get; set; }
            public object address { get; set; }
        }

        class NoticeFilter
        {
            public string status { get; set; }
            public DateTime? date_from { get; set; }
            public DateTime? date_to { get; set; }
        }
    }
}
