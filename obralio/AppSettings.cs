/*
 * Keeps per-user settings (a most-recent-first list of setting file names, its size limit, and a
 * window top and height) and stores them as XML. The constructor sets defaults and the file path,
 * Resume loads saved values over those defaults and pulls the window values back onto the screen,
 * and Save writes the whole object back.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace obralio
{
	/// <summary>
	/// AppSettings ‚Ì à–¾ÅÔ‚¾B
	/// </summary>
	public class AppSettings
	{
		private string FileNameOfApSetting;
		public  ArrayList SettingFiles;
		public  int NumofSettingFile;
		public  string ProductVersion;
		public  int WindowHeight;
		public  int WindowTop;

		public AppSettings()
		{
			SettingFiles = new ArrayList();

			NumofSettingFile= 10;	// ‹L‰¯‚·‚æ
			ProductVersion = System.Windows.Forms.Application.ProductVersion;
			WindowHeight = 0;		// ‰º’[ˆÊ’u
			WindowTop = 0;			// ãˆÊ’u

			int i = System.Windows.Forms.Application.UserAppDataPath.LastIndexOf(Path.DirectorySeparatorChar);
			// Cuts off the last folder of UserAppDataPath so the XML file sits in that folder's
			// parent.
			FileNameOfApSetting = System.Windows.Forms.Application.UserAppDataPath.Substring(0,i);
			FileNameOfApSetting = Path.Combine(FileNameOfApSetting, "obralio.xml");
		}

		public void Resume(Control scr)
		{
			AppSettings deserializedData;
			XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));

			try	{
				using (FileStream fs = new FileStream(FileNameOfApSetting, FileMode.Open)) {
					deserializedData = (AppSettings)serializer.Deserialize(fs);
					// ProductVersion is not copied, so it keeps the running version. Any failure
					// here leaves the defaults.
					this.SettingFiles = deserializedData.SettingFiles;
					this.NumofSettingFile = deserializedData.NumofSettingFile;
					this.WindowHeight = deserializedData.WindowHeight;
					this.WindowTop = deserializedData.WindowTop;
				}
			}
			catch	{ //ƒtƒ@ƒCƒ‹‚ª‚È‚©‚Á‚½Žž‚ÍA•K—v‚È‚µB 
			}

			// A top outside the screen's Top..Bottom becomes r.Top, and the height is capped, e.g.
			// 1200 on a 1080-high screen becomes 1080.
			Rectangle r = Screen.GetBounds(scr);

			// ‰æ–Ê‚©‚ç‚Í‚Ý‚Ìòl‚¯‚µ‚½‚ç–ß‚·
			if (WindowTop      < r.Top 
				|| WindowTop   > r.Bottom) {
				 WindowTop      = r.Top;
			}
			if (WindowHeight > r.Height) {
				 WindowHeight = r.Height;
			}
		}

		public void Save()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
			// FileMode.Create overwrites any existing file.
			using(FileStream fs = new FileStream(FileNameOfApSetting, FileMode.Create)){
				serializer.Serialize(fs, this);
			}
		}

		/// <summary>
		/// New‚·‚é“x‚É‹L‰¯‚³‚¹‚é’l‚ð’Ç‰Á‚ÆÄÝ’è‚·‚éB
		/// </summary>
		/// <param name="file"></param>
		public void AddSettingFile(string file)
		{
			// ‰½‰ñ‚à“¯‚¶’l‚ð‹L‰¯‚³‚¹‚È‚¢‚½‚ß‚Éˆê’xŒŸõ‚·‚éB
			foreach ( string s in SettingFiles ) {
				// A name already in the list returns early and keeps its position.
				if ( s.CompareTo(file) == 0 ) {
					return; // ’T‚·‚Ü‚Å‚à‚È‚­À—¿‚Ì–Ú“I’B’B’BC
				}
			}
			// The newest name goes to index 0. With the limit of 10, an eleventh entry at index 10
			// is dropped.
			SettingFiles.Insert(0, file);
			if (SettingFiles.Count > NumofSettingFile) {
				SettingFiles.RemoveAt(NumofSettingFile);
			}
		}
	}
}
