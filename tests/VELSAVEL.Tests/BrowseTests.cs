/*
 * Drives the customer-browsing screens through a scripted phone and checks its text transcript.
 * Each test walks from the login tap to a list, then filters, scans, opens details, follows
 * related records or goes back. Most tests cut the transcript at each "\n$ " prompt. The
 * StartsWith asserts show that screens[n] begins with the n-th command of the run, counted from
 * one, followed by what the phone showed after it.
 */
using Xunit;

namespace VELSAVEL.Tests
{
	public class BrowseTests
	{
		/// <summary>
		/// The taps that reach the customer filter screen. Tests hand it to Phone.Then to add their
		/// own steps after it.
		/// </summary>
		static readonly string[] Customers = { "tap 登入", "tap 基本資料", "tap 客戶資料" };

		[Fact]
		public void FunctionsAreListedWithTheirCountsAndOpenTheFilterScreen()
		{
			using (var phone = new Phone())
			{
				string forms = Phone.Last(phone.Run("tap 登入", "tap 電子表單"));
				Assert.Contains("- 請假單 (4)\n- 費用申請單\n", forms);

				string filter = Phone.Last(phone.Run(Customers));
				Assert.StartsWith("==== 客戶資料 ====", filter);
				Assert.Contains("群組： (例如類別、單據日期)\n主要： (例如編號、單據對象)\n次要： (例如名稱、單據金額)", filter);
				Assert.Contains("<查詢>", filter);
			}
		}

		[Fact]
		public void AQueryListsTheRowsThatHoldItsConditionsUnderTheirGroups()
		{
			using (var phone = new Phone())
			{
				string all = Phone.Last(phone.Run(Phone.Then(Customers, "tap 查詢")));
				// Each group opens with a heading row (a dash, two spaces and the group value),
				// and its rows follow as code#name.
				Assert.Contains("-  台中\n- C002#大同貿易\n-  台北\n- C001#範例商行\n- C004#北極星電子\n-  高雄\n- C003#南方實業", all);

				string taipei = Phone.Last(phone.Run(Phone.Then(Customers, "type 群組： 台北", "tap 查詢")));
				Assert.Contains("[過濾: ]\n-  台北\n- C001#範例商行\n- C004#北極星電子\n", taipei);
				Assert.DoesNotContain("C002", taipei);

				string none = Phone.Last(phone.Run(Phone.Then(Customers, "type 主要： ZZZ", "tap 查詢")));
				// The notification line is cut out first, so with ZZZ matching no main key only
				// the title and the empty filter box are left.
				Assert.Equal(new[] { "==== 客戶資料 ====", "[過濾: ]" }, Phone.Lines(none.Replace("(notification) 正航行動家: 推播啟用成功\n", "")));
			}
		}

