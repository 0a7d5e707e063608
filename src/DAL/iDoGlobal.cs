using System;
using System.Configuration;

namespace iDoTask.BLL
{
	/// <summary>
	/// Summary description for iDoGlobal.
	/// </summary>
	public sealed class iDoGlobal
	{
		/// <summary>
		/// The instance of the singleton object
		/// </summary>
		private static readonly iDoGlobal iDoGlobals = new iDoGlobal();		
						
		/// <summary>
		/// These fields are filled only by the private constructor, which runs once when the static
		/// instance above is created, so every value is read from AppSettings a single time and
		/// later changes to the configuration are not seen.
		/// </summary>
		private static string _iDo_mnuFile;
		private static string _iDo_mnuNew;
		private static string _iDo_mnuToDo;
		private static string _iDo_mnuTask;
		private static string _iDo_mnuOpen;
		private static string _iDo_mnuOpenFile;
		private static string _iDo_mnuClose;
		private static string _iDo_mnuExit;
		private static string _iDo_mnuView;
		private static string _iDo_mnuAction;
		private static string _iDo_mnuHelp;
		private static string _iDo_mnuHowTo;
		private static string _iDo_mnuIDoTaskWebsite;
		private static string _iDo_mnuAbout;
		
		/// <summary>
		/// Constructor 
		/// </summary>
		private iDoGlobal()
		{
			// A missing key yields null rather than an exception, so each property returns null
			// when its setting is absent.
			_iDo_mnuFile = ConfigurationSettings.AppSettings["mnuFile"];
			_iDo_mnuNew = ConfigurationSettings.AppSettings["mnuNew"];
			_iDo_mnuToDo = ConfigurationSettings.AppSettings["mnuToDo"];
			_iDo_mnuTask = ConfigurationSettings.AppSettings["mnuTask"];
			_iDo_mnuOpen = ConfigurationSettings.AppSettings["mnuOpen"];
			_iDo_mnuOpenFile = ConfigurationSettings.AppSettings["mnuOpenFile"];
			// From here on the keys use the "menu" prefix instead of "mnu". The configuration file
			// must use these exact names.
			_iDo_mnuClose = ConfigurationSettings.AppSettings["menuClose"];
			_iDo_mnuExit = ConfigurationSettings.AppSettings["menuExit"];	
			_iDo_mnuView = ConfigurationSettings.AppSettings["menuView"];
			_iDo_mnuAction = ConfigurationSettings.AppSettings["menuAction"];	
			_iDo_mnuHelp = ConfigurationSettings.AppSettings["menuHelp"];
			_iDo_mnuHowTo = ConfigurationSettings.AppSettings["menuHowTo"];
			_iDo_mnuIDoTaskWebsite = ConfigurationSettings.AppSettings["menuIDoTaskWebsite"];
			_iDo_mnuAbout = ConfigurationSettings.AppSettings["menuAbout"];	
		}

		/// <summary>
		/// Menu File
		/// </summary>
		public static string iDo_mnuFile
		{
			// Every getter returns the value cached at type initialization and never re-reads the
			// configuration.
			get
			{
				return _iDo_mnuFile;
			}			
		}

		/// <summary>
		/// Menu New
		/// </summary>
		public static string iDo_mnuNew
		{
			get
			{
				return _iDo_mnuNew;
			}			
		}

		/// <summary>
		/// Menu ToDo
		/// </summary>
		public static string iDo_mnuToDo
		{
			get
			{
				return _iDo_mnuToDo;
			}			
		}

		/// <summary>
		/// Menu Task
		/// </summary>
		public static string iDo_mnuTask
		{
			get
			{
				return _iDo_mnuTask;
			}			
		}
		
		/// <summary>
		/// Menu Open
		/// </summary>
		public static string iDo_mnuOpen
		{
			get
			{
				return _iDo_mnuOpen;
			}			
		}

		/// <summary>
		/// Menu iDoTask File
		/// </summary>
		public static string iDo_mnuOpenFile
		{
			get
			{
				return _iDo_mnuOpenFile;
			}			
		}

		/// <summary>
		/// Menu Close
		/// </summary>
		public static string iDo_mnuClose
		{
			get
			{
				return _iDo_mnuClose;
			}			
		}

		/// <summary>
		/// Menu Exit
		/// </summary>
		public static string iDo_mnuExit
		{
			get
			{
				return _iDo_mnuExit;
			}			
		}

		/// <summary>
		/// Menu View
		/// </summary>
		public static string iDo_mnuView
		{
			get
			{
				return _iDo_mnuView;
			}			
		}

		/// <summary>
		/// Menu Action
		/// </summary>
		public static string iDo_mnuAction
		{
			get
			{
				return _iDo_mnuAction;
			}			
		}

		/// <summary>
		/// Menu Help
		/// </summary>
		public static string iDo_mnuHelp
		{
			get
			{
				return _iDo_mnuHelp;
			}			
		}

		/// <summary>
		/// Menu How to
		/// </summary>
		public static string iDo_mnuHowTo
		{
			get
			{
				return _iDo_mnuHowTo;
			}			
		}

		/// <summary>
		/// Menu iDoTask Website
		/// </summary>
		public static string iDo_mnuIDoTaskWebsite
		{
			get
			{
				return _iDo_mnuIDoTaskWebsite;
			}			
		}

		/// <summary>
		/// Menu About
		/// </summary>
		public static string iDo_mnuAbout
		{
			get
			{
				return _iDo_mnuAbout;
			}			
		}
	}
}
