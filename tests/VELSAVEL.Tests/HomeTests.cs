using Xunit;

namespace VELSAVEL.Tests
{
	public class HomeTests
	{
		[Fact]
		public void EachTileOfTheGridShowsItsScreenInPlaceOfTheGrid()
		{
			using (var phone = new Phone())
			{
				var tiles = new[] { new[] { "我的選單", "客戶資料" }, new[] { "基本資料", "客戶資料 (4)" }, new[] { "單據資料", "銷貨憑單 (20)" },
					new[] { "電子表單", "請假單 (4)" }, new[] { "簽核表單", "李小華#請假單 L0001" }, new[] { "報表分析", "年度各月銷售分析" } };
				foreach (var tile in tiles)
				{
					string screen = Phone.Last(phone.Run("tap 登入", "tap " + tile[0]));
					Assert.StartsWith("==== " + tile[0] + " ====", screen);
					Assert.Contains(tile[1], screen);
					Assert.DoesNotContain("ic_action_star", screen);
				}
			}
		}

		[Fact]
		public void TheDrawerListsTheScreensAndReloginReturnsToLogin()
		{
			using (var phone = new Phone())
			{
				string transcript = phone.Run("tap 登入", "home");
				string drawer = Phone.Last(transcript);
				Assert.Contains("==== 正航行動家 ====", drawer);
				// Nine drawer entries, with the current screen, 主要選單, marked "*" and the rest "-".
				Assert.Equal(9, System.Array.FindAll(Phone.Lines(drawer), l => l.StartsWith("- [image") || l.StartsWith("* [image")).Length);
				Assert.Contains("* [image home] 主要選單", drawer);

				string screen = Phone.Last(phone.Run("tap 登入", "home", "tap 單據資料"));
				Assert.StartsWith("==== 單據資料 ====", screen);
				Assert.Contains("- 訂購憑單 (5)", screen);
				Assert.DoesNotContain("重新登入", screen);

				// A second "home" closes the drawer and leaves the home grid showing.
				screen = Phone.Last(phone.Run("tap 登入", "home", "home"));
				Assert.StartsWith("==== 主要選單 ====", screen);

				transcript = phone.Run("tap 登入", "home", "tap 重新登入", "back");
				// The screen before "back" is the login screen, and back from there closes the
				// app.
				Assert.Contains("<登入>", Phone.Last(transcript.Substring(0, transcript.LastIndexOf("$ back"))));
				Assert.Contains("(the app is closed)", Phone.Last(transcript));
			}
		}

		[Fact]
		public void AboutShowsTheCompanyAndItsOffices()
		{
			using (var phone = new Phone())
			{
				string about = Phone.Last(phone.Run("tap 登入", "home", "tap 關於正航"));
				Assert.StartsWith("==== 關於正航 ====", about);
				Assert.Contains("[image Treasure]", about);
				Assert.Contains("-- 正航行動家 --\nVersion: 2.1", about);
				Assert.Contains("-- 台中分公司 --\n地址 範例市範例區範例路2號2樓\n電話 00-0000-0002", about);
				Assert.Contains("為企業電腦化之領導供應商", about);
			}
		}
	}
}
