/*
 * Wraps calls to the FIAS address service for the address control: each method reads regions,
 * address parts, object details or SOUN, OKTMO and OKATO dictionary records through one
 * IFiasProcessor2 held in a field, or builds an address string from an AddressItem. The
 * constructor creates the processor once from the service collection, and every later call reuses
 * it. Each method runs inside the same try/catch. A WebException or any other exception goes to
 * ExceptionHandler.ProcessError, which shows and logs it, and the caller then receives null
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CommonComponents.Shared;
using ObteTor.Classifiers.FIAS;
using Classifiers.Bundle;

namespace ObteTor.Classifiers.Controls
{
    internal class AddressFiasPresenter 
	{
		/// <summary>
		/// Shared client for every service call; set in the constructor through GetFiasProcessor
		/// and re-checked at the start of each method.
		/// </summary>
		private IFiasProcessor2 fiasProcessor;
	    /// <summary>
	    /// Passed both to the client and to ExceptionHandler; when it is null, ProcessError returns
	    /// at once, so errors are neither shown nor logged.
	    /// </summary>
	    private readonly IReadOnlyServiceCollection serviceCollection;
         
		/// <summary>
		/// конструктор
		/// </summary>
        public AddressFiasPresenter(IReadOnlyServiceCollection serviceCollection)
		{
            this.serviceCollection = serviceCollection;
			// Called for its side effect of filling the field; the returned value is not needed
			// here.
			GetFiasProcessor();
		}

		/// <summary>
		/// Получить процессор
		/// </summary>
		/// <returns></returns>
		private IFiasProcessor2 GetFiasProcessor()
		{
            // Builds the client only on the first call, so repeated calls share one instance.
            if (fiasProcessor == null)
            {
                fiasProcessor = new FiasProcessor2Client(serviceCollection);
            }

            return fiasProcessor;
	    }

		/// <summary>
		/// Получить список частей адреса
		/// </summary>
		/// <param name="level"></param>
		/// <param name="addressFilter"></param>
		/// <returns></returns>
		internal IEnumerable<AddressPart> GetMunicipalAddressPart(RankAddressObjectMun level, params AddressFilter[] addressFilter)
		{
			if (fiasProcessor == null)
				fiasProcessor = GetFiasProcessor();
			try
			{
				// The Regions level ignores the filters and asks for the top-level list; every
				// other level passes the filters to GetAddressPart with false as the first
				// argument.
				IEnumerable<AddressPart> addr = (level == RankAddressObjectMun.Regions) ? fiasProcessor.GetRegions() : fiasProcessor.GetAddressPart(false, addressFilter);
				return addr;
			}
			catch (WebException ex)
			{
                // Service-side failures get their own message text; any other exception falls to
                // the generic text below.
                ExceptionHandler.ProcessError(serviceCollection, ex,"При выполнении сервисной операции произошла ошибка!");
			}
			catch (Exception ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex,"Возникла непредвиденная ситуация.");
			}
			// Reached only after a handled exception, so null means failure to the caller, not an
			// empty list.
			return null;
		}

		/// <summary>
		/// Получить адрес
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		internal string getMunAddress(AddressItem address)
		{
			if (fiasProcessor == null)
				fiasProcessor = GetFiasProcessor();
			try
			{
				string strParentID = "";
				// The municipal address string is built by the AddressItem itself with both flags
				// false; this path makes no service call.
				strParentID = address.MakeMunAddress(false, false);
				return strParentID;
			}
			catch (WebException ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex, "При выполнении сервисной операции произошла ошибка!");
			}
			catch (Exception ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex,"Возникла непредвиденная ситуация.");
			}
			return null;
		}

		/// <summary>
		/// Like its neighbours, a failure is shown and logged and null is returned.
		/// </summary>
		internal string getAdmAddress(AddressItem address)
		{
			if (fiasProcessor == null)
				fiasProcessor = GetFiasProcessor();
			try
			{
				string strParentID = "";
				// Takes the last FIAS part and reloads the item by that part's id in the
				// administrative view, so the string is built from the item the service returns
				// rather than from the given one.
				var knlp = address.GetLastPartFias();
				var adr = fiasProcessor.GetAddresItemById(knlp.IdObject, AddressViewType.Administrative, true);
				strParentID = adr.MakeAdmAddress(false, false);
				return strParentID;
			}
			catch (WebException ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex, "При выполнении сервисной операции произошла ошибка!");
			}
			catch (Exception ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex,"Возникла непредвиденная ситуация.");
			}
			return null;
		}

		/// <summary>
		/// Details come from the Building-level part; if no part has that level, FirstOrDefault
		/// yields null, the IdObject access throws, and the generic catch reports it and returns
		/// null.
		/// </summary>
		internal AddressDetails getAddressItemDetails(AddressItem address)
		{
			if (fiasProcessor == null)
				fiasProcessor = GetFiasProcessor();
			try
			{
				AddressDetails addressDetails = fiasProcessor.GetAddressObjectDetails(address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.Building).IdObject);

				return addressDetails;
			}
			catch (WebException ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex,"При выполнении сервисной операции произошла ошибка!");
			}
			catch (Exception ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex,"Возникла непредвиденная ситуация.");
			}
			return null;
		}

		/// <summary>
		/// A null part makes no service call and returns an empty AddressDetails; null is returned
		/// only after a handled exception.
		/// </summary>
		internal AddressDetails getAddressItemDetails(AddressPart addressPart)
		{
            if (fiasProcessor == null)
                fiasProcessor = GetFiasProcessor();
            try
            {
                AddressDetails addressDetails = new AddressDetails();
                if (addressPart != null)
                {
                    addressDetails = fiasProcessor.GetAddressObjectDetails(addressPart.IdObject);
                }

                return addressDetails;
            }
            catch (WebException ex)
            {
                ExceptionHandler.ProcessError(serviceCollection, ex, "При выполнении сервисной операции произошла ошибка!");
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(serviceCollection, ex, "Возникла непредвиденная ситуация.");
            }
            return null;
		}

		/// <summary>
		/// Получить данные о записи из справочника СОУН
		/// </summary>
		/// <param name="code">Код записи</param>
		/// <returns></returns>
		internal SounValue getSOUNDictRecord(string code)
		{
			if (fiasProcessor == null)
				fiasProcessor = GetFiasProcessor();
			try
			{
				// A null code gives an empty SounValue without a service call, so callers can tell
				// no code (empty object) from failure (null).
				SounValue sounVal = new SounValue();
				if (code != null)
				{
					sounVal = fiasProcessor.GetSOUNDictRecord(code);
				}

				return sounVal;
			}
			catch (WebException ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex,"При выполнении сервисной операции произошла ошибка!");
			}
			catch (Exception ex)
			{
                ExceptionHandler.ProcessError(serviceCollection, ex,"Возникла непредвиденная ситуация.");
			}
			return null;
		}

		/// <summary>
		/// Получить данные о записи из справочника ОКТМО
		/// </summary>
		/// <param name="code">Код записи</param>
		/// <returns></returns>
		internal DictionaryValue getOKTMODictRecord(string code)
		{
            if (fiasProcessor == null)
                fiasProcessor = GetFiasProcessor();
            try
            {
                // Same rule as the SOUN lookup: a null code gives an empty DictionaryValue, a
                // failure gives null.
                var dictionaryValue = new DictionaryValue();
                if (code != null)
                {
                    dictionaryValue = fiasProcessor.GetOKTMODictRecord(code);
                }

                return dictionaryValue;
            }
            catch (WebException ex)
            {
                ExceptionHandler.ProcessError(serviceCollection, ex, "При выполнении сервисной операции произошла ошибка!");
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(serviceCollection, ex, "Возникла непредвиденная ситуация.");
            }
            return null;
		}
        /// <summary>
        /// Получить данные о записи из справочника ОКАТО
        /// </summary>
        /// <param name="code">Код записи</param>
        /// <returns></returns>
        internal DictionaryValue getOKATODictRecord(string code)
        {
            if (fiasProcessor == null)
                fiasProcessor = GetFiasProcessor();
            try
            {
                // Identical to the OKTMO lookup except for the service method called.
                var dictionaryValue = new DictionaryValue();
                if (code != null)
                {
                    dictionaryValue = fiasProcessor.GetOKATODictRecord(code);
                }

                return dictionaryValue;
            }
            catch (WebException ex)
            {
                ExceptionHandler.ProcessError(serviceCollection, ex, "При выполнении сервисной операции произошла ошибка!");
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(serviceCollection, ex, "Возникла непредвиденная ситуация.");
            }
            return null;
        }

  	}
}
