using Xunit;

namespace VELSAVEL.Tests
{
	public class ReportTests
	{
		[Fact]
		public void ReportsAreListedAndOpenWithTheServersFigures()
		{
			using (var phone = new Phone())
			{
				string transcript = phone.Run("tap 登入", "tap 報表分析", "tap 年度各月銷售分析", "back", "tap 前10大產品銷售分析");
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("==== 報表分析 ====\n- 年度各月銷售分析\n- 前10大產品銷售分析\n", screens[2]);
				Assert.Contains("==== 年度各月銷售分析 ====\n年度各月銷售分析\n月份 金額\n2026/01 156,000\n2026/02 116,000\n", screens[3]);
				Assert.Contains("2026/12 22,400\n", screens[3]);
				Assert.DoesNotContain("Loading", screens[3]);
				Assert.StartsWith("back\n==== 報表分析 ====", screens[4]);
				Assert.Contains("產品 金額\n筆記型電腦 160,000\n桌上型電腦 100,000\n液晶螢幕 96,000\n", screens[5]);
				// The header line doesn't end in 00, so exactly ten lines ending in 00 are the ten
				// product rows.
				Assert.Equal(10, System.Array.FindAll(Phone.Lines(screens[5]), l => l.EndsWith("00")).Length);
			}
		}
	}
}
