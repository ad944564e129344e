/*
 * Keeps the favourites in one static list, loaded from an XML file in the app's personal folder
 * the first time the class is used. The list is written back after every save and successful
 * delete. When no file exists, a fixed set of default entries is used, and it reaches disk only on
 * the first save or delete. Favourite is the plain record that XmlSerializer reads and writes,
 * hence its public parameterless constructor and settable properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Java.Io;
using System.Xml.Serialization;

namespace VELSAVEL
{
	public class Favourite
	{
		public Favourite() { }
		
		public int ID { get; set; }
		public string FuncTag { get; set; }
		public string FuncName { get; set; }
		public int SystemType { get; set; }
		public int AppFunctionType { get; set; }
	}
	
	public class FavouriteManager
	{
		/// <summary>
		/// Static field initializers run before the static constructor, so the path is set when
		/// ReadXml runs.
		/// </summary>
		static string storeLocation = DatabaseFilePath;
		static List<Favourite> xFavourite;
		
		static FavouriteManager()
		{
			// Created before ReadXml so the default branch has a list to add to; when a file
			// exists, this list is replaced by the deserialized one.
			xFavourite = new List<Favourite>();
			ReadXml();
		}
		
		private static void ReadXml() {
			if(System.IO.File.Exists(storeLocation)) {
				var xSerializer = new XmlSerializer(typeof(List<Favourite>));
				using(var fileStream = new System.IO.FileStream(storeLocation, System.IO.FileMode.Open))
				{
					xFavourite = (List<Favourite>)xSerializer.Deserialize(fileStream);
				}				
			} else {
				// The welcome entry leaves AppFunctionType at 0, so FavouriteFragment ignores taps
				// on it outside edit mode.
				xFavourite.Add(new Favourite() {ID = 1, FuncName = "歡迎使用正航行動家"});
				xFavourite.Add(new Favourite() {ID = 3, FuncName = "客戶資料", FuncTag = "CHIComm.Customer", SystemType = 2, AppFunctionType=1 });
				xFavourite.Add(new Favourite() {ID = 4, FuncName = "產品基本資料", FuncTag = "CHIComm.Product", SystemType = 2, AppFunctionType=1 });
				xFavourite.Add(new Favourite() {ID = 5, FuncName = "訂購憑單", FuncTag = "CHIOrder.Subscribe", SystemType = 2, AppFunctionType=2 });
				xFavourite.Add(new Favourite() {ID = 6, FuncName = "銷貨憑單", FuncTag = "CHIStock.Sale", SystemType = 2, AppFunctionType=2 });
				xFavourite.Add(new Favourite() {ID = 7, FuncName = "年度各月銷售分析", FuncTag="CHIYearSales", SystemType = 2, AppFunctionType=8 });
				xFavourite.Add(new Favourite() {ID = 8, FuncName = "前10大產品銷售分析", FuncTag="CHITop10Product", SystemType = 2, AppFunctionType=8 });
			}
		}
		
		private static void WriteXml() {
			var xSerializer = new XmlSerializer(typeof(List<Favourite>));
			// StreamWriter creates or overwrites the file, so each write replaces the whole store.
			using(var textWriter = new System.IO.StreamWriter(storeLocation))
			{
				xSerializer.Serialize(textWriter, xFavourite);
			}
		}
		
		public static string DatabaseFilePath { 
			get {
				var fileName = "FavouriteDB.xml";
				var documentsPath = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
				var path = System.IO.Path.Combine(documentsPath, fileName);
				return path;
			}
		}
		
		public static Favourite GetFavourite(int id) {
			for(int i = 0; i < xFavourite.Count; i++) {
				if(xFavourite[i].ID == id) {
					return xFavourite[i];
				}
			}
			// An unknown id returns a new, unsaved record carrying that id instead of null.
			return new Favourite() { ID = id };
		}
		
		public static IEnumerable<Favourite> GetFavourites() {
			return xFavourite;
		}
		
		/// <summary>
		/// A new item has ID 0 and gets the highest existing ID plus one; for example, IDs 1 and 3
		/// to 8 give 9. An item with a non-zero ID is not added: only the file is rewritten, and
		/// the return value is the current highest ID rather than the item's own.
		/// </summary>
		public static int SaveFavourite(Favourite item) {
			int _id = 0;
			if(xFavourite.Count > 0)
				_id = xFavourite.Max(x => x.ID);
			
			if(item.ID == 0) {		
				_id = _id + 1;
				item.ID = _id;
				xFavourite.Add(item);
			}
			WriteXml();
			return _id;
		}
		
		/// <summary>
		/// Removes the first entry with the id and saves; returns 1 on success, or -1 when no entry
		/// matches, leaving the file untouched.
		/// </summary>
		public static int DeleteFavourite(int id) {
			for(int i = 0; i < xFavourite.Count; i++) {
				if(xFavourite[i].ID == id) {
					xFavourite.RemoveAt(i);
					WriteXml();
					return 1;
				}
			}
			return -1;
		}
	}
}
