using Xunit;

namespace VELSAVEL.Tests
{
	public class FlowTests
	{
		/// <summary>
		/// Log in and open the sign-off list; each test adds its own commands through Phone.Then.
		/// </summary>
		static readonly string[] Forms = { "tap 登入", "tap 簽核表單" };

		[Fact]
		public void TheWaitingFormsAreListedByDateAndFiltered()
		{
			using (var phone = new Phone())
			{
				string transcript = phone.Run(Phone.Then(Forms, "type 過濾 陳", "type 過濾", "tap L0003"));
				string[] screens = transcript.Split("\n$ ");
				// Each date heads its forms, and the trailing "(" checks that L0003 is the last
				// form before the line that follows.
				Assert.Contains("[過濾: ]\n-  2026/12/01\n- 李小華#請假單 L0001\n- 陳志明#請假單 L0002\n-  2026/12/03\n- 李小華#請假單 L0003\n(", screens[2]);
				Assert.DoesNotContain("L0004", screens[2]);
				Assert.Contains("[過濾: 陳]\n- 陳志明#請假單 L0002\n(", screens[3]);
				// An empty filter lists every form again.
				Assert.Contains("- 李小華#請假單 L0003", screens[4]);
				Assert.Contains("==== 簽核表單明細 ====\n-- 請假單 --\n表單編號 L0003\n申請人 李小華\n假別 事假", screens[5]);
				Assert.Contains("<同意>\n<駁回>", screens[5]);
			}
		}

		[Fact]
		public void ApprovingSendsTheOpinionAndTheFormLeavesTheList()
		{
			using (var phone = new Phone())
			{
				// L0001 is approved without an opinion, then tapped again from the list that
				// approval returned to, so the second 確定 shows 同意失敗; the last commands open L0002
				// from the leave-form query.
				string transcript = phone.Run(Phone.Then(Forms, "tap L0002", "tap 同意", "type 輸入意見內容 早日康復 & \"保重\" #1", "tap 確定", "home", "tap 簽核表單", "tap L0001", "tap 同意", "tap 確定", "tap L0001", "tap 同意", "tap 確定",
					"home", "tap 電子表單", "tap 請假單", "tap 查詢", "tap L0002"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("[訊息]\n簽核同意確認\n[輸入意見內容: ]\n<確定>\n<取消>", screens[4]);
				Assert.Contains("(toast) 同意成功", screens[6]);
				Assert.StartsWith("tap 確定\n==== 簽核表單 ====", screens[6]);
				Assert.DoesNotContain("L0002", screens[8]);
				Assert.Contains("(toast) 同意成功", screens[11]);
				Assert.Contains("(toast) 同意失敗", screens[14]);
				Assert.Contains("表單編號 L0002\n", Phone.Last(transcript));
				// The opinion is kept after 同意： with &, quotes and # unchanged.
				Assert.Contains("簽核意見 同意：早日康復 & \"保重\" #1\n", Phone.Last(transcript));
			}
		}

		[Fact]
		public void OfTwoFormsShownAlikeTheTappedOneOpens()
		{
			using (var phone = new Phone(false))
			{
				phone.Settings(phone.Url, "b02", "b02pass");
				// Two rows read alike: "tap #2" opens the second, O0005, and the plain tap opens
				// the first, O0003.
				string[] screens = phone.Run("tap 登入", "tap 簽核表單", "tap #2 王大明#訂購憑單", "back", "tap 王大明#訂購憑單").Split("\n$ ");
				Assert.Contains("-  2026/12/08\n- 王大明#訂購憑單\n-  2026/12/10\n- 王大明#訂購憑單\n", screens[2]);
				Assert.Contains("訂單單號 O0005", screens[3]);
				Assert.Contains("訂單單號 O0003", screens[5]);
			}
		}

		[Fact]
		public void RejectingSendsTheOpinionAndTheFormLeavesTheList()
		{
			using (var phone = new Phone())
			{
				string transcript = phone.Run(Phone.Then(Forms, "tap L0003", "tap 駁回", "type 輸入意見內容 日期衝突", "tap 確定", "tap L0003", "tap 駁回", "tap 確定", "home", "tap 簽核表單"));
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("[訊息]\n簽核駁回確認\n", screens[4]);
				Assert.Contains("(toast) 駁回成功", screens[6]);
				Assert.Contains("(toast) 駁回失敗", screens[9]);
				Assert.Contains("- 李小華#請假單 L0001\n- 陳志明#請假單 L0002\n(", Phone.Last(transcript));
				Assert.DoesNotContain("L0003", Phone.Last(transcript));
			}
		}

		[Fact]
		public void CancelClosesTheDialogAndLeavesTheForm()
		{
			using (var phone = new Phone())
			{
				string transcript = phone.Run(Phone.Then(Forms, "tap L0001", "tap 同意", "tap 取消", "back", "home", "tap 簽核表單"));
				string[] screens = transcript.Split("\n$ ");
				Assert.StartsWith("tap 取消\n==== 簽核表單明細 ====", screens[5]);
				Assert.DoesNotContain("[訊息]", screens[5]);
				Assert.DoesNotContain("(toast)", screens[5]);
				Assert.Contains("- 李小華#請假單 L0001", Phone.Last(transcript));
			}
		}
	}
}
