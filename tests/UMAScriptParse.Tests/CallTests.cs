/*
 * Exercises the ServiceRequest, ServiceRequestFile and ServiceRequestUMUFD calls against
 * ParseService, run in this process on a port the OS picks. The static url field starts that
 * service once, and the tests share it. Tables builds the same two-table request each time, with
 * optional extra columns on table one. AssertWords checks the word-by-word results of its first
 * two columns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UMAScriptParse.Methods;
using UMAScriptParse.Models.Data.Table;
using UMAScriptParse.Models.Request;
using UMAScriptParse.Models.Request.Special.ABC;
using UMAScriptParse.Models.Request.UMUFD;
using UMAScriptParse.Models.Response;
using UMAScriptParse.Models.Response.Interfaces;
using UMAScriptParse.Models.Response.Special.ABC;
using Xunit;

namespace UMAScriptParse.Tests
{
    /// <summary>
    /// Each call through its url overload, against the stand-in service started once on this machine.
    /// </summary>
    public class CallTests
    {
        /// <summary>
        /// A static field initializer runs once for the type, so every test here talks to the same
        /// service, and nothing here stops it.
        /// </summary>
        private static readonly string url = Start();

        private static string Start()
        {
            // Port 0 lets the OS choose a free port, so runs don't clash with a service already on
            // the default port.
            var app = ParseService.Create("http://127.0.0.1:0");
            // The wait blocks because a static initializer can't await, and the service must be
            // listening before the first request.
            app.StartAsync().GetAwaiter().GetResult();
            // Urls is read only after the start, so it holds the bound address with the real port
            // rather than 0.
            return app.Urls.First();
        }

        private static RequestParseTable Tables(params IColumn[] columns)
        {
            // Row "1" holds two words and row "2" one, so the results cover both a multi-word and
            // a single-word cell.
            var plain = new Column { Name = "plain", ColumnData = new Dictionary<string, string> { ["1"] = "a b", ["2"] = "c" } };
            var list = new ColumnList
            {
                Name = "list",
                ColumnData = new Dictionary<string, Dictionary<string, string>>
                {
                    ["1"] = new Dictionary<string, string> { ["k"] = "d e" },
                    ["2"] = new Dictionary<string, string> { ["k"] = "f" }
                }
            };
            // Table "two" has no columns, so it adds no field results, yet its name still comes
            // back from the upload calls.
            return new RequestParseTable
            {
                Tables = new List<Table>
                {
                    new Table { Name = "one", Columns = new List<IColumn> { plain, list }.Concat(columns).ToList() },
                    new Table { Name = "two", Columns = new List<IColumn>() }
                }
            };
        }

        private static void AssertWords(List<IFieldResult> fields)
        {
            var plain = Assert.IsType<FieldResult>(fields[0]);
            Assert.Equal("plain", plain.Name);
            Assert.Equal(new[] { "a", "b" }, plain.ParserParseData[0]["1"].Keys);
            Assert.Equal("c", (string)plain.ParserParseData[1]["2"]["c"]["meaningObject"]);
            var list = Assert.IsType<FieldListResult>(fields[1]);
            Assert.Equal(new[] { "d", "e" }, list.ParserParseData[0]["1"]["k"].Keys);
        }

        [Fact]
        public void GetParsesColumnsIntoWords()
        {
            // The unversioned call gets results only for table one's columns, since table "two"
            // has none.
            var result = ServiceRequest.Get(Tables(), url);
            Assert.Null(result.Exception);
            AssertWords(result.FieldResults);
        }

        [Fact]
        public void GetVer1_1ParsesEveryColumnKind()
        {
            // The nested table reuses table one's columns, so reading it back checks that cells
            // inside a table still become Column and ColumnList.
            var inner = new Table { Name = "inner", Columns = Tables().Tables[0].Columns };
            // The extra ColumnTable is appended after plain and list, so its result is
            // FieldResults[2].
            var result = ServiceRequest.GetVer1_1(Tables(new ColumnTable { Name = "tables", ColumnData = new Dictionary<string, Table> { ["1"] = inner } }), url);
            Assert.Null(result.Exception);
            AssertWords(result.FieldResults);
            var table = Assert.Single(Assert.IsType<FieldTableResult>(result.FieldResults[2]).TableResults);
            Assert.Equal("inner", table.Name);
            Assert.IsType<Column>(table.Columns[0]);
            Assert.IsType<ColumnList>(table.Columns[1]);
        }

        [Fact]
        public void FileGetGivesBackTheFileText()
        {
            var result = ServiceRequestFile.Get("key", "id", Encoding.UTF8.GetBytes("text of the file"), "note.txt", url);
            Assert.Null(result.Exception);
            var field = Assert.IsType<FieldParseResult>(Assert.Single(result.FieldResults));
            Assert.Equal("note.txt", field.Name);
            Assert.Equal("text of the file", field.OriginData);
        }

        [Fact]
        public void ParseABCGivesTheTextAndAConceptForEachWord()
        {
            // Three words give three empty items in meaningObjectsData, and each is expected to be
            // read as ConceptDataABC. The first item carries only the value, so it reads as
            // OriginDataABC.
            var result = ServiceRequest.ParseABC(new RequestABC { Value = "three short words" }, url);
            Assert.Null(result.Exception);
            Assert.Equal("three short words", Assert.IsType<OriginDataABC>(result.Data[0]).Value);
            var concepts = Assert.IsType<MeaningObjectDataContainerABC>(result.Data[1]).MeaningObjectsData;
            Assert.Equal(3, concepts.Count);
            Assert.All(concepts, concept => Assert.IsType<ConceptDataABC>(concept));
        }

        [Fact]
        public void UploadTableGivesTheTablesNames()
        {
            var first = ServiceRequest.UploadTable(Tables(), url);
            var second = ServiceRequest.UploadTableVer2(Tables(), url);
            // The version 2 call must come back as the derived ResponseInfoTablesExtended, while
            // the loop below checks both through the base type.
            Assert.IsType<ResponseTablesExtended>(first);
            Assert.IsType<ResponseInfoTablesExtended>(second);
            foreach (var result in new ResponseTablesExtended[] { first, second })
            {
                Assert.Null(result.Exception);
                // Both names come back in request order, including "two", which has no columns.
                Assert.Equal(new[] { "one", "two" }, result.Tables.Select(table => table.Name));
            }
        }

        [Fact]
        public void UploadFormalizedDataTakesParsedFieldsOnly()
        {
            // Real parse output is sent back, so the field results must survive serialization in
            // both directions.
            var parsed = new Request { FieldResults = ServiceRequest.GetVer1_1(Tables(), url).FieldResults };
            Assert.Null(ServiceRequestUMUFD.Get(parsed, url).Exception);
            Assert.Null(ServiceRequestUMUFD.GetVer2(parsed, url).Exception);
            Assert.NotNull(ServiceRequestUMUFD.Get(new Request(), url).Exception);
            Assert.NotNull(ServiceRequestUMUFD.GetVer2(new Request(), url).Exception);
        }

        [Fact]
        public void ClosedPortComesBackInException()
        {
            // Binding to port 0 and stopping at once leaves a port that was free a moment ago, so
            // the call is expected to fail to connect and report it through Exception.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.NotNull(ServiceRequest.UploadTable(Tables(), "http://127.0.0.1:" + port).Exception);
        }
    }
}
