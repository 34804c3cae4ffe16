/*
 * Wraps each parsing and table-upload endpoint of one HTTP service in a static call. The request
 * object is serialized to JSON and sent by the private Post helper, and the answer is read into a
 * typed response. Every endpoint has two overloads: one picks the production or development host
 * by a flag, and the other takes a base address from the caller. Post failures and deserialization
 * failures are not thrown. They come back as a new response object with only Exception set. The
 * converter instances are built once and shared by all calls.
 */
using System;
using UMAScriptParse.Models.Request;
using UMAScriptParse.Models.Request.Special.ABC;
using UMAScriptParse.Models.Response;
using UMAScriptParse.Models.Response.Special.ABC;
using UMAScriptParse.Models.Response.UMUFD;
using UMAScriptParse.Models.Converter;
using Newtonsoft.Json;
using UMAScriptParse.Models.Converter.Special.ABC;
using UMKBRequests;
using static UMKBRequests.WebUtils;
using ResponseExtended = UMAScriptParse.Models.Response.ResponseExtended;

namespace UMAScriptParse.Methods
{
	public static class ServiceRequest
	{
		#region Template of endpoints
		/// <summary>
		/// Both hosts hold scheme, host and port only. Each method appends an endpoint path that
		/// starts with a slash.
		/// </summary>
		private const string ProdUrl = "https://service.medparse.example:9006";
		private const string DevUrl = "https://service-dev.medparse.example:9006";

		#region UMASP
		private const string UriUMASPParseTable = "/api/umasp/parseTable";
		private const string UriUMASPParseABC = "/api/umasp/parseABC";

		/// <summary>
		/// This is the version 1.1 parseTable path. GetVer1_1 reads its answer as ResponseExtended
		/// and passes the table column converter as well as the field converter.
		/// </summary>
		private const string UriUMASPParseTableVer1_1 = "/api/v1.1/umasp/parseTable";
		#endregion

		#region UMASPTable
		/// <summary>
		/// UploadTable and UploadTableVer2 send the same RequestParseTable to these two paths. They
		/// read different response types, and neither passes a custom converter.
		/// </summary>
		private const string UriUMASPUploadTable = "/api/umasp/uploadtables";
		private const string UriUMASPUploadTableVer2 = "/api/v2.0/umasp/uploadtables";
		#endregion
		#endregion

		#region converters
		/// <summary>
		/// These converters are passed to DeserializeObject. The set a method passes decides how
		/// its response model is read, so a new endpoint returning an existing model should pass
		/// the same set.
		/// </summary>
		private static readonly FieldResultConverter fieldResultConverter;
		private static readonly DataABCConverter dataABCConverter;
		private static readonly TableColumnConverter tableColumnConverter;
		#endregion

		/// <summary>
		/// The static constructor runs once before the class is first used, so every call reuses
		/// these three instances.
		/// </summary>
		static ServiceRequest()
		{
			fieldResultConverter = new FieldResultConverter();
			dataABCConverter = new DataABCConverter();
			tableColumnConverter = new TableColumnConverter();
		}

		/// <summary>
		/// Every endpoint method here posts through this helper, so the timeout argument is set in
		/// one place for the whole class.
		/// </summary>
		private static Result Post(string url, string data, string contentType)
		{
			// Timeout argument 7_200_000: if it is in milliseconds, that is two hours,
			// sized for long parsing jobs.
			return WebUtils.Post(url, data, contentType, 7_200_000);
		}

