/*
 * Calls FavouriteManager and ParaManager directly, with XDG_DOCUMENTS_DIR pointed at a new empty
 * folder, so both start from their default entries.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace VELSAVEL.Tests
{
	// The rules under the jobs, in this process: the app's files go to a fresh folder, as on the phone.
	public class RuleTests
	{
		[Fact]
		public void FavouritesGetTheNextIdAndKeepTheirHeldItems()
		{
			string home = Path.Combine(Path.GetTempPath(), "velsavel-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", home);

			// The default favourites skip ID 2.
			Assert.Equal(new[] { 1, 3, 4, 5, 6, 7, 8 }, FavouriteManager.GetFavourites().Select(f => f.ID));
			Assert.Equal(1, FavouriteManager.DeleteFavourite(8));
			Assert.Equal(-1, FavouriteManager.DeleteFavourite(8));
			// A new favourite gets 8, one past the highest ID left (7), not the free 2.
			Assert.Equal(8, FavouriteManager.SaveFavourite(new Favourite { FuncName = "新選單", AppFunctionType = 1 }));

			var held = FavouriteManager.GetFavourite(3);
			held.FuncName = "客戶";
			FavouriteManager.SaveFavourite(held);
			// Saving ID 3 again replaces it, so the count stays 7.
			Assert.Equal(7, FavouriteManager.GetFavourites().Count());
			// An unknown ID gives an entry with type 0, not null.
			Assert.Equal(0, FavouriteManager.GetFavourite(42).AppFunctionType);
			string saved = File.ReadAllText(Path.Combine(home, "FavouriteDB.xml"));
			Assert.Contains("<FuncName>客戶</FuncName>", saved);
			Assert.Contains("<ID>8</ID>\n    <FuncName>新選單</FuncName>", saved.Replace("\r", ""));

			var para = ParaManager.GetPara();
			Assert.Equal("http://demo.example/MotorWeb|07|a01|True", para.Server + "|" + para.Company + "|" + para.ID + "|" + para.PassKeep);
			para.PassKeep = false;
			ParaManager.WritePara(para);
			Assert.False(ParaManager.GetPara().PassKeep);
		}
	}
}
