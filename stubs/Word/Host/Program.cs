/*
 * The stand-in Word program: Word itself isn't available here. It opens a document file (see
 * DocumentText.cs), registers itself as the active Word, runs PenPad.exe's entry point in this
 * process with the remaining arguments, and when that returns prints the document.
 * Usage: Word.exe [DOCUMENT] PenPad.exe [ARGUMENTS]; without a document it registers nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Word;

namespace WordHost
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application word = null;
			int pad = 0;
			if (!args[0].EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
			{
				word = DocumentText.Open(File.ReadAllText(args[0]));
				RunningObjectTable.Active = word;
				pad = 1;
			}
			// PenPad's own libraries are found beside it.
			string folder = Path.GetDirectoryName(Path.GetFullPath(args[pad]));
			AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
			{
				string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
				return File.Exists(file) ? Assembly.LoadFrom(file) : null;
			};
			Assembly.LoadFrom(args[pad]).EntryPoint.Invoke(null, new object[] { args.Skip(pad + 1).ToArray() });
			if (word != null)
			{
				Console.Write(DocumentText.Write(word.ActiveDocument.Blocks, word.Selection));
			}
		}
	}
}
