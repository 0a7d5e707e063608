using System;
using System.Configuration;
using System.IO;
using iDoTask.BLL;

namespace iDoTask.Example
{
	/// <summary>
	/// Example: keeps a to-do list in the folder given on the command line.
	/// </summary>
	class Program
	{
		/// <summary>
		/// Main
		/// </summary>
		/// <param name="args">the folder of the task file</param>
		static void Main(string[] args)
		{
			// The task folder must be passed as the first argument; without one this throws
			// IndexOutOfRangeException.
			string strFolder = args[0];
			string strPath = Path.Combine(strFolder, ConfigurationManager.AppSettings["iDoTaskFile"]);
			iDoXMLTraitement myTraitement = new iDoXMLTraitement();

			// The later calls take only the folder, so the task file must be created first.
			myTraitement.CreateXML(strPath);
			// The returned guid is the only handle later calls use to find this task.
			string strFirst = myTraitement.AddThingsToDo("Buy milk", "1", "2026-12-11", "Home", strFolder);
			string strSecond = myTraitement.AddThingsToDo("Write report", "2", "2026-12-12", "Work", strFolder);
			myTraitement.CheckToDo(strFirst, "1", strFolder);
			myTraitement.ModifyToDo(strSecond, "Send report", "3", "2026-12-14", "Office", strFolder);
			// Only the modified second task is left in the printed file.
			myTraitement.DeleteThingsToDo(strFirst, strFolder);

			Console.WriteLine(iDoGlobal.iDo_mnuFile + " | " + iDoGlobal.iDo_mnuToDo + " | " + iDoGlobal.iDo_mnuClose + " | " + iDoGlobal.iDo_mnuAbout);
			Console.WriteLine(File.ReadAllText(strPath));
		}
	}
}
