/*
 * Starts the generator through its own entry point, with the ini file beside the test program
 * written or deleted first, and checks what it printed and which messages it left. StartAndClick
 * redirects the console before the start, so all the program writes reaches the returned string,
 * and it fails unless the program ends within ten seconds.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using OneGenerator;
using Xunit;

namespace Tests
{
	public class OneGeneratorTests
	{
		private static readonly string Ini = Path.Combine(Application.StartupPath, "onenote.ini");

		// Starts the program as its entry point does, clicks a button and returns what it printed.
		private static string StartAndClick(string button, bool quit)
		{
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			// Input holds one empty line, so a console read by the program returns at once.
			Console.SetIn(new StringReader("\n"));
			Task main = Ui.Start(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
			Form1 form = Ui.WaitForm<Form1>(main);
			Assert.Equal("OneNote Generator", form.Text);
			Ui.Click(form, button);
			// Unless the clicked button was QuitBtn itself, QuitBtn is pressed next.
			if (!quit)
			{
				Ui.Click(form, "QuitBtn");
			}
			Assert.True(main.Wait(10000), "Quit didn't end the program");
			return output.ToString();
		}

		[Fact]
		public void StartShowsTheWindowAndQuitEndsIt()
		{
			Assert.Equal("", StartAndClick("QuitBtn", true));
		}

		[Fact]
		public void GenerateImportsAPagePerInkFileTitledByItsNameAndShowsTheLast()
		{
			// A file name without a dot is a title as a whole, and a blank last line is no ink file.
			File.WriteAllLines(Ini, new[] { @"C:\Notes\Ink.one", @"C:\ink.2024\note1.isf", @"D:\pen\note2.v2.isf", @"D:\pen.v1\sketch", "" });
			string output = StartAndClick("GenBtn", false);
			// The ini file's first line, Ink.one, leads every page line. Only the part after a
			// name's last dot goes: note2.v2.isf gives note2.v2.
			Assert.Contains(@"page C:\Notes\Ink.one | note1 | ", output);
			Assert.Contains(@" | C:\ink.2024\note1.isf | 72,72", output);
			Assert.Contains(@"page C:\Notes\Ink.one | note2.v2 | ", output);
			Assert.Contains(@"page C:\Notes\Ink.one | sketch | ", output);
			Assert.EndsWith(@"navigate C:\Notes\Ink.one | sketch" + Environment.NewLine, output);
		}

		[Fact]
		public void GenerateWithoutTheIniFileSaysSoAndImportsNothing()
		{
			File.Delete(Ini);
			Ui.Messages.Clear();
			string output = StartAndClick("GenBtn", false);
			Assert.StartsWith("The file could not be read: ", Assert.Single(Ui.Messages));
			Assert.Equal("", output);
		}
	}
}
