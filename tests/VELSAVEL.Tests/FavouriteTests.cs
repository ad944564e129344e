/*
 * Checks the user's own function list on a scripted phone: which rows open something, how rows are
 * added, renamed and deleted, and that the list is written to FavouriteDB.xml under the phone's
 * Home folder and shown again on a later run. Transcripts are cut at each "\n$ " as in the browse
 * tests, so screens[n] follows the n-th command.
 */
using System.IO;
using Xunit;

namespace VELSAVEL.Tests
{
	public class FavouriteTests
	{
		static readonly string[] Mine = { "tap 登入", "tap 我的選單" };

		[Fact]
		public void TheFirstListOpensDataAndReportsButNotTheWelcome()
		{
			using (var phone = new Phone())
			{
				// screens[2] is the list. Tapping the welcome row leaves it (screens[3]), the
				// order row opens its filter screen (screens[4]), and after back the monthly sales
				// report shows its January total (screens[6]).
				string transcript = phone.Run(Phone.Then(Mine, "tap 歡迎使用正航行動家", "tap 訂購憑單", "back", "tap 年度各月銷售分析"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("- [image interface_icon] 歡迎使用正航行動家\n- [image basic] 客戶資料\n- [image basic] 產品基本資料\n"
					+ "- [image Briefcase_icon] 訂購憑單\n- [image Briefcase_icon] 銷貨憑單\n- [image Chart_icon] 年度各月銷售分析\n- [image Chart_icon] 前10大產品銷售分析\n", screens[2]);
				Assert.StartsWith("tap 歡迎使用正航行動家\n==== 我的選單 ====", screens[3]);
				Assert.Contains("==== 訂購憑單 ====\n<掃描條件>", screens[4]);
				Assert.Contains("2026/01 156,000", screens[6]);
			}
		}

		[Fact]
		public void AnAddedFunctionIsSavedAndOpensLikeTheOthers()
		{
			using (var phone = new Phone())
			{
				// Menu then 新增選單 opens an empty editor (screens[4]). Its menu picks a category
				// (screens[5]), whose function list (screens[6]) fills the content (screens[7]).
				// 儲存 adds the row (screens[8]), which then opens and is queried.
				string transcript = phone.Run(Phone.Then(Mine, "menu", "tap 新增選單", "menu", "tap 電子表單", "tap 請假單", "tap 儲存", "tap 請假單", "tap 查詢"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("==== 選單內容 ====\n-- 自訂選單 --\n內容： \n", screens[4]);
				Assert.Contains("(menu) 基本資料\n(menu) 單據資料\n(menu) 電子表單\n(menu) 報表分析", screens[5]);
				Assert.Contains("==== 電子表單 ====\n請假單\n費用申請單", screens[6]);
				Assert.Contains("內容： 請假單\n", screens[7]);
				Assert.Contains("- [image flow] 請假單\n", screens[8]);
				Assert.Contains("- L0001#李小華", Phone.Last(transcript));
				// The saved row must also reach FavouriteDB.xml in the phone's Home folder, under
				// its function tag.
				Assert.Contains("<FuncTag>EForm.Leave</FuncTag>", File.ReadAllText(Path.Combine(phone.Home, "FavouriteDB.xml")));
			}
		}

		[Fact]
		public void InModifyModeARowIsRenamedOrDeletedAndTheListOutlivesARestart()
		{
			using (var phone = new Phone())
			{
				// In modify mode (screens[4]), tapping 銷貨憑單 opens its editor, where it is renamed
				// and saved (screens[7]). Tapping 產品基本資料 then 刪除 removes that row (screens[9]).
				// 修改/取消 again returns to the normal list (screens[11]), where the renamed row
				// opens under its new name.
				string transcript = phone.Run(Phone.Then(Mine, "menu", "tap 修改/取消", "tap 銷貨憑單", "type 內容： 本月銷貨", "tap 儲存", "tap 產品基本資料", "tap 刪除", "menu", "tap 修改/取消", "tap 本月銷貨"));
				string[] screens = transcript.Split("\n$ ");
				Assert.StartsWith("tap 修改/取消\n==== 我的選單(修改) ====", screens[4]);
				Assert.Contains("==== 選單內容 ====\n-- 自訂選單 --\n內容： 銷貨憑單", screens[5]);
				Assert.Contains("- [image Briefcase_icon] 訂購憑單\n- [image Briefcase_icon] 本月銷貨\n", screens[7]);
				Assert.Contains("- [image basic] 客戶資料\n- [image Briefcase_icon] 訂購憑單\n", screens[9]);
				Assert.StartsWith("tap 修改/取消\n==== 我的選單 ====", screens[11]);
				Assert.Contains("==== 本月銷貨 ====\n<掃描條件>", screens[12]);

				// A second run on the same phone must show the renamed row and not the deleted
				// one, so the edits were kept past the first run.
				string restarted = Phone.Last(phone.Run(Mine));
				Assert.Contains("- [image interface_icon] 歡迎使用正航行動家\n- [image basic] 客戶資料\n- [image Briefcase_icon] 訂購憑單\n- [image Briefcase_icon] 本月銷貨\n", restarted);
				Assert.DoesNotContain("產品基本資料", restarted);
			}
		}
	}
}
