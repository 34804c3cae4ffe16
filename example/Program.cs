/*
 * Builds one table in memory with a plain-text column and a column of named texts, and posts it to
 * the version 1.1 table parse at the address given as the first argument, or the local default. It
 * then prints either the failed call's exception message or each field result.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UMAScriptParse.Methods;
using UMAScriptParse.Models.Data.Table;
using UMAScriptParse.Models.Request;

// Parses a small table of two rows with version 1.1 and prints each field result.
var table = new Table
{
	Name = "visits",
	Columns = new List<IColumn>
	{
		new Column { Name = "complaint", ColumnData = new Dictionary<string, string> { ["1"] = "dry cough", ["2"] = "headache" } },
		new ColumnList
		{
			Name = "vitals",
			ColumnData = new Dictionary<string, Dictionary<string, string>>
			{
				["1"] = new Dictionary<string, string> { ["pulse"] = "88 regular" },
				["2"] = new Dictionary<string, string> { ["pulse"] = "72" }
			}
		}
	}
};
var response = ServiceRequest.GetVer1_1(new RequestParseTable { Tables = new List<Table> { table } },
	args.Length > 0 ? args[0] : "http://localhost:9006");

if (response.Exception != null)
{
	Console.WriteLine(response.Exception.Message);
	return;
}
// Printing each result's runtime type name shows which IFieldResult class the field was read into,
// next to its JSON.
foreach (var field in response.FieldResults)
	Console.WriteLine($"{field.GetType().Name}: {JsonConvert.SerializeObject(field)}");
