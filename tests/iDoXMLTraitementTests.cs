/*
 * Tests the XML task store against a real file on disk. Each test gets its own temporary folder,
 * where the constructor creates an empty task file and Dispose deletes the folder afterward. Tests
 * call iDoXMLTraitement with the folder rather than the file path, then reload the file and read
 * task attributes by XPath to see what was saved. They cover adding, setting status, editing,
 * deleting and registration, and the false results for an unknown guid or a missing file.
 */
using System;
using System.IO;
using System.Xml;
using iDoTask.BLL;
using Xunit;

namespace iDoTask.Tests
{
	/// <summary>
	/// Each test runs on a fresh temporary folder holding a new task file.
	/// </summary>
	public class iDoXMLTraitementTests : IDisposable
	{
		private readonly iDoXMLTraitement myTraitement = new iDoXMLTraitement();
		/// <summary>
		/// A new Guid-named folder per instance keeps tests apart, since xUnit builds a fresh class
		/// instance for each test.
		/// </summary>
		private readonly string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		private readonly string strPath;

		public iDoXMLTraitementTests()
		{
			Directory.CreateDirectory(strFolder);
			// Only CreateXML receives this full path; the other methods get the folder, so the
			// tests expect them to find a file by this name inside it.
			strPath = Path.Combine(strFolder, "iDoTask.xml");
			Assert.True(myTraitement.CreateXML(strPath));
		}

		public void Dispose()
		{
			// Recursive deletion is needed because the folder still holds the task file.
			Directory.Delete(strFolder, true);
		}

		/// <summary>
		/// Reads the file anew on every call, so assertions check what was written to disk.
		/// </summary>
		private XmlDocument Load()
		{
			XmlDocument myXMLDoc = new XmlDocument();
			myXMLDoc.Load(strPath);
			return myXMLDoc;
		}

		private XmlElement Task(string guid)
		{
			// Gives null when no task carries that guid, which the deletion test relies on.
			return (XmlElement)Load().SelectSingleNode("/iDoTask/ToDo/task[@guid='" + guid + "']");
		}

		[Fact]
		public void CreateXMLWritesAnEmptyTaskFile()
		{
			XmlElement oRoot = Load().DocumentElement;
			Assert.Equal("iDoTask", oRoot.Name);
			Assert.Equal("", oRoot.GetAttribute("registration-code"));
			Assert.Equal("ToDo", oRoot.FirstChild.Name);
			Assert.False(oRoot.FirstChild.HasChildNodes);
		}

		[Fact]
		public void CreateXMLIntoAMissingFolderGivesFalse()
		{
			// The "missing" subfolder is never created, so saving fails and CreateXML must return
			// false instead of throwing.
			Assert.False(myTraitement.CreateXML(Path.Combine(strFolder, "missing", "iDoTask.xml")));
		}

		[Fact]
		public void AddThingsToDoKeepsEveryTask()
		{
			string strFirst = myTraitement.AddThingsToDo("Buy milk", "1", "2026-12-11", "Home", strFolder);
			string strSecond = myTraitement.AddThingsToDo("Write report", "2", "2026-12-12", "Work", strFolder);

			Assert.Equal(2, Load().SelectNodes("/iDoTask/ToDo/task").Count);
			XmlElement myTask = Task(strFirst);
			// A new task starts with status "0"; CheckToDo later replaces it.
			Assert.Equal("0", myTask.GetAttribute("status"));
			Assert.Equal("Buy milk", myTask.GetAttribute("description"));
			Assert.Equal("1", myTask.GetAttribute("priority"));
			Assert.Equal("2026-12-11", myTask.GetAttribute("enddate"));
			Assert.Equal("Home", myTask.GetAttribute("category"));
			Assert.Equal("Write report", Task(strSecond).GetAttribute("description"));
		}

		[Fact]
		public void CheckToDoSetsTheStatus()
		{
			string strGuid = myTraitement.AddThingsToDo("Buy milk", "1", "2026-12-11", "Home", strFolder);

			Assert.True(myTraitement.CheckToDo(strGuid, "1", strFolder));
			Assert.Equal("1", Task(strGuid).GetAttribute("status"));
		}

		[Fact]
		public void ModifyToDoRewritesTheFields()
		{
			string strGuid = myTraitement.AddThingsToDo("Buy milk", "1", "2026-12-11", "Home", strFolder);

			Assert.True(myTraitement.ModifyToDo(strGuid, "Send report", "3", "2026-12-14", "Office", strFolder));
			XmlElement myTask = Task(strGuid);
			Assert.Equal("Send report", myTask.GetAttribute("description"));
			Assert.Equal("3", myTask.GetAttribute("priority"));
			Assert.Equal("2026-12-14", myTask.GetAttribute("enddate"));
			Assert.Equal("Office", myTask.GetAttribute("category"));
		}

		[Fact]
		public void DeleteThingsToDoRemovesOnlyThatTask()
		{
			string strFirst = myTraitement.AddThingsToDo("Buy milk", "1", "2026-12-11", "Home", strFolder);
			string strSecond = myTraitement.AddThingsToDo("Write report", "2", "2026-12-12", "Work", strFolder);

			Assert.True(myTraitement.DeleteThingsToDo(strFirst, strFolder));
			Assert.Null(Task(strFirst));
			Assert.NotNull(Task(strSecond));
		}

		[Fact]
		public void RegistrationStoresTheCode()
		{
			Assert.True(myTraitement.Registration("ABCD-1234", strFolder));
			Assert.Equal("ABCD-1234", Load().DocumentElement.GetAttribute("registration-code"));
		}

		[Fact]
		public void AnUnknownGuidGivesFalseAndLeavesTheFile()
		{
			myTraitement.AddThingsToDo("Buy milk", "1", "2026-12-11", "Home", strFolder);
			// Keeping the raw text lets the last assertion show that none of the three failed
			// calls rewrote the file.
			string strBefore = File.ReadAllText(strPath);
			string strUnknown = Guid.NewGuid().ToString();

			Assert.False(myTraitement.CheckToDo(strUnknown, "1", strFolder));
			Assert.False(myTraitement.ModifyToDo(strUnknown, "x", "x", "x", "x", strFolder));
			Assert.False(myTraitement.DeleteThingsToDo(strUnknown, strFolder));
			Assert.Equal(strBefore, File.ReadAllText(strPath));
		}

		[Fact]
		public void AMissingTaskFileGivesFalse()
		{
			// Only the file is removed, so the folder still exists and Dispose can delete it.
			File.Delete(strPath);

			Assert.False(myTraitement.CheckToDo(Guid.NewGuid().ToString(), "1", strFolder));
			Assert.False(myTraitement.ModifyToDo(Guid.NewGuid().ToString(), "x", "x", "x", "x", strFolder));
			Assert.False(myTraitement.DeleteThingsToDo(Guid.NewGuid().ToString(), strFolder));
			Assert.False(myTraitement.Registration("ABCD-1234", strFolder));
		}
	}
}
