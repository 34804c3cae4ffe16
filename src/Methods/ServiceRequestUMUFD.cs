/*
 * Posts a UMUFD Request as JSON to the upload endpoint, either version 1 or version 2.0. It reads
 * the answer into ResponseExtended or ResponseInfoExtended without custom converters. Each version
 * has a flag overload that defaults to production, and an overload that takes a base address. A
 * failed post skips parsing and returns a response carrying the exception, and a parse failure is
 * caught and returned the same way.
 */
using Newtonsoft.Json;
using System;
using UMAScriptParse.Models.Request.UMUFD;
using UMAScriptParse.Models.Response.UMUFD;
using UMAScriptParse.Models.Converter;
using UMKBRequests;
using static UMKBRequests.WebUtils;

namespace UMAScriptParse.Methods
{
	public static class ServiceRequestUMUFD
	{
		private const string ProdUrl = "https://service.medparse.example:9006";
		private const string DevUrl = "https://service-dev.medparse.example:9006";

		/// <summary>
		/// These paths are public while the host constants are private, so other code can read the
		/// paths these methods append.
		/// </summary>
		public const string UriUMUFDUpload = "/api/umufd/upload";
		public const string UriUMUFDUploadVer2 = "/api/v2.0/umufd/upload";

		/// <summary>
		/// This uses the same timeout argument as ServiceRequest.Post, but as a separate copy:
		/// changing one does not change the other.
		/// </summary>
		private static Result Post(string url, string data, string contentType)
		{
			return WebUtils.Post(url, data, contentType, 7_200_000);
		}

		public static ResponseExtended Get(Request args, bool dev = false)
		{
			var result = Post
			(
				dev
					? DevUrl + UriUMUFDUpload
					: ProdUrl + UriUMUFDUpload,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseExtended { Exception = result.Exception };

			try
			{
				// No converters are passed, so this response is read with Newtonsoft defaults.
				return JsonConvert.DeserializeObject<ResponseExtended>(result.Answer);
			}
			catch (Exception exception)
			{
				return new ResponseExtended { Exception = exception };
			}
		}
		public static ResponseExtended Get(Request args, string url)
		{
			var result = Post
			(
				url + UriUMUFDUpload,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseExtended>(result.Answer);
			}
			catch (Exception exception)
			{
				return new ResponseExtended { Exception = exception };
			}
		}

		/// <summary>
		/// Version 2.0 path. The answer is read as ResponseInfoExtended, a different model from the
		/// one Get returns.
		/// </summary>
		public static ResponseInfoExtended GetVer2(Request args, bool dev = false)
		{
			var result = Post
			(
				dev
					? DevUrl + UriUMUFDUploadVer2
					: ProdUrl + UriUMUFDUploadVer2,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseInfoExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseInfoExtended>(result.Answer);
			}
			catch (Exception exception)
			{
				return new ResponseInfoExtended { Exception = exception };
			}
		}

		public static ResponseInfoExtended GetVer2(Request args, string url)
		{
			var result = Post
			(
				url + UriUMUFDUploadVer2,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseInfoExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseInfoExtended>(result.Answer);
			}
			catch (Exception exception)
			{
				return new ResponseInfoExtended { Exception = exception };
			}
		}
	}
}
