// Stands in for the parse service, which can't be reached here: each endpoint that src/Methods
// calls answers from the request it gets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UMAScriptParse.Models.Converter;
using UMAScriptParse.Models.Data.Table;
using UMAScriptParse.Models.Request;
using UMAScriptParse.Models.Request.Special.ABC;
using UMAScriptParse.Models.Request.UMUFD;

public static class ParseService
{
    // camelCase members as the converters expect; dictionary keys stay as sent.
    private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
    {
        ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() }
    };

    public static void Main(string[] args)
    {
        Create(args.Length > 0 ? args[0] : "http://localhost:9006").Run();
    }

    public static WebApplication Create(string url)
    {
        var app = WebApplication.Create();
        app.Urls.Add(url);
        foreach (var path in new[] { "/api/umasp/parseTable", "/api/v1.1/umasp/parseTable" })
            Map(app, path, body => new { fieldResults = ReadTables(body).SelectMany(table => table.Columns).Select(FieldOf) });
        foreach (var path in new[] { "/api/umasp/uploadtables", "/api/v2.0/umasp/uploadtables" })
            Map(app, path, body => new { tables = ReadTables(body).Select(table => new { name = table.Name }) });
        foreach (var path in new[] { "/api/umufd/upload", "/api/v2.0/umufd/upload" })
            Map(app, path, body => JsonConvert.DeserializeObject<Request>(body, new FieldResultConverter(), new TableColumnConverter())
                .FieldResults?.Count > 0 ? new { alerts = new object[0] } : null);
        Map(app, "/api/umasp/parseABC", body =>
        {
            var text = JsonConvert.DeserializeObject<RequestABC>(body).Value;
            return new { data = new object[] { new { value = text }, new { meaningObjectsData = Words(text).Select(word => new { }) } } };
        });
        app.MapPost("/api/umasp/parseFile", async (HttpRequest request) =>
        {
            var file = (await request.ReadFormAsync()).Files["file"];
            using var reader = new StreamReader(file.OpenReadStream());
            return Reply(new { fieldResults = new[] { new { name = file.FileName, originData = await reader.ReadToEndAsync() } } });
        });
        return app;
    }

    /// <summary>
    /// Answers a JSON body; a null answer is a bad request, and a body that can't be read an error.
    /// </summary>
    private static void Map(WebApplication app, string path, Func<string, object> answer)
    {
        app.MapPost(path, async (HttpRequest request) => Reply(answer(await new StreamReader(request.Body).ReadToEndAsync())));
    }

    private static IResult Reply(object answer)
    {
        return answer == null ? Results.BadRequest() : Results.Text(JsonConvert.SerializeObject(answer, settings), "application/json");
    }

    private static List<Table> ReadTables(string body)
    {
        return (List<Table>)JsonConvert.DeserializeObject(body, typeof(RequestParseTable), new RequestParseTableConverter(), new TableColumnConverter());
    }

    /// <summary>
    /// A field result named after the column: its words a row, or the tables in its cells.
    /// </summary>
    private static object FieldOf(IColumn column)
    {
        switch (column)
        {
            case ColumnTable tables:
                return new { name = tables.Name, tableResults = tables.ColumnData.Values };
            case ColumnList list:
                return Parsed(list.Name, list.ColumnData, cells => cells.ToDictionary(cell => cell.Key, cell => Parse(cell.Value)));
            default:
                var plain = (Column)column;
                return Parsed(plain.Name, plain.ColumnData, Parse);
        }
    }

    private static object Parsed<T>(string name, Dictionary<string, T> rows, Func<T, object> parse)
    {
        return new { name, parserParseData = rows.Select(row => new Dictionary<string, object> { [row.Key] = parse(row.Value) }) };
    }

    private static Dictionary<string, object> Parse(string text)
    {
        return Words(text).Distinct().ToDictionary(word => word, word => (object)new { idScenario = 0, meaningObject = word });
    }

    private static string[] Words(string text)
    {
        return text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    }
}
