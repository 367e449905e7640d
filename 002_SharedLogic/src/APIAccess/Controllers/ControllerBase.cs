/*
 * Base for the typed API clients. Each subclass fixes a route under the configured endpoint.
 * SendAsync builds a request with a bearer token and an optional JSON body, and sends it on a new
 * HttpClient. It turns error statuses into exceptions and, in the generic form, deserializes the
 * JSON reply. A 401 from any controller raises the static UnauthorizedReceived event before the
 * exception is thrown.
 */
using Newtonsoft.Json;
using SharedLogic.Managers;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace SharedLogic.APIAccess.Controllers
{
	public abstract class ControllerBase
	{
		/// <summary>
		/// Static, so one subscription hears about the 401 replies of every controller.
		/// </summary>
		public static event EventHandler UnauthorizedReceived;

		private string _baseUrl;

		protected ControllerBase(string baseUrl)
		{
			// Built once, so later EndpointUrl changes reach only controllers created afterwards;
			// route api/Authentication under endpoint E gives E/api/Authentication.
			_baseUrl = SettingsManager.Instance.EndpointUrl + '/' + baseUrl;
		}

		protected async Task<T> SendAsync<T>(HttpMethod method, string urlExtension = null, object toBeJSON = null, TimeSpan? requestTimeout = null)
		{
			var request = await GenerateHttpRequestMessageAsync(urlExtension, method);

			var response = await SendRequestAsync(request, toBeJSON, requestTimeout);

			// Runs before deserializing, so an error body is never parsed as T.
			await HandleResponseIfErrorAsync(response);

			return await DeserializeContent<T>(response);
		}

		/// <summary>
		/// A JSON object given alongside byteContent replaces the bytes, because SendRequestAsync
		/// sets Content after the request is built.
		/// </summary>
		protected async Task SendAsync(HttpMethod method, string urlExtension = null, object toBeJSON = null, byte[] byteContent = null, TimeSpan? requestTimeout = null)
		{
			var request = await GenerateHttpRequestMessageAsync(urlExtension, method, byteContent);

			var response = await SendRequestAsync(request, toBeJSON, requestTimeout);

			await HandleResponseIfErrorAsync(response);
		}

		/// <summary>
		/// Reads headers only, so the body streams as it arrives; the client is disposed only on an
		/// error status, because the stream still depends on it.
		/// </summary>
		protected async Task<Stream> SendAndGetStreamAsync(HttpMethod method, string urlExtension = null, TimeSpan? requestTimeout = null)
		{
			HttpClient httpClient = new HttpClient();
			if (requestTimeout.HasValue)
			{
				httpClient.Timeout = requestTimeout.Value;
			}

			var request = await GenerateHttpRequestMessageAsync(urlExtension, method);
			var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
			try
			{
				await HandleResponseIfErrorAsync(response);
			}
			catch
			{
				// On an error status no stream is handed out, so nothing else releases these.
				response.Dispose();
				httpClient.Dispose();
				throw;
			}
			return await response.Content.ReadAsStreamAsync();
		}

		private async Task<HttpRequestMessage> GenerateHttpRequestMessageAsync(string urlExtension, HttpMethod method, byte[] byteContent = null)
		{
			var request = new HttpRequestMessage
			{
				RequestUri = new Uri(_baseUrl + urlExtension),
				Method = method,
				Content = byteContent == null ? null : new ByteArrayContent(byteContent)
			};
			request.Headers.Add("Authorization", "Bearer " + await SessionManager.Instance.GetAccessTokenAsync());
			return request;
		}

		private async Task<T> DeserializeContent<T>(HttpResponseMessage response)
		{
			return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
		}

		private async Task<HttpResponseMessage> SendRequestAsync(HttpRequestMessage request, object toBeJSON, TimeSpan? requestTimeSpan)
		{
			//take obj and add as body of request
			if (toBeJSON != null)
			{
				// Use utf8 without BOM
				var encoding = new UTF8Encoding(false);
				string objTobeSent = JsonConvert.SerializeObject(toBeJSON);
				request.Content = new StringContent(objTobeSent, encoding, "application/json");
			}

			request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

			// Disposing the client here is fine because SendAsync without a completion option
			// buffers the whole body before it returns.
			using (HttpClient httpClient = new HttpClient())
			{
				if (requestTimeSpan.HasValue)
				{
					httpClient.Timeout = requestTimeSpan.Value;
				}

				return await httpClient.SendAsync(request);
			}
		}

		private async Task HandleResponseIfErrorAsync(HttpResponseMessage response)
		{
			if (!response.IsSuccessStatusCode)
			{
				// A 409 body holds a structured error, and its type, ID and message are rethrown
				// in the exception.
				if (response.StatusCode == HttpStatusCode.Conflict)
				{
					var utopiaError = JsonConvert.DeserializeObject<UtopiaError>(await response.Content.ReadAsStringAsync());
					throw new UtopiaException(utopiaError.ErrorType, utopiaError.ErrorID, utopiaError.Message);
				}
				else if (response.StatusCode == HttpStatusCode.Unauthorized)
				{
					// Raised before throwing, so listeners react even if the caller catches the
					// exception.
					UnauthorizedReceived?.Invoke(this, new EventArgs());
					throw new UtopiaException(ExceptionTypeEnum.Unauthorized);
				}
				else
				{
					// Other failures give a generic API exception without reading the body.
					throw new UtopiaException(ExceptionTypeEnum.API);
				}
			}
		}
	}
}