		[Fact]
		public void TheFilterBoxShowsOnlyMatchingRowsAndATapOpensTheShownRecord()
		{
			using (var phone = new Phone())
			{
				// Runs: query, filter 北極, open the one row shown, back, clear the filter, then tap
				// the 台北 heading. screens[5] is the filtered list and screens[6] is the opened
				// detail.
				string transcript = phone.Run(Phone.Then(Customers, "tap 查詢", "type 過濾 北極", "tap 北極星", "back", "type 過濾", "tap 台北"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("[過濾: 北極]\n- C004#北極星電子\n(", screens[5]);
				Assert.Contains("==== 客戶資料明細 ====", screens[6]);
				Assert.Contains("客戶編號 C004", screens[6]);
				// screens[8] comes after the filter is emptied, so it shows every row again.
				Assert.Contains("- C001#範例商行", screens[8]);
				// A tap on the 台北 heading opens nothing, so the full list stays.
				Assert.Contains("[過濾: ]\n-  台中\n- C002#大同貿易", screens[9]);
			}
		}

		[Fact]
		public void ABarcodeScanFillsTheChosenConditionAndBackLeavesIt()
		{
			using (var phone = new Phone())
			{
				// screens[4] is the popup of conditions and screens[5] is the camera for the main
				// condition. The second camera, for the secondary condition, is left with back, so
				// screens[9] keeps C003 in main and the hint in secondary.
				string transcript = phone.Run(Phone.Then(Customers, "tap 掃描條件", "tap 主要條件", "scan C003", "tap 掃描條件", "tap 次要條件", "back", "tap 查詢"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("(popup) 群組條件\n(popup) 主要條件\n(popup) 次要條件\n(popup) 取消", screens[4]);
				Assert.Contains("(camera)", screens[5]);
				Assert.Contains("主要： C003\n次要： (例如名稱、單據金額)", screens[9]);
				Assert.Contains("-  高雄\n- C003#南方實業\n", Phone.Last(transcript));
				Assert.DoesNotContain("C001", Phone.Last(transcript));
			}
		}

		[Fact]
		public void ADetailHandsPhonesToTheDialerAndAddressesToTheMaps()
		{
			using (var phone = new Phone())
			{
				// screens[5] is C002's detail. The phone field goes to the dialer in screens[6],
				// the address goes to a maps link in screens[8], and the full name, in
				// screens[10], goes to neither.
				string transcript = phone.Run(Phone.Then(Customers, "tap 查詢", "tap C002", "tap 聯絡電話", "back", "tap 送貨地址", "back", "tap 客戶全稱"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("==== 客戶資料明細 ====\n-- 客戶資料 --\n客戶編號 C002\n客戶簡稱 大同貿易", screens[5]);
				Assert.Contains("(dialer) tel:04-2233-4455", screens[6]);
				// The address is percent-encoded in the link, so the expected text encodes it the
				// same way.
				Assert.Contains("(browser) http://maps.google.com/maps?q=" + System.Uri.EscapeDataString("台中市範例路200號"), screens[8]);
				Assert.DoesNotContain("(browser)", screens[10]);
				Assert.DoesNotContain("(dialer)", screens[10]);
			}
		}

		[Fact]
		public void TheDetailMenuOpensTheRelatedRecords()
		{
			using (var phone = new Phone())
			{
				// screens[6] is the detail's menu of related functions and screens[7] is the sales
				// list limited to C002's records. screens[8] is that list filtered to S0013, and
				// screens[9] is S0013's detail.
				string transcript = phone.Run(Phone.Then(Customers, "tap 查詢", "tap C002", "menu", "tap 銷貨憑單", "type 過濾 S0013", "tap S0013"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("(menu) 訂購憑單\n(menu) 銷貨憑單", screens[6]);
				Assert.StartsWith("tap 銷貨憑單\n==== 銷貨憑單 ====\n[過濾: ]\n-  2026/01/05\n- S0002#大同貿易\n", screens[7]);
				Assert.DoesNotContain("範例商行", screens[7]);
				Assert.Contains("[過濾: S0013]\n- S0013#大同貿易\n(", screens[8]);
				Assert.Contains("==== 銷貨憑單明細 ====", screens[9]);
				Assert.Contains("銷貨單號 S0013\n銷貨日期 2026/07/16", screens[9]);
			}
		}

		[Fact]
		public void BackOnAnEarlierListOrDetailItsOwnRecordsOpen()
		{
			using (var phone = new Phone())
			{
				// From C002 it opens sale S0002, then S0002's customers (screens[10], only C002).
				// Two backs return to C002's sales list, where S0013 opens (screens[13]). Two more
				// backs reach C002's detail, whose menu (screens[16]) still opens C002's orders.
				string transcript = phone.Run(Phone.Then(Customers, "tap 查詢", "tap C002", "menu", "tap 銷貨憑單", "tap S0002", "menu", "tap 客戶資料", "back", "back", "tap S0013", "back", "back", "menu", "tap 訂購憑單"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("==== 客戶資料 ====\n[過濾: ]\n-  台中\n- C002#大同貿易\n", screens[10]);
				Assert.Contains("銷貨單號 S0013", screens[13]);
				Assert.Contains("(menu) 訂購憑單\n(menu) 銷貨憑單", screens[16]);
				Assert.Contains("==== 訂購憑單 ====\n[過濾: ]\n-  2026/11/07\n- O0002#大同貿易\n(", Phone.Last(transcript));
			}
		}
	}
}
