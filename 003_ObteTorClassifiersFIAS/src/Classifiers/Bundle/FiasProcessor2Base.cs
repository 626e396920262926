/*
 * Implements IFiasProcessor2 by handing each call, with its arguments unchanged, to the inner
 * processor in fiasProcessor, which a subclass assigns. Every method is virtual, so a subclass can
 * replace single calls and forward the rest. The constructor takes the instrumentation service
 * from the service collection and records the concrete type's name for profiling. Both are kept in
 * protected fields for subclasses to use.
 */
using System;
using System.Collections.Generic;
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using ObteTor.Classifiers.FIAS;

namespace Classifiers.Bundle
{
    /// <summary>
    /// Base of the client and server processors: each call is handed to the inner processor, the
    /// platform's proxy on the client and the SPAS gateway on the server.
    /// </summary>
    public abstract class FiasProcessor2Base : IFiasProcessor2
    {
        /// <summary>
        /// Subclasses call this first. It leaves fiasProcessor unset, so each subclass must assign
        /// it before any forwarding method runs, or that method throws NullReferenceException.
        /// </summary>
        protected FiasProcessor2Base(IReadOnlyServiceCollection services)
        {
            // Read once at construction, so a service added to the collection later is not seen by
            // this processor.
            instrumentationService = services.Get<IInstrumentationService>();
            // GetType gives the runtime type, so the name is the concrete subclass's, e.g.
            // FiasProcessor2Server, not FiasProcessor2Base.
            fiasProfilingName = GetType().Name;
        }

        // The client writes the camelCase names, the server the PascalCase ones: one storage each.
        protected IFiasProcessor2 fiasProcessor;
        protected IInstrumentationService instrumentationService;
        protected string fiasProfilingName;

        /// <summary>
        /// The property and the field share one storage, so a write through either is seen by every
        /// forwarding method below.
        /// </summary>
        protected IFiasProcessor2 FiasProcessor { get => fiasProcessor; set => fiasProcessor = value; }
        protected IInstrumentationService InstrumentationService => instrumentationService;
        protected string FiasProfilingName => fiasProfilingName;

        /// <summary>
        /// Deepest municipal rank the client keeps lists for.
        /// </summary>
        protected RankAddressObjectMun MaxCashLevel { get; set; }

        /// <summary>
        /// Each method below returns the inner result as is, with no check, caching or profiling at
        /// this level.
        /// </summary>
        public virtual IEnumerable<AddressRegionObject> GetRegions()
            => fiasProcessor.GetRegions();

        /// <summary>
        /// Optional parameter defaults are bound from the declared type at the call site, so a
        /// changed default in an override only applies to callers typed as that subclass.
        /// </summary>
        public virtual IEnumerable<AddressPart> GetAddressPart(bool fillAddressDetails = false, params AddressFilter[] addressFilter)
            => fiasProcessor.GetAddressPart(fillAddressDetails, addressFilter);

        public virtual AddressDetails GetAddressObjectDetails(ulong idObject)
            => fiasProcessor.GetAddressObjectDetails(idObject);

        public virtual bool IsDescendantAddress(ulong ancestor, ulong descendant, AddressViewType addressViewType)
            => fiasProcessor.IsDescendantAddress(ancestor, descendant, addressViewType);

        public virtual bool HasDescendantAddressParts(ulong parentAddress, AddressLevel upTolevel, AddressViewType addressViewType)
            => fiasProcessor.HasDescendantAddressParts(parentAddress, upTolevel, addressViewType);

        public virtual AddressItem GetAddresItemById(ulong idObject, AddressViewType addressViewType, bool fillAddressDetails = false)
            => fiasProcessor.GetAddresItemById(idObject, addressViewType, fillAddressDetails);

        public virtual AddressItem GetAddresItemByFias(Guid fiasCode, AddressViewType addressViewType, bool fillAddressDetails = false)
            => fiasProcessor.GetAddresItemByFias(fiasCode, addressViewType, fillAddressDetails);

        public virtual DictionaryValue GetOKTMODictRecord(string code)
            => fiasProcessor.GetOKTMODictRecord(code);

        public virtual DictionaryValue GetOKATODictRecord(string code)
            => fiasProcessor.GetOKATODictRecord(code);

        public virtual SounValue GetSOUNDictRecord(string code)
            => fiasProcessor.GetSOUNDictRecord(code);

        public virtual List<RecordObjectType> GetFiasObjectTypes(bool actual)
            => fiasProcessor.GetFiasObjectTypes(actual);

        /// <summary>
        /// This overload takes an AddressViewTypeSearch first, the next one a withLikeness flag
        /// last. Each goes to the inner overload of the same shape.
        /// </summary>
        public virtual IEnumerable<AddressWithAnalyzeResult> SearchAddressByString(AddressViewTypeSearch addressViewTypeSearch, string addressString, AddressViewType addressViewType)
            => fiasProcessor.SearchAddressByString(addressViewTypeSearch, addressString, addressViewType);

        public virtual IEnumerable<AddressWithAnalyzeResult> SearchAddressByString(string addressString, AddressViewType addressViewType, bool withLikeness)
            => fiasProcessor.SearchAddressByString(addressString, addressViewType, withLikeness);

        public virtual IEnumerable<AddressWithAnalyzeResult> SearchFullAddressByString(AddressViewTypeSearch addressViewTypeSearch, string addressString, AddressViewType addressViewType)
            => fiasProcessor.SearchFullAddressByString(addressViewTypeSearch, addressString, addressViewType);

        public virtual IEnumerable<Address> SearchAddress(string addressString, AddressViewType addressViewType)
            => fiasProcessor.SearchAddress(addressString, addressViewType);

        public virtual IEnumerable<AddressWithAnalyzeResult> SearchAddressItemByParts(AddressItem address, AddressViewType addressViewType)
            => fiasProcessor.SearchAddressItemByParts(address, addressViewType);

        public virtual SearchByPartsResult SearchByParts(StructuredAddress address)
            => fiasProcessor.SearchByParts(address);
    }
}
