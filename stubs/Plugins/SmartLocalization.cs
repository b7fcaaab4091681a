// Stand-in for the SmartLocalization plug-in: reads the game's language file (language.txt, key=text
// lines, copied beside the build) and answers its texts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager instance;
		Dictionary<string, string> texts;

		public static LanguageManager Instance
		{
			get { return instance ?? (instance = new LanguageManager()); }
		}

		LanguageManager()
		{
			texts = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "language.txt"))
				.Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
		}

		public string GetTextValue(string key)
		{
			return texts.TryGetValue(key, out string text) ? text : null;
		}
	}
}
