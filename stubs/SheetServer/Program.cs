// Stand-in for the remote-config spreadsheet web app that GSFUBase calls:
// GET url?ssid=K&sheet=S&action=GetData|SetData (SetData with &key=...&value=...) on a loopback port.
// GetData answers the rows of sheet S under key K as a JSON array of {"key","value"} objects, or a
// plain-text line when the key holds no sheet S;
// SetData answers "RCVD OK" and stores nothing, or a bad request without a key and a value; an unknown key answers "Incorrect Password." as a JSON string.
// Usage: SheetServer [port] [data file]; or SHEET_SERVER_PORT / SHEET_SERVER_DATA (defaults 8765, sheets.json beside the program).

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

public static class Program
{
	const string IncorrectPassword = "\"Incorrect Password.\"";

	public static int Main(string[] args)
	{
		string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SHEET_SERVER_PORT");
		string dataPath = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("SHEET_SERVER_DATA");
		int port = 8765;
		if (!string.IsNullOrEmpty(portText) && (!int.TryParse(portText, out port) || port < 1 || port > 65535))
		{
			Console.Error.WriteLine("SheetServer: bad port '" + portText + "'");
			return 1;
		}
		if (string.IsNullOrEmpty(dataPath))
			dataPath = Path.Combine(AppContext.BaseDirectory, "sheets.json");
		if (!File.Exists(dataPath))
		{
			Console.Error.WriteLine("SheetServer: data file not found: " + dataPath);
			return 1;
		}

		string prefix = "http://127.0.0.1:" + port + "/";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		Console.WriteLine("SheetServer listening on " + prefix);

		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			try
			{
				Handle(context, dataPath);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("SheetServer: " + e.Message);
				try { Send(context.Response, 500, "text/plain", "Server error: " + e.Message); } catch { }
			}
		}
	}

	static void Handle(HttpListenerContext context, string dataPath)
	{
		var query = context.Request.QueryString;
		string ssid = query["ssid"];
		string sheet = query["sheet"];
		string action = query["action"];

		if (action != "GetData" && action != "SetData")
		{
			Send(context.Response, 400, "text/plain", "Bad request: action must be GetData or SetData.");
			return;
		}

		// Read on every request, so edits to the data file apply without a restart.
		using JsonDocument data = JsonDocument.Parse(File.ReadAllText(dataPath));
		if (ssid == null || !data.RootElement.TryGetProperty(ssid, out JsonElement sheets))
		{
			Send(context.Response, 200, "application/json", IncorrectPassword);
			return;
		}

		if (action == "SetData")
		{
			if (string.IsNullOrEmpty(query["key"]) || query["value"] == null)
			{
				Send(context.Response, 400, "text/plain", "Bad request: SetData needs a key and a value.");
				return;
			}
			Send(context.Response, 200, "text/plain", "RCVD OK");
			return;
		}

		if (sheet == null || !sheets.TryGetProperty(sheet, out JsonElement sheetRows))
		{
			Send(context.Response, 200, "text/plain", "No sheet named " + sheet + " is held under this key.");
			return;
		}

		var rows = new List<Dictionary<string, string>>();
		foreach (JsonElement row in sheetRows.EnumerateArray())
		{
			rows.Add(new Dictionary<string, string>
			{
				{ "key", AsString(row.GetProperty("key")) },
				{ "value", AsString(row.GetProperty("value")) },
			});
		}
		Send(context.Response, 200, "application/json", JsonSerializer.Serialize(rows));
	}

	static string AsString(JsonElement element)
	{
		return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
	}

	static void Send(HttpListenerResponse response, int status, string contentType, string body)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		response.StatusCode = status;
		response.ContentType = contentType + "; charset=utf-8";
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
		response.Close();
	}
}
