using System.Linq;
using System.Net.Http;
using Xunit;

namespace VELSAVEL.Tests
{
	// WebService's calls as the app makes them, against the MotorWeb stand-in.
	public class WebServiceTests
	{
		[Fact]
		public void DataCallsAnswerFromTheServersData()
		{
			using (var phone = new Phone(false))
			{
				string url = phone.Url;
				string guid = WebService.CheckLoginData(url, "a01", "PASSWORD", "07", "token");
				Assert.Equal(string.Empty, WebService.GetMessage());
				// The session is a 36-character string, the length of a hyphenated GUID.
				Assert.Equal(36, guid.Length);

				var basics = WebService.GetFuncList(url, guid, 1);
				Assert.Equal(new[] { "客戶資料:4", "產品基本資料:12" }, basics.Select(f => f.FuncName + ":" + f.Count));
				Assert.Equal(20, WebService.GetFuncTagCounts(url, guid, 2, "CHIStock.Sale"));
				Assert.Equal(new[] { "C002", "C001", "C004", "C003" }, WebService.GetFuncData(url, guid, 2, "CHIComm.Customer").Select(d => d.ID));
				// The group 台北 and the text 北極 leave only C004.
				var taipei = WebService.GetFuncData2(url, guid, 2, "CHIComm.Customer", "台北", "", "北極");
				Assert.Equal("C004|北極星電子|台北", string.Join("|", taipei.Select(d => d.MainTag + "|" + d.SubTag + "|" + d.GroupBy)));

				var detail = WebService.GetFuncDetail(url, guid, 2, "CHIComm.Customer", "C002");
				Assert.Equal("客戶資料", (string)detail["title"]);
				Assert.Equal("04-2233-4455", (string)detail["sections"][0]["elements"][4]["value"]);
				// GetRelationFuncName and GetRelationCount take no arguments and answer for the
				// detail fetched just before; the 5 beside 銷貨憑單 matches the five sales GetRelaData
				// gives for C002.
				Assert.Equal("[\"訂購憑單\", \"銷貨憑單\"]", WebService.GetRelationFuncName().ToString());
				Assert.Equal("[1, 5]", WebService.GetRelationCount().ToString());
				Assert.Equal(5, WebService.GetRelaData(url, guid, 2, "CHIStock.Sale", 2, "CHIComm.Customer", "C002").Count);

				var reports = WebService.GetReportList(url, guid, 8);
				Assert.Equal(new[] { "CHIYearSales", "CHITop10Product" }, reports.Select(r => r.FuncTag));
				string page = WebService.GetReportUrl(url, guid, 2, "CHIYearSales");
				Assert.StartsWith(url + "/Reports/CHIYearSales", page);
				// The page URL works on its own: a plain GET returns the report's HTML table.
				Assert.Contains("<td>2026/01</td><td>156,000</td>", new HttpClient().GetStringAsync(page).Result);
			}
		}

		[Fact]
		public void WorkflowCallsAnswerOnlyFormsStillWaiting()
		{
			using (var phone = new Phone(false))
			{
				string url = phone.Url;
				// An empty push token is accepted.
				string guid = WebService.CheckLoginData(url, "a01", "PASSWORD", "07", "");
				Assert.Equal(new[] { "L0001", "L0002", "L0003" }, WebService.GetMyFlowList(url, guid).Select(f => f.BillID));
				Assert.Equal("請假單", (string)WebService.GetFlowDetail(url, guid, 1, "EForm.Leave", "L0002")["title"]);

				Assert.True(WebService.WorkflowAgree(url, guid, 1, "EForm.Leave", "L0002", "同意"));
				Assert.True(WebService.WorkflowUnAgree(url, guid, 1, "EForm.Leave", "L0003", "駁回"));
				// Approving and rejecting both take a form off the waiting list.
				Assert.Equal(new[] { "L0001" }, WebService.GetMyFlowList(url, guid).Select(f => f.BillID));
				// A form that is no longer waiting can't be approved again, and the message names
				// it.
				Assert.False(WebService.WorkflowAgree(url, guid, 1, "EForm.Leave", "L0002", "再一次"));
				Assert.Contains("L0002", WebService.GetMessage());
				// L0004 is not in a01's list, so it can't be rejected.
				Assert.False(WebService.WorkflowUnAgree(url, guid, 1, "EForm.Leave", "L0004", "不是我的"));
			}
		}

		[Fact]
		public void ErrorsLeaveEmptyAnswersAndAMessage()
		{
			using (var phone = new Phone(false))
			{
				string url = phone.Url;
				Assert.Equal(string.Empty, WebService.CheckLoginData(url, "a01", "wrong", "07", ""));
				Assert.Equal("帳號、密碼或公司代號錯誤", WebService.GetMessage());
				// Company 99 fails the same way as a wrong password.
				Assert.Equal(string.Empty, WebService.CheckLoginData(url, "a01", "PASSWORD", "99", ""));

				// An unknown session fails as a timed-out one: an empty list and the 逾時 message.
				Assert.Empty(WebService.GetFuncList(url, "no-such-session", 1));
				Assert.Equal("連線已逾時，請重新登入", WebService.GetMessage());
				Assert.Equal(-1, WebService.GetFuncTagCounts(url, "no-such-session", 2, "CHIStock.Sale"));
				Assert.Empty(WebService.GetMyFlowList(url, "no-such-session"));
				Assert.Equal("連線已逾時，請重新登入", WebService.GetMessage());

				// Nothing listens on a fresh free port, so the call can't connect.
				Assert.Equal(string.Empty, WebService.CheckLoginData("http://127.0.0.1:" + Phone.FreePort() + "/MotorWeb", "a01", "PASSWORD", "07", ""));
				Assert.Equal("無法建立連線", WebService.GetMessage());
			}
		}
	}
}
