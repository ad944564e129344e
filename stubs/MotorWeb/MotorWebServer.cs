// Stands in for the MotorWeb ERP web services (AndroidService.asmx, AppWebService.asmx) and their report pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MotorWeb
{
	public class MotorWebServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly JObject data;
		readonly Dictionary<string, JObject> sessions = new Dictionary<string, JObject>();
		readonly object gate = new object();

		public MotorWebServer(int port, string dataFile)
		{
			data = JObject.Parse(File.ReadAllText(dataFile));
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Listen) { IsBackground = true }.Start();
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
			using (new MotorWebServer(port, Path.Combine(AppContext.BaseDirectory, "data.json")))
			{
				Console.WriteLine("MotorWeb stand-in on http://127.0.0.1:" + port + "/MotorWeb (Ctrl+C stops it)");
				Thread.Sleep(Timeout.Infinite);
			}
		}

		public void Dispose()
		{
			listener.Close();
		}

		void Listen()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => Serve(context));
			}
		}

		void Serve(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			string rawQuery = context.Request.RawUrl.Contains("?") ? context.Request.RawUrl.Substring(context.Request.RawUrl.IndexOf('?') + 1) : string.Empty;
			var query = HttpUtility.ParseQueryString(rawQuery, Encoding.UTF8);
			var posted = context.Request.HttpMethod == "POST" ? JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd()) : new JObject();
			Func<string, string> arg = name => (posted[name] != null ? (string)posted[name] : Literal(query[name])) ?? string.Empty;
			string body, type = "application/json; charset=utf-8";
			int status = 200;
			int services = path.IndexOf("/Services/", StringComparison.OrdinalIgnoreCase);
			int reports = path.IndexOf("/Reports/", StringComparison.OrdinalIgnoreCase);
			lock (gate)
			{
				if (services >= 0 && (path.Contains("/AndroidService.asmx/") || path.Contains("/AppWebService.asmx/")))
				{
					string site = "http://" + context.Request.Url.Authority + path.Substring(0, services);
					JToken answer = null;
					try
					{
						answer = Answer(path.Substring(path.LastIndexOf('/') + 1), arg, site);
					}
					catch (JsonReaderException)
					{
					}
					string text = answer == null ? null : answer.Type == JTokenType.String ? "\"" + answer + "\"" : answer.ToString(Formatting.None);
					// A failed call is answered here with plain text under a JSON content type.
					// ASP.NET's JSON script services answer a 500 with a JSON object whose Message
					// names the error.
					body = text == null ? "Unknown web method or a parameter that is not JSON" : "{\"d\": " + JsonConvert.ToString(text) + "}\r\n";
					status = text == null ? 500 : 200;
				}
				else if (reports >= 0)
				{
					body = Report(Path.GetFileNameWithoutExtension(path), arg("SessionGuid"));
					type = "text/html; charset=utf-8";
				}
				else
				{
					body = "Not found";
					status = 404;
				}
			}
			var bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = type;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		// A query value as the app writes it: a JSON string in double quotes, or a bare number.
		static string Literal(string value)
		{
			return value != null && value.StartsWith("\"") ? JsonConvert.DeserializeObject<string>(value, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) : value;
		}

		static JObject Failed(string message)
		{
			return new JObject { ["ServiceResult"] = 0, ["Message"] = message };
		}

		static JObject Succeeded(string name, JToken value)
		{
			return new JObject { ["ServiceResult"] = 1, [name] = value };
		}

		JToken Answer(string method, Func<string, string> arg, string site)
		{
			if (method == "Login")
			{
				var user = data["Users"].FirstOrDefault(u => (string)u["UserID"] == arg("UserID") && (string)u["Password"] == arg("Password") && (string)u["CompanyID"] == arg("CompanyID"));
				if (user == null)
					return Failed("帳號、密碼或公司代號錯誤");
				string guid = Guid.NewGuid().ToString();
				sessions[guid] = new JObject { ["User"] = user, ["TokenKey"] = arg("TokenKey") };
				Console.WriteLine("Login " + user["UserID"] + " TokenKey " + arg("TokenKey"));
				return Succeeded("SessionGuid", guid);
			}
			JObject session;
			if (!sessions.TryGetValue(arg("SessionGuid"), out session))
				return method == "GetRptUrl" ? (JToken)string.Empty : Failed("連線已逾時，請重新登入");
			string userId = (string)session["User"]["UserID"];
			string funcTag = arg("FuncTag");
			switch (method)
			{
				case "GetFuncSettings":
					return Succeeded("Result", new JArray(data["Functions"].Where(f => (string)f["AppFunctionType"] == arg("AppFunctionType")).Select(Summary)));
				case "GetRptSettings":
					return Succeeded("Result", new JArray(data["Reports"].Select(Summary)));
				case "GetCounts":
					return Function(funcTag) == null ? Failed("查無功能 " + funcTag) : Succeeded("Counts", Records(funcTag).Count());
				case "GetFormList":
					return Succeeded("Result", Rows(funcTag, Records(funcTag)));
				case "GetFormList2":
					var function = Function(funcTag);
					var found = function == null ? Enumerable.Empty<JObject>() : Records(funcTag).Where(r =>
						Field(r, function, "GroupBy").Contains(arg("FilterGroupBy")) && Field(r, function, "MainTag").Contains(arg("FilterMainTag")) && Field(r, function, "SubTag").Contains(arg("FilterSubTag")));
					return Succeeded("Result", Rows(funcTag, found.Take(500)));
				case "DoMove":
					var record = Record(funcTag, arg("BillID"));
					if (record == null)
						return Failed("查無資料 " + arg("BillID"));
					var relations = data["Relations"].Where(r => (string)r["From"] == funcTag).ToList();
					var answer = Succeeded("Result", Form(funcTag, record));
					answer["RelationFuncTag"] = new JArray(relations.Select(r => r["To"]));
					answer["RelationFuncName"] = new JArray(relations.Select(r => Function((string)r["To"])["FuncName"]));
					answer["RelationSystemType"] = new JArray(relations.Select(r => Function((string)r["To"])["SystemType"]));
					answer["RelationFuncCount"] = new JArray(relations.Select(r => Related(r, record).Count()));
					return answer;
				case "GetRelationFormList":
					var from = Record(arg("FilterFuncTag"), arg("FilterBillID"));
					var relation = data["Relations"].FirstOrDefault(r => (string)r["From"] == arg("FilterFuncTag") && (string)r["To"] == funcTag);
					return Succeeded("Result", Rows(funcTag, from == null || relation == null ? Enumerable.Empty<JObject>() : Related(relation, from)));
				case "GetWorkflowStatusDataForMobile":
					return Succeeded("Result", new JArray(Waiting(userId).OrderBy(f => (string)f["BillDate"]).Select(f => new JObject {
						["FuncTag"] = f["FuncTag"], ["BillID"] = f["BillID"], ["BillName"] = f["BillName"] ?? Function((string)f["FuncTag"])["FuncName"] + " " + f["BillID"],
						["BillDate"] = f["BillDate"], ["ProposerID"] = f["ProposerID"], ["ProposerName"] = f["ProposerName"],
						["SystemType"] = Function((string)f["FuncTag"])["SystemType"], ["IsAgent"] = -1 })));
				case "DoFlowMove":
					var form = Record(funcTag, arg("BillID"));
					return form == null ? Failed("查無表單 " + arg("BillID")) : Succeeded("Result", Form(funcTag, form));
				case "WorkflowAgree":
				case "WorkflowUnAgree":
					var flow = Waiting(userId).FirstOrDefault(f => (string)f["FuncTag"] == funcTag && (string)f["BillID"] == arg("BillID"));
					if (flow == null)
						return Failed("表單 " + arg("BillID") + " 不在待簽清單");
					flow["Answer"] = method == "WorkflowAgree" ? "同意" : "駁回";
					Record(funcTag, arg("BillID"))["簽核意見"] = flow["Answer"] + "：" + arg("Opinion");
					return new JObject { ["ServiceResult"] = 1 };
				case "GetRptUrl":
					return site + "/Reports/" + funcTag + ".aspx?SessionGuid=" + arg("SessionGuid");
				default:
					return null;
			}
		}

		JToken Summary(JToken function)
		{
			return new JObject { ["FuncTag"] = function["FuncTag"], ["FuncName"] = function["FuncName"], ["SystemType"] = function["SystemType"],
				["Count"] = function["Source"] != null ? 0 : Records((string)function["FuncTag"]).Count() };
		}

		JToken Function(string funcTag)
		{
			return data["Functions"].FirstOrDefault(f => (string)f["FuncTag"] == funcTag);
		}

		IEnumerable<JObject> Records(string funcTag)
		{
			var records = data["Records"][funcTag];
			return records == null ? Enumerable.Empty<JObject>() : records.Cast<JObject>();
		}

		static string Field(JObject record, JToken function, string part)
		{
			return (string)record[(string)function[part]] ?? string.Empty;
		}

		JObject Record(string funcTag, string id)
		{
			var function = Function(funcTag);
			return function == null ? null : Records(funcTag).FirstOrDefault(r => Field(r, function, "MainTag") == id);
		}

		IEnumerable<JObject> Related(JToken relation, JObject from)
		{
			string key = (string)relation["Key"];
			return Records((string)relation["To"]).Where(r => (string)r[key] == (string)from[key]);
		}

		JArray Rows(string funcTag, IEnumerable<JObject> records)
		{
			var function = Function(funcTag);
			return new JArray(records.OrderBy(r => Field(r, function, "GroupBy"), StringComparer.Ordinal).Select(r => new JObject {
				["FuncTag"] = funcTag, ["ID"] = Field(r, function, "MainTag"), ["MainTag"] = Field(r, function, "MainTag"),
				["SubTag"] = Field(r, function, "SubTag"), ["GroupBy"] = Field(r, function, "GroupBy") }));
		}

		// A record as MonoDroid.Dialog's JSON: one section of caption and value rows.
		JObject Form(string funcTag, JObject record)
		{
			string name = (string)Function(funcTag)["FuncName"];
			return new JObject { ["title"] = name, ["sections"] = new JArray(new JObject { ["header"] = name, ["elements"] = new JArray(
				record.Properties().Select(p => new JObject { ["type"] = "string", ["caption"] = p.Name, ["value"] = p.Value })) }) };
		}

		IEnumerable<JToken> Waiting(string userId)
		{
			return data["Flows"].Where(f => (string)f["Approver"] == userId && f["Answer"] == null);
		}

		// A report page: the sums of one field of its source's records, by a key (the first Length characters), or the Top ones.
		string Report(string funcTag, string sessionGuid)
		{
			var report = data["Reports"].FirstOrDefault(r => (string)r["FuncTag"] == funcTag);
			if (report == null || !sessions.ContainsKey(sessionGuid))
				return "<html><body><h1>無法顯示報表</h1></body></html>";
			int length = (int?)report["Length"] ?? int.MaxValue;
			string by = (string)report["By"], sum = (string)report["Sum"];
			var totals = Records((string)report["Source"]).GroupBy(r => ((string)r[by]).Substring(0, Math.Min(length, ((string)r[by]).Length)))
				.Select(g => new { Key = g.Key, Total = g.Sum(r => decimal.Parse((string)r[sum])) });
			totals = report["Top"] == null ? totals.OrderBy(t => t.Key, StringComparer.Ordinal) : totals.OrderByDescending(t => t.Total).Take((int)report["Top"]);
			var html = new StringBuilder("<html><head><title>" + report["FuncName"] + "</title></head><body><h1>" + report["FuncName"] + "</h1><table>");
			html.Append("<tr><th>" + report["Header"] + "</th><th>" + sum + "</th></tr>");
			foreach (var total in totals)
				html.Append("<tr><td>" + WebUtility.HtmlEncode(total.Key) + "</td><td>" + total.Total.ToString("#,0") + "</td></tr>");
			return html.Append("</table></body></html>").ToString();
		}
	}
}
