/*
 * A contract that relays GET and POST calls to a URL. Each reply carries the request, the HTTP
 * status and the body text.
 */
using CommonComponents.GenericPlatform;
using System;
using System.Net;

namespace ObteTor.Classifiers.FIAS {
	[GenericContract(Name = "CTS.Generic.FiasProxyService")]
	public interface IFiasProxyService {
		FiasProxyServiceResponse Get(string url);
		FiasProxyServiceResponse Post(string url, string data);
	}

	[Serializable]
	public class FiasProxyServiceResponse {
		public string Request { get; set; }
		public HttpStatusCode Code { get; set; }
		public string Body { get; set; }
	}
}
