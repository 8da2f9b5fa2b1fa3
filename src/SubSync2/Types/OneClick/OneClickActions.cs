/*
 * Holds the list of one-click actions and loads or saves it as XML in OneClickActions.xml, in the
 * directory returned by GetAssemblyDir.
 */
using System.Collections.Generic;
using System.IO;

namespace SubSync2.Types.OneClick
{
	public class OneClickActions
	{
		public List<OneClickAction> Actions { get; set; }

		public OneClickActions()
		{
			Actions = new List<OneClickAction>();
		}

		public static OneClickActions Load()
		{
			var file_path = get_file_path();
			// Reading throws if the file is missing; Load has no fallback to an empty list.
			var xml = File.ReadAllText(file_path);
			return SOLVONIX.XmlHelper.Deserialize<OneClickActions>(xml);
		}

		public void Save()
		{
			var file_path = get_file_path();
			var xml = SOLVONIX.XmlHelper.Serialize(this);
			// Replaces the whole file each time.
			File.WriteAllText(file_path, xml);
		}

		private static string get_file_path()
		{
			return Path.Combine(SOLVONIX.EventLog.GetAssemblyDir(), "OneClickActions.xml");
		}
	}
}
