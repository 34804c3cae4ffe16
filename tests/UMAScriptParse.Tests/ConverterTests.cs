/*
 * Feeds small JSON texts to each converter and checks which class comes out. The texts use single
 * quotes, which Json.NET accepts. AssertReadAs writes the result back in camelCase without nulls
 * and compares it with the input, so a property the converter drops or misplaces also fails.
 * WordsJson and TableJson are shared pieces of the inputs.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UMAScriptParse.Models.Converter;
using UMAScriptParse.Models.Converter.Special.ABC;
using UMAScriptParse.Models.Data.Table;
using UMAScriptParse.Models.Request;
using UMAScriptParse.Models.Response;
using UMAScriptParse.Models.Response.Interfaces;
using UMAScriptParse.Models.Response.Special.ABC;
using Xunit;

namespace UMAScriptParse.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// One row "1" holding one word "w", shaped like an item of FieldResult.ParserParseData.
        /// </summary>
        private const string WordsJson = "{'1':{'w':{'idScenario':0,'meaningObject':'w'}}}";
        /// <summary>
        /// Table "t" with one column whose cell is an object of named texts, so the column reads as
        /// ColumnList.
        /// </summary>
        private const string TableJson = "{'name':'t','columns':[{'name':'c','columnData':{'1':{'k':'v'}}}]}";

        // Written back in camelCase without nulls, a result must equal the JSON it was read from,
        // less the "items" and "list" that only steer the choice.
        private static readonly JsonSerializer camelCase = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
            NullValueHandling = NullValueHandling.Ignore
        });

        private static void AssertReadAs(Type expected, string json, object result)
        {
            Assert.IsType(expected, result);
            var read = JObject.Parse(json);
            read.Remove("items");
            read.Remove("list");
            // The comparison is of text, so property order counts too; each input lists its
            // properties in the order the class writes them, name first.
            Assert.Equal(read.ToString(), JToken.FromObject(result, camelCase).ToString());
        }

        /// <summary>
        /// Going by these cases: tableResults gives FieldTableResult and originData gives
        /// FieldParseResult. Word data two levels deep gives FieldResult, and three levels deep
        /// gives FieldListResult. Items with object values give FieldListResult, and string items
        /// with a list of objects, or non-array items, give FieldResult.
        /// </summary>
        [Theory]
        [InlineData(typeof(FieldTableResult), "{'name':'a','items':[{'r':'x'}],'tableResults':[" + TableJson + "]}")]
        [InlineData(typeof(FieldParseResult), "{'name':'a','items':[{'r':'x'}],'originData':'text'}")]
        [InlineData(typeof(FieldResult), "{'name':'a','parserParseData':[" + WordsJson + "]}")]
        [InlineData(typeof(FieldListResult), "{'name':'a','parserParseData':[{'1':{'k':" + WordsJson + "}}]}")]
        [InlineData(typeof(FieldListResult), "{'name':'a','items':[{'r':{'x':1}}]}")]
        [InlineData(typeof(FieldResult), "{'name':'a','items':[{'r':'x'}],'list':[{'r':{'x':1}}]}")]
        [InlineData(typeof(FieldResult), "{'name':'a','items':1}")]
        public void FieldResultConverterChoosesTheResultByItsProperties(Type expected, string json)
        {
            // TableColumnConverter is passed as well so the columns inside tableResults can be
            // read.
            AssertReadAs(expected, json, JsonConvert.DeserializeObject<IFieldResult>(json, new FieldResultConverter(), new TableColumnConverter()));
        }

        [Fact]
        public void ConvertersReadNullAsNull()
        {
            // A null element must stay null, not become an empty object.
            Assert.Null(Assert.Single(JsonConvert.DeserializeObject<List<IFieldResult>>("[null]", new FieldResultConverter())));
            Assert.Null(Assert.Single(JsonConvert.DeserializeObject<List<Table>>("[null]", new TableConverter())));
        }

        /// <summary>
        /// Going by these cases, string cells give Column, object cells give ColumnList, and a cell
        /// holding name and columns gives ColumnTable. A cell holding only a name stays in a
        /// ColumnList, and a missing columnData gives Column.
        /// </summary>
        [Theory]
        [InlineData(typeof(Column), "{'name':'c','columnData':{'1':'a b','2':'c'}}")]
        [InlineData(typeof(ColumnList), "{'name':'c','columnData':{'1':{'name':'n'},'2':{'name':'m','k':'v'}}}")]
        [InlineData(typeof(ColumnTable), "{'name':'c','columnData':{'1':" + TableJson + "}}")]
        [InlineData(typeof(Column), "{'name':'c'}")]
        public void TableColumnConverterChoosesTheColumnByItsData(Type expected, string json)
        {
            AssertReadAs(expected, json, JsonConvert.DeserializeObject<IColumn>(json, new TableColumnConverter()));
        }

        [Fact]
        public void TableColumnConverterWritesTheColumn()
        {
            const string json = "{'name':'c','columnData':{'1':'a'}}";
            var writer = new JTokenWriter();
            new TableColumnConverter().WriteJson(writer, JsonConvert.DeserializeObject<IColumn>(json, new TableColumnConverter()), camelCase);
            // The ?. makes the assertion fail, rather than throw, if WriteJson wrote nothing.
            Assert.Equal(JObject.Parse(json).ToString(), writer.Token?.ToString());
        }

        [Theory]
        [InlineData(typeof(MeaningObjectDataContainerABC), "{'meaningObjectsData':[{}],'value':'v'}")]
        [InlineData(typeof(OriginDataABC), "{'value':'v'}")]
        [InlineData(typeof(ConceptDataABC), "{'concept':1}")]
        [InlineData(null, "null")]
        public void DataABCConverterChoosesTheDataByItsKeys(Type expected, string json)
        {
            // For JSON null the converter gives null, so ?.GetType() gives null and matches the
            // null case. The first case shows that meaningObjectsData wins over value.
            Assert.Equal(expected, JsonConvert.DeserializeObject<IDataABC>(json, new DataABCConverter())?.GetType());
        }

        [Theory]
        [InlineData("{'Tables':[" + TableJson + "]}")]
        [InlineData("{'tables':[" + TableJson + "]}")]
        [InlineData(TableJson)]
        public void RequestParseTableConverterReadsATablesListOrOneTable(string json)
        {
            // The converter returns the table list itself, not a RequestParseTable. It accepts
            // "Tables", "tables", or one bare table, which becomes a one-item list.
            var tables = (List<Table>)JsonConvert.DeserializeObject(json, typeof(RequestParseTable), new RequestParseTableConverter(), new TableColumnConverter());
            Assert.IsType<ColumnList>(Assert.Single(Assert.Single(tables).Columns));
        }

        [Fact]
        public void RequestParseTableConverterRefusesAnArray()
        {
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject("[" + TableJson + "]", typeof(RequestParseTable), new RequestParseTableConverter(), new TableColumnConverter()));
        }

        [Fact]
        public void TableConverterReadsAndWritesATableWithItsColumns()
        {
            var table = JsonConvert.DeserializeObject<Table>(TableJson, new TableConverter(), new TableColumnConverter());
            AssertReadAs(typeof(Table), TableJson, table);
            // Writing through TableConverter must give the same text as plain serialization.
            Assert.Equal(JsonConvert.SerializeObject(table), JsonConvert.SerializeObject(table, new TableConverter()));
        }
    }
}
