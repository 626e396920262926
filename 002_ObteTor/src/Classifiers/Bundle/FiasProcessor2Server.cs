/*
 * Serves FIAS classifier requests by combining a database layer for dictionary lookups with an
 * address service for structured-address search and hierarchy checks. The constructor builds both
 * from the service collection, using the SPAS URL and token taken from IClassifiersService. Any
 * failure during construction is logged to instrumentation and rethrown, so no partly built
 * instance is returned. Every public method is synchronous and blocks on the asynchronous address
 * calls.
 */
using System;
using System.Diagnostics;
using CommonComponents.GenericPlatform;
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using ObteTor.Classifiers;
using ObteTor.Classifiers.FIAS;
using Classifiers.Dal;
using Gnivc.Fias.Contract.Spas;

namespace Classifiers.Bundle
{
    [GenericService(Names = "CTS.Generic.FiasProcessor2Service",
        Sites = "rdmz.is.cts,inside.is.cts")]
    public class FiasProcessor2Server : FiasProcessor2Base
    {
        public FiasProcessor2Server(IReadOnlyServiceCollection services)
            : base(services)
        {
            try
            {
                FiasDal = new FiasDal(services);
                var classifiers = services.Get<IClassifiersService>();

                // Не смог корректно добавить "/" на конце BaseAddress, поэтому руками
                var spasUrl = classifiers.SPASServiceUrl;
                // An empty URL makes lastIndex -1, so the indexing below throws and the catch
                // turns that into the logged creation error. For example, a URL ending in "spas"
                // becomes "spas/", while one already ending in "/" or "\" is left as it is.
                var lastIndex = spasUrl.Length - 1;
                if (spasUrl[lastIndex] != '\\' && spasUrl[lastIndex] != '/')
                    spasUrl += '/';

                FiasProcessor = new SPASFiasProcessor(spasUrl, classifiers.SPASServiceToken);
                AddressService = new FiasAddressService(services);
            }
            catch (Exception creationException)
            {
                // Фиксируем в журнале
                var profilingEntry = InstrumentationService?.CreateProfilingEntry(
                    TraceEventType.Error, 
                    2, 
                    FiasProfilingName, 
                    99
                );
                // InstrumentationService may be null, so each logging step is null-conditional and
                // is skipped rather than hiding the original exception. The wrapper thrown below
                // always carries that exception as its inner exception.
                profilingEntry?.AddMonitoringItem("Exception", creationException);
                profilingEntry?.SetMessage("Ошибка создания сервиса FiasProcessor");
                InstrumentationService?.Write(profilingEntry);
                throw new Exception("Ошибка создания сервиса FiasProcessor", creationException);
            }
        }

        protected FiasDal FiasDal { get; }
        protected IAddressService AddressService { get; }

        /// <summary>
        /// Each of the three dictionary lookups passes the code straight to FiasDal with no checks,
        /// so a null or unknown code gets whatever FiasDal returns for it.
        /// </summary>
        public override SounValue GetSOUNDictRecord(string code)
        {
            return FiasDal.GetSOUNDictRecord(code);
        }

        public override DictionaryValue GetOKTMODictRecord(string code)
        {
            return FiasDal.GetOKTMODictRecord(code);
        }

        public override DictionaryValue GetOKATODictRecord(string code)
        {
            return FiasDal.GetOKATODictRecord(code);
        }

        public override SearchByPartsResult SearchByParts(StructuredAddress address)
        {
            // Copies the incoming address into the address service's model through its factory
            // callback, and each missing part stays null instead of being created empty. Building
            // is stored as the house's Additional1, so it is dropped when House is null.
            var structuredAddress = AddressService.CreateStructuredAddress(
                (a, f) => {
                    a.Region = GetAO(f, address.Region);
                    a.District = GetAO(f, address.District);
                    a.City = GetAO(f, address.City);
                    a.Settlement = GetAO(f, address.Settlement);
                    a.PlanningStructure = GetAO(f, address.PlanningStructure);
                    a.Street = GetAO(f, address.Street);
                    a.House = address.House == null ? null
                        : f.CreateHouse(h => {
                            h.TypeName = address.House.TypeName;
                            h.Number = address.House.Number;
                            h.Additional1 = GetEstate(f, address.Building);
                        });
                    a.Flat = GetEstate(f, address.Flat);
                    a.PostalCode = address.PostalCode;
                    a.KladrCode = address.KladrCode;
                    a.ObjectLevel = address.ObjectLevelId;
                }
            );
            // .Result blocks until the search ends, and a failure surfaces as an
            // AggregateException. A missing found item maps to ObjectId 0.
            var spasResult = AddressService.SearchByPartsAsync(structuredAddress).Result;
            var result = new SearchByPartsResult
            {
                Description = spasResult.Description,
                Error = spasResult.Error,
                LastFoundObjectId = spasResult.LastFoundItem?.ObjectId ?? 0,
                ObjectId = spasResult.AddressItem?.ObjectId ?? 0
            };
            return result;
        }

        protected IStructuredAddressObject GetAO(IStructuredAddressFactory f, StructuredAddress.AddressObject a)
            => a == null ? null : f.CreateAO(a.Name, a.TypeName);

        protected IStructuredEstateObject GetEstate(IStructuredAddressFactory f, StructuredAddress.EstateObject e)
            => e == null ? null : f.CreateEstate(e.Number, e.TypeName);

        public override bool IsDescendantAddress(ulong ancestor, ulong descendant, AddressViewType addressViewType)
        {
            // The ids and the view type are converted by plain casts, so AddressViewType must
            // share numeric values with AddressType for the intended type to reach the service.
            return AddressService.IsDescendantAsync(
                (long)ancestor, 
                (long)descendant, 
                (AddressType)addressViewType
            ).Result;
        }

        public override bool HasDescendantAddressParts(ulong parentAddress, AddressLevel upTolevel, AddressViewType addressViewType)
        {
            return AddressService.HasDescendantsAsync(
                (long)parentAddress, 
                (int)upTolevel, 
                (AddressType)addressViewType
            ).Result;
        }
    }
}
