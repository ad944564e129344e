/*
 * Checks push registration at start-up and what the app does with a pushed message.
 */
using System;
using System.IO;
using Xunit;

namespace VELSAVEL.Tests
{
	public class PushTests
	{
		[Fact]
		public void RegistrationIsNotifiedAndItsIdGoesWithTheNextLogin()
		{
			var log = new StringWriter();
			var console = Console.Out;
			Console.SetOut(log);
			try
			{
				using (var phone = new Phone())
				{
					string transcript = phone.Run("tap 登入");
					// The notification appears before the first command.
					Assert.Contains("(notification) 正航行動家: 推播啟用成功", transcript.Substring(0, transcript.IndexOf("$ ")));
					Assert.Matches("Login a01 TokenKey APA91[0-9a-f]{32}", log.ToString());
				}
			}
			finally
			{
				Console.SetOut(console);
			}
		}

		[Fact]
		public void AMessageIsKeptAndNotifiedAndItsNotificationOpensTheLogin()
		{
			using (var phone = new Phone())
			{
				string transcript = phone.Run("tap 登入", "push message=開會通知 sender=erp", "tap 推播通知");
				string[] screens = transcript.Split("\n$ ");
				Assert.Contains("(notification) 正航行動家: 推播通知: 開會通知", screens[2]);
				Assert.DoesNotContain("推播啟用成功", screens[2]);
				Assert.Contains("==== 正航行動家 ====\n[image Title]", screens[3]);
				Assert.DoesNotContain("推播通知: 開會通知", screens[3]);
				string kept = File.ReadAllText(Path.Combine(phone.Home, "shared_prefs", "com.velsavel.mobile.xml"));
				// Kept as key=value lines; \r is removed so line endings don't matter.
				Assert.Contains("<string name=\"last_msg\">message=開會通知\nsender=erp\n</string>", kept.Replace("\r", ""));
			}
		}
	}
}