		#region UMASP
		/// <summary>
		/// This overload defaults to production (dev = false), while the other flag overloads in
		/// this class default to development. The Obsolete attribute makes each caller get a
		/// compiler warning.
		/// </summary>
		[Obsolete("Метод является устаревшим и не будет поддерживаться в версия апи выше \"1.0\"")]
		public static ParseResultExtended Get(RequestParseTable args, bool dev = false)
		{
			var result = Post
			(
				dev
					? DevUrl + UriUMASPParseTable
					: ProdUrl + UriUMASPParseTable,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			// A non-null Exception means the post failed, so Answer is not parsed and the
			// exception is returned inside the response.
			if (result.Exception != null)
				return new ParseResultExtended { Exception = result.Exception };

			try
			{
				// Only fieldResultConverter is passed here. Malformed JSON or a converter error
				// goes to the catch and is returned like a post failure, so callers check
				// Exception for both.
				return JsonConvert.DeserializeObject<ParseResultExtended>(result.Answer, fieldResultConverter);
			}
			catch (Exception exception)
			{
				return new ParseResultExtended { Exception = exception };
			}
		}
		[Obsolete("Метод является устаревшим и не будет поддерживаться в версия апи выше \"1.0\"")]
		public static ParseResultExtended Get(RequestParseTable args, string url)
		{
			// url must be scheme, host and port without a trailing slash, because the path is
			// joined by plain string concatenation.
			var result = Post
			(
					url + UriUMASPParseTable,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ParseResultExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ParseResultExtended>(result.Answer, fieldResultConverter);
			}
			catch (Exception exception)
			{
				return new ParseResultExtended { Exception = exception };
			}
		}

		/// <summary>
		/// When dev is omitted, this overload sends to the development host.
		/// </summary>
		public static ResponseExtended GetVer1_1(RequestParseTable args, bool dev = true)
		{
			var result = Post
			(
				dev
					? DevUrl + UriUMASPParseTableVer1_1
					: ProdUrl + UriUMASPParseTableVer1_1,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseExtended { Exception = result.Exception };

			try
			{
				// Both fieldResultConverter and tableColumnConverter are passed, while the
				// obsolete Get passes only the first.
				return JsonConvert.DeserializeObject<ResponseExtended>(result.Answer, fieldResultConverter,
					tableColumnConverter);
			}
			catch (Exception exception)
			{
				return new ResponseExtended { Exception = exception };
			}
		}

		/// <summary>
		/// Same as the flag overload, but posts to the caller's base address with the version 1.1
		/// path appended.
		/// </summary>
		public static ResponseExtended GetVer1_1(RequestParseTable args, string url)
		{
			var result = Post
			(
				url + UriUMASPParseTableVer1_1,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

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
		#endregion

		#region NotUMASP
		/// <summary>
		/// Posts a RequestABC to the parseABC path and reads ResponseABCExtended with
		/// dataABCConverter only. It defaults to the development host.
		/// </summary>
		public static ResponseABCExtended ParseABC(RequestABC args, bool dev = true)
		{
			var result = Post
			(
				dev
					? DevUrl + UriUMASPParseABC
					: ProdUrl + UriUMASPParseABC,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseABCExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseABCExtended>(result.Answer,
					dataABCConverter);
			}
			catch (Exception exception)
			{
				return new ResponseABCExtended { Exception = exception };
			}
		}

		/// <summary>
		/// Same as the flag overload, but the parseABC path is appended to the caller's base
		/// address.
		/// </summary>
		public static ResponseABCExtended ParseABC(RequestABC args, string url)
		{
			var result = Post
			(
				url + UriUMASPParseABC,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseABCExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseABCExtended>(result.Answer,
					dataABCConverter);
			}
			catch (Exception exception)
			{
				return new ResponseABCExtended { Exception = exception };
			}
		}
		#endregion

		#region umaspTable
		/// <summary>
		/// Defaults to development. The answer is read with Newtonsoft defaults and no custom
		/// converter.
		/// </summary>
		public static ResponseTablesExtended UploadTable(RequestParseTable args, bool dev = true)
		{
			var result = Post
			(
				dev
					? DevUrl + UriUMASPUploadTable
					: ProdUrl + UriUMASPUploadTable,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseTablesExtended { Exception = result.Exception };

			try
			{
				// With no converters, any model that needs custom reading has to rely on
				// attributes or default rules.
				return JsonConvert.DeserializeObject<ResponseTablesExtended>(result.Answer);
			}
			catch (Exception exception)
			{
				return new ResponseTablesExtended { Exception = exception };
			}
		}

		/// <summary>
		/// Same as the flag overload, but the upload path is appended to the caller's base address.
		/// </summary>
		public static ResponseTablesExtended UploadTable(RequestParseTable args, string url)
		{
			var result = Post
			(
				url + UriUMASPUploadTable,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseTablesExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseTablesExtended>(result.Answer);
			}
			catch (Exception exception)
			{
				return new ResponseTablesExtended { Exception = exception };
			}
		}

		/// <summary>
		/// Sends the same request as UploadTable to the version 2.0 path and reads it as
		/// ResponseInfoTablesExtended.
		/// </summary>
		public static ResponseInfoTablesExtended UploadTableVer2(RequestParseTable args, bool dev = true)
		{
			var result = Post
			(
				dev
					? DevUrl + UriUMASPUploadTableVer2
					: ProdUrl + UriUMASPUploadTableVer2,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseInfoTablesExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseInfoTablesExtended>(result.Answer);
			}
			catch (Exception exception)
			{
				return new ResponseInfoTablesExtended { Exception = exception };
			}
		}

		/// <summary>
		/// Same as the flag overload, but the version 2.0 upload path is appended to the caller's
		/// base address.
		/// </summary>
		public static ResponseInfoTablesExtended UploadTableVer2(RequestParseTable args, string url)
		{
			var result = Post
			(
				url + UriUMASPUploadTableVer2,
				JsonConvert.SerializeObject(args),
				Consts.ContentTypeJson
			);

			if (result.Exception != null)
				return new ResponseInfoTablesExtended { Exception = result.Exception };

			try
			{
				return JsonConvert.DeserializeObject<ResponseInfoTablesExtended>(result.Answer);
			}
			catch (Exception exception)
			{
				return new ResponseInfoTablesExtended { Exception = exception };
			}
		}
		#endregion
	}
}
