using System;
using System.IO;
using System.Security;
using System.Xml;
using System.Configuration;

namespace iDoTask.BLL
{
	/// <summary>
	/// Summary description for iDoXMLTraitement.
	/// </summary>
	public sealed class iDoXMLTraitement
	{										
		/// <summary>
		/// Add ThingsToDo
		/// </summary>
		/// <param name="strDescription"></param>
		/// <param name="strCategory"></param>
		/// <param name="strPriority"></param>
		/// <param name="strDate"></param>
		/// <param name="strFilePath"></param>
		/// <returns></returns>
		public string AddThingsToDo(string strDescription, string strPriority, string strDate, string strCategory, string strFilePath)
		{
			XmlElement myElement;
			XmlAttribute myAttributeDescription, myAttributePriority, myAttributeDate, myAttributeStatus, myAttributeGUID, myAttributeCategory;

			// Generate GUID
			Guid guid = Guid.NewGuid();

			// If the iDoTaskFile key is absent, the indexer gives null and ToString throws here.
			string strPath = Path.Combine(strFilePath, ConfigurationSettings.AppSettings["iDoTaskFile"].ToString());
			
			string strXMLBuffer = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + "<task status=\"0\" description=\""+SecurityElement.Escape(strDescription)+"\" enddate=\""+SecurityElement.Escape(strDate)+"\" priority=\""+SecurityElement.Escape(strPriority)+"\" />";
			
			XmlDataDocument myXMLDoc = new XmlDataDocument();
			XmlDataDocument myXMLDocBuffer = new XmlDataDocument();

			// With no resolver, loading does not fetch external DTDs or entities that the file
			// refers to.
			myXMLDoc.XmlResolver = null;
			myXMLDoc.Load(strPath);
			myXMLDocBuffer.LoadXml(strXMLBuffer);
			
			myElement = myXMLDoc.CreateElement("task");
			
			myAttributeStatus = myXMLDoc.CreateAttribute("status");
			myAttributeStatus.Value = "0";
			myElement.SetAttributeNode(myAttributeStatus);
		
			myAttributeDescription = myXMLDoc.CreateAttribute("description");
			// The raw text is stored; quotes, ampersands and angle brackets are written as
			// entities when the document is saved.
			myAttributeDescription.Value = strDescription;
			myElement.SetAttributeNode(myAttributeDescription);
			
			myAttributeDate = myXMLDoc.CreateAttribute("enddate");
			myAttributeDate.Value = strDate;
			myElement.SetAttributeNode(myAttributeDate);

			myAttributePriority = myXMLDoc.CreateAttribute("priority");
			myAttributePriority.Value = strPriority;
			myElement.SetAttributeNode(myAttributePriority);

			myAttributeGUID = myXMLDoc.CreateAttribute("guid");
			// This guid is returned below and is the key DeleteThingsToDo, CheckToDo and
			// ModifyToDo take.
			myAttributeGUID.Value = guid.ToString();
			myElement.SetAttributeNode(myAttributeGUID);

			myAttributeCategory = myXMLDoc.CreateAttribute("category");
			myAttributeCategory.Value = strCategory;
			myElement.SetAttributeNode(myAttributeCategory);

			myXMLDoc.SelectSingleNode("/iDoTask/ToDo").AppendChild(myElement);

			myXMLDoc.Save(strPath);

			return guid.ToString();
		}
	
		/// <summary>
		/// Delete ThingsToDo
		/// </summary>
		/// <param name="guid"></param>
		public bool DeleteThingsToDo(string guid, string strFilePath)
		{
			try
			{
				string strPath = Path.Combine(strFilePath, ConfigurationSettings.AppSettings["iDoTaskFile"].ToString());

				XmlDataDocument myXMLDoc = new XmlDataDocument();

				myXMLDoc.XmlResolver = null;
				myXMLDoc.Load(strPath);

				XmlNodeList nodes = myXMLDoc.SelectNodes("/iDoTask/ToDo");

				foreach (XmlNode node in nodes)
				{
					// An XPath starting with // searches the whole document, not only this node,
					// and yields the first task with that guid; an unknown guid gives null, the
					// next line throws, and the catch returns false before anything is saved.
					XmlNode myNode = node.SelectSingleNode(TaskXPath(guid));						
					nodes.Item(0).RemoveChild(myNode);
				}

				myXMLDoc.Save(strPath);

				return true;
			}
			catch(Exception err)
			{
				Console.WriteLine(err.Message);
				return false;
			}
		}

