using System;
using System.Windows.Forms;

namespace OneGenerator
{
	/// <summary>
	/// Starts the OneNote Generator window.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
