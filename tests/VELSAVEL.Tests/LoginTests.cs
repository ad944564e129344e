/*
 * Covers the login screen and its settings: the defaults shown when no file is saved, saving them
 * to ParaDB.xml under HOME, keeping them across app restarts, and the toasts of a failed login.
 * Phone(false) writes no settings file, so the app's defaults show, while Phone() writes a01 with
 * password-keep on.
 */
using System.IO;
using Xunit;

namespace VELSAVEL.Tests
{
	public class LoginTests
	{
		[Fact]
		public void StartShowsTheLoginScreenAndItsSettingsMenu()
		{
			using (var phone = new Phone(false))
			{
				string transcript = phone.Run("menu");
				// Only the start-up screen, with the push-registration notification taken out, as
				// that also prints at start-up.
				string first = transcript.Substring(0, transcript.IndexOf("$ menu"));
				Assert.Equal(new[] { "==== 正航行動家 ====", "[image Title]", "-- 連線身分 --", "帳號： a01", "密碼： ********", "<登入>" },
					Phone.Lines(first.Replace("(notification) 正航行動家: 推播啟用成功\n", "")));
				Assert.Contains("(menu) 參數設定", Phone.Last(transcript));
			}
		}

		[Fact]
		public void SettingsAreSavedShownAtLoginAndKeptAcrossARestart()
		{
			using (var phone = new Phone(false))
			{
				string transcript = phone.Run("menu", "tap 參數設定");
				Assert.Contains("==== 參數設定 ====", Phone.Last(transcript));
				Assert.Contains("主機： http://demo.example/MotorWeb", Phone.Last(transcript));
				Assert.Contains("密碼自動帶入： [ON]", Phone.Last(transcript));

				// Turning 密碼自動帶入 off and saving returns to login with an empty password.
				transcript = phone.Run("menu", "tap 參數設定", "type 主機： " + phone.Url, "type 帳號： b02", "type 密碼： b02pass", "tap 密碼自動帶入", "tap 存檔");
				string login = Phone.Last(transcript);
				Assert.Contains("==== 正航行動家 ====", login);
				Assert.Contains("帳號： b02", login);
				Assert.Contains("密碼： (輸入連線密碼)", login);
				string saved = File.ReadAllText(Path.Combine(phone.Home, "ParaDB.xml"));
				Assert.Contains("<Server>" + phone.Url + "</Server>", saved);
				Assert.Contains("<PassKeep>false</PassKeep>", saved);

				// A new process still shows [OFF], so the setting came from ParaDB.xml; turning it
				// back on and saving shows seven stars, the length of b02pass, before the password
				// is typed.
				transcript = phone.Run("menu", "tap 參數設定", "tap 密碼自動帶入", "tap 存檔", "type 密碼： b02pass", "tap 登入");
				Assert.Contains("主機： " + phone.Url, transcript);
				Assert.Contains("密碼自動帶入： [OFF]", transcript);
				Assert.Contains("密碼： *******", Phone.Last(transcript.Substring(0, transcript.LastIndexOf("$ type"))));
				Assert.Contains("==== 主要選單 ====", Phone.Last(transcript));
			}
		}

		[Fact]
		public void LoginOpensTheHomeScreen()
		{
			using (var phone = new Phone())
			{
				string home = Phone.Last(phone.Run("tap 登入"));
				Assert.Contains("==== 主要選單 ====", home);
				foreach (var tile in new[] { "我的選單", "基本資料", "單據資料", "電子表單", "簽核表單", "報表分析" })
					Assert.Contains("] " + tile, home);
				// Back on the home screen closes the app.
				Assert.Contains("(the app is closed)", Phone.Last(phone.Run("tap 登入", "back")));
				Assert.Contains("==== 主要選單 ====", Phone.Last(phone.Run("type 帳號： c03", "type 密碼： pa&ss#03", "tap 登入")));
			}
		}

		[Fact]
		public void AFailedLoginStaysOnTheLoginScreenWithTheReason()
		{
			using (var phone = new Phone())
			{
				string screen = Phone.Last(phone.Run("type 密碼： wrong", "tap 登入"));
				Assert.Contains("==== 正航行動家 ====", screen);
				Assert.Contains("(toast) 帳號、密碼或公司代號錯誤", screen);

				// The freshly found free port has no listener, so the login cannot connect.
				phone.Settings("http://127.0.0.1:" + Phone.FreePort() + "/MotorWeb", "a01", "PASSWORD");
				screen = Phone.Last(phone.Run("tap 登入"));
				Assert.Contains("<登入>", screen);
				Assert.Contains("(toast) 無法建立連線", screen);
			}
		}
	}
}