		/// <summary>
		/// Check ToDo
		/// </summary>
		/// <param name="guid"></param>
		/// <param name="Status"></param>
		/// <param name="strFilePath"></param>
		/// <returns></returns>
		public bool CheckToDo(string guid, string Status, string strFilePath)
		{
			try
			{
				string strPath = Path.Combine(strFilePath, ConfigurationSettings.AppSettings["iDoTaskFile"].ToString());

				XmlDataDocument myXMLDoc = new XmlDataDocument();

				myXMLDoc.XmlResolver = null;
				myXMLDoc.Load(strPath);

				XmlNodeList nodes = myXMLDoc.SelectNodes("/iDoTask/ToDo");

				foreach (XmlNode node in nodes)
				{
					XmlNode myNode = node.SelectSingleNode(TaskXPath(guid));						
					// Status is written as given, for example "0", which AddThingsToDo sets on new
					// tasks; an unknown guid makes myNode null and this throws.
					myNode.Attributes.GetNamedItem("status").Value = Status;
				}

				myXMLDoc.Save(strPath);

				return true;
			}
			catch(Exception err)
			{
				Console.WriteLine(err.Message);
				return false;
			}
		}
		
		/// <summary>
		/// Modify ToDo
		/// </summary>
		/// <param name="guid"></param>
		/// <param name="strDescription"></param>
		/// <param name="strPriority"></param>
		/// <param name="strDate"></param>
		/// <param name="strCategory"></param>
		/// <param name="strFilePath"></param>
		/// <returns></returns>
		public bool ModifyToDo(string guid, string strDescription, string strPriority, string strDate, string strCategory, string strFilePath)
		{
			try
			{
				string strPath = Path.Combine(strFilePath, ConfigurationSettings.AppSettings["iDoTaskFile"].ToString());

				XmlDataDocument myXMLDoc = new XmlDataDocument();

				myXMLDoc.XmlResolver = null;
				myXMLDoc.Load(strPath);

				XmlNodeList nodes = myXMLDoc.SelectNodes("/iDoTask/ToDo");

				foreach (XmlNode node in nodes)
				{
					XmlNode myNode = node.SelectSingleNode(TaskXPath(guid));						
					// GetNamedItem gives null for a missing attribute, so a task lacking any of
					// these four attributes throws; since Save is skipped, the file keeps its old
					// content even when some attributes were already changed in memory.
					myNode.Attributes.GetNamedItem("description").Value = strDescription;
					myNode.Attributes.GetNamedItem("priority").Value = strPriority;
					myNode.Attributes.GetNamedItem("enddate").Value = strDate;
					myNode.Attributes.GetNamedItem("category").Value = strCategory;				
				}

				myXMLDoc.Save(strPath);

				return true;
			}
			catch(Exception err)
			{
				Console.WriteLine(err.Message);
				return false;
			}
		}

		/// <summary>
		/// Create XML
		/// </summary>
		/// <param name="filename"></param>
		public bool CreateXML(string filename)
		{
			try
			{
				XmlDataDocument myXMLDocBuffer = new XmlDataDocument();
				
				string strXMLBuffer = "";

				strXMLBuffer += "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
				// The registration code starts empty; Registration later fills this attribute.
				strXMLBuffer += "<iDoTask registration-code=\"\">";
				strXMLBuffer += "<ToDo>";										
				strXMLBuffer += "</ToDo>";					
				strXMLBuffer += "</iDoTask>";

				myXMLDocBuffer.LoadXml(strXMLBuffer);
				// Save creates the file or overwrites an existing one at that path.
				myXMLDocBuffer.Save(filename);

				return true;	
			}
			catch(Exception err)
			{
				Console.WriteLine(err.Message);
				return false;	
			}									
		}

		/// <summary>
		/// Registration
		/// </summary>
		/// <param name="sGUID"></param>
		/// <param name="strFilePath"></param>
		/// <returns></returns>
		public bool Registration(string sGUID, string strFilePath)
		{
			try
			{

				string strPath = Path.Combine(strFilePath, ConfigurationSettings.AppSettings["iDoTaskFile"].ToString());

				XmlDataDocument myXMLDoc = new XmlDataDocument();

				myXMLDoc.XmlResolver = null;
				myXMLDoc.Load(strPath);

				XmlNode myNode = myXMLDoc.SelectSingleNode("/iDoTask");						
				// Throws if the root lacks the registration-code attribute, which CreateXML always
				// writes.
				myNode.Attributes.GetNamedItem("registration-code").Value = sGUID;					

				myXMLDoc.Save(strPath);
				
				return true;
			}
			catch(Exception err)
			{			
				Console.WriteLine(err.Message);
				return false;
			}
		}

		/// <summary>
		/// XPath selecting the task with the given guid
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		private static string TaskXPath(string guid)
		{
			if (guid == null)
			{
				// Null becomes an empty string so that the IndexOf calls below do not throw.
				guid = "";
			}
			// XPath 1.0 string literals cannot escape their own quote, so the delimiter is chosen
			// by what the guid contains; abc gives //task[@guid="abc"].
			if (guid.IndexOf('"') < 0)
			{
				return "//task[@guid=\"" + guid + "\"]";
			}
			if (guid.IndexOf('\'') < 0)
			{
				// For a"b the result is //task[@guid='a"b'].
				return "//task[@guid='" + guid + "']";
			}
			// With both quote kinds present, each double quote is split out as a separate '"'
			// argument: a"b'c becomes concat("a",'"',"b'c").
			return "//task[@guid=concat(\"" + guid.Replace("\"", "\",'\"',\"") + "\")]";
		}
	}
}
