/*
 * Stand-in for OneNote 2004's simple importer (the COM class OneNote.CSimpleImporterClass). OneNote
 * is a host program that isn't available here: this class reads the import document it is given,
 * keeps the pages per section as the running OneNote would, and prints what it does to the console.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace OneNote
{
	public class CSimpleImporterClass
	{
		private const string ImportNamespace = "http://schemas.microsoft.com/office/onenote/2004/import";

		// The notebook of the running OneNote: section path -> page guid -> page title.
		private static readonly Dictionary<string, Dictionary<string, string>> sections =
			new Dictionary<string, Dictionary<string, string>>();

		public void Import(string bstrXml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(bstrXml);
			XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
			names.AddNamespace("one", ImportNamespace);

			foreach (XmlElement page in document.SelectNodes("/one:Import/one:EnsurePage", names))
			{
				string path = page.GetAttribute("path");
				if (!sections.ContainsKey(path))
				{
					sections[path] = new Dictionary<string, string>();
				}
				sections[path][page.GetAttribute("guid")] = page.GetAttribute("title");
			}

			foreach (XmlElement place in document.SelectNodes("/one:Import/one:PlaceObjects", names))
			{
				string path = place.GetAttribute("pagePath");
				string guid = place.GetAttribute("pageGuid");
				foreach (XmlElement obj in place.SelectNodes("one:Object", names))
				{
					XmlElement position = (XmlElement)obj.SelectSingleNode("one:Position", names);
					XmlElement file = (XmlElement)obj.SelectSingleNode("one:Ink/one:File", names);
					Console.WriteLine("page {0} | {1} | {2} | {3} | {4},{5}", path, FindPage(path, guid), guid,
						file.GetAttribute("path"), position.GetAttribute("x"), position.GetAttribute("y"));
				}
			}
		}

		public void NavigateToPage(string bstrPath, string bstrGuid)
		{
			Console.WriteLine("navigate {0} | {1}", bstrPath, FindPage(bstrPath, bstrGuid));
		}

		private static string FindPage(string path, string guid)
		{
			Dictionary<string, string> pages;
			string title;
			if (!sections.TryGetValue(path, out pages) || !pages.TryGetValue(guid, out title))
			{
				throw new COMException("The page " + guid + " doesn't exist in " + path + ".");
			}
			return title;
		}
	}
}
