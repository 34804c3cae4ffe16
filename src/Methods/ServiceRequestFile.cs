/*
 * Sends a file to the parseFile endpoint as a multipart form and reads the JSON answer into
 * ResponseExtended. It uses the same two converters as the version 1.1 table parse. The file bytes
 * go in a part named file along with the file name, and id and key go as plain form fields. A
 * failed send or a failed parse comes back as a response with Exception set. One overload picks
 * the host by flag and defaults to production, and the other takes a base address.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UMAScriptParse.Models.Converter;
using UMAScriptParse.Models.Response;
using UMKBRequests;

namespace UMAScriptParse.Methods
{
	public static class ServiceRequestFile
	{
		private const string ProdUrl = "https://service.medparse.example:9006";
		private const string DevUrl = "https://service-dev.medparse.example:9006";

		private const string UriUMASPParseFile = "/api/umasp/parseFile";

		private static readonly FieldResultConverter fieldResultConverter;
		private static readonly TableColumnConverter tableColumnConverter;

		static ServiceRequestFile()
		{
			fieldResultConverter = new FieldResultConverter();
			tableColumnConverter = new TableColumnConverter();
		}

		public static ResponseExtended Get(string key, string id, byte[] buffer, string fileName, bool dev = false)
		{
			var url = dev
				? DevUrl + UriUMASPParseFile
				: ProdUrl + UriUMASPParseFile;

			// The key is the form part name, and the tuple supplies the file name sent with that
			// part and its bytes.
			var data = new Dictionary<string, (string FileName, byte[] Data)>
			{
				["file"] = (FileName: fileName, Data: buffer)
			};

			var args = new Dictionary<string, string>
			{
				["id"] = id,
				["key"] = key
			};

			// Unlike the JSON calls in ServiceRequest, this call passes no timeout argument.
			var result = WebUtils.SetMultipartFormData(url, data, args);

			if (result.Exception != null)
				return new ResponseExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseExtended>(result.Answer, fieldResultConverter,
					tableColumnConverter);
			}
			catch (Exception exception)
			{
				return new ResponseExtended { Exception = exception };
			}
		}
		public static ResponseExtended Get(string key, string id, byte[] buffer, string fileName, string url)
		{
			// The base address and path are joined by concatenation, so url should carry no
			// trailing slash.
			var uri = url + UriUMASPParseFile;

			var data = new Dictionary<string, (string FileName, byte[] Data)>
			{
				["file"] = (FileName: fileName, Data: buffer)
			};

			var args = new Dictionary<string, string>
			{
				["id"] = id,
				["key"] = key
			};

			var result = WebUtils.SetMultipartFormData(uri, data, args);

			if (result.Exception != null)
				return new ResponseExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseExtended>(result.Answer, fieldResultConverter,
					tableColumnConverter);
			}
			catch (Exception exception)
			{
				return new ResponseExtended { Exception = exception };
			}
		}
	}
}
