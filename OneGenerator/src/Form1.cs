/*
 * Reads a settings file whose first line names a notebook section and whose later lines are ink
 * file paths. It builds one import XML document that adds a page and an ink object for each file,
 * and passes it to the OneNote simple importer. The Generate click runs GeneratorOne, which calls
 * ParseConfig, ActiveOnenote(2), GenXml2One and ActiveOnenote(3) in that order. The parsed section
 * path and list travel between these methods only as arguments, with no shared fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace OneGenerator
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button GenBtn;
		private System.Windows.Forms.Button QuitBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.GenBtn = new System.Windows.Forms.Button();
			this.QuitBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// GenBtn
			// 
			this.GenBtn.Location = new System.Drawing.Point(36, 28);
			this.GenBtn.Name = "GenBtn";
			this.GenBtn.Size = new System.Drawing.Size(100, 23);
			this.GenBtn.TabIndex = 0;
			this.GenBtn.Text = "Generate";
			this.GenBtn.UseVisualStyleBackColor = true;
			this.GenBtn.Click += new System.EventHandler(this.GenBtn_Click);
			// 
			// QuitBtn
			// 
			this.QuitBtn.Location = new System.Drawing.Point(176, 28);
			this.QuitBtn.Name = "QuitBtn";
			this.QuitBtn.Size = new System.Drawing.Size(97, 23);
			this.QuitBtn.TabIndex = 1;
			this.QuitBtn.Text = "Quit";
			this.QuitBtn.UseVisualStyleBackColor = true;
			this.QuitBtn.Click += new System.EventHandler(this.QuitBtn_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(312, 63);
			this.Controls.Add(this.QuitBtn);
			this.Controls.Add(this.GenBtn);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "OneNote Generator";
			this.ResumeLayout(false);

		}
		#endregion

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void QuitBtn_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void GenBtn_Click(object sender, System.EventArgs e)
		{
			// The settings file is always onenote.ini in the executable's folder.
			GeneratorOne(Application.StartupPath + @"\onenote.ini");
		}

		// Generate the OneNote files from isf files
		public void GeneratorOne(string configFile)
		{
			string oneFile = null;
			ArrayList isfList = new ArrayList();

			// Get onenote file name and isf names from configure file
			ParseConfig(configFile, ref oneFile, ref isfList);

			// ParseConfig can leave oneFile null or the list empty after a failed read or an empty
			// file, and then nothing is imported or activated.
			if (isfList.Count < 1 || oneFile == null)
			{
				return;
			}
			
			// Active the onenote window
			ActiveOnenote(2);

			// Generate the Xml import string
			GenXml2One(oneFile, ref isfList);

			ActiveOnenote(3);
		}

		private void ParseConfig(string configFile, ref string oneFile, ref ArrayList isfList)
		{
			try
			{
				StreamReader dataStream = new StreamReader(configFile, System.Text.Encoding.Default);

				// The first line is the section path, and every later line that isn't blank becomes
				// an ink entry, until ReadLine returns null.
				oneFile = dataStream.ReadLine();

				string isfFile = null;

				do
				{
					isfFile = dataStream.ReadLine();

					if (isfFile != null && isfFile.Trim() != "")
					{
						isfList.Add(isfFile);
					}
				
				} while (isfFile != null);
				
				dataStream.Close();
			}
			catch (Exception e)
			{
				// Errors are only reported, and lines read before the error stay in oneFile and
				// isfList.
				MessageBox.Show("The file could not be read: " + e.Message );
			}
		}

		// Generate the Onenote file
		private void GenXml2One(string oneFile, ref ArrayList isfList)
		{
			string guidPage = "";
			string guidObj = "";
			string oneTitle = "";
			string strSimImport;

			MemoryStream importStream = new MemoryStream();
			XmlTextWriter documentWriter = new XmlTextWriter(importStream, null);

			documentWriter.WriteStartDocument();
			documentWriter.WriteStartElement("Import");
			documentWriter.WriteAttributeString("xmlns", "http://schemas.microsoft.com/office/onenote/2004/import");
        
			for (int i=0; i<isfList.Count; i++)
			{
				string isf = (string)isfList[i];

				oneTitle = GenTitle( isf );

				// Each file gets new braced GUIDs, so EnsurePage and PlaceObjects refer to the
				// same page. After the loop, guidPage holds the last page's GUID.
				guidPage = "{" + Guid.NewGuid().ToString() + "}";
				guidObj = "{" + Guid.NewGuid().ToString() + "}";

				documentWriter.WriteStartElement("EnsurePage");
				documentWriter.WriteAttributeString("path", oneFile);
				documentWriter.WriteAttributeString("guid", guidPage);
				documentWriter.WriteAttributeString("title", oneTitle);
				documentWriter.WriteEndElement();

				documentWriter.WriteStartElement("PlaceObjects");
				documentWriter.WriteAttributeString("pagePath", oneFile);
				documentWriter.WriteAttributeString("pageGuid", guidPage);

				documentWriter.WriteStartElement("Object");
				documentWriter.WriteAttributeString("guid", guidObj);    
        
				documentWriter.WriteStartElement("Position");
				// Every ink object goes at the same fixed position on its own page.
				documentWriter.WriteAttributeString("x",  "72");
				documentWriter.WriteAttributeString("y", "72");
				documentWriter.WriteEndElement();

				documentWriter.WriteStartElement("Ink");
				documentWriter.WriteStartElement("File");
				documentWriter.WriteAttributeString("path", isf);
				documentWriter.WriteEndElement();
				documentWriter.WriteEndElement();    

				documentWriter.WriteEndElement();
				documentWriter.WriteEndElement();       
			}

			documentWriter.WriteEndElement();
			documentWriter.WriteEndDocument();
			documentWriter.Flush();

			// Rewinding is needed because the writer left the position at the end of the stream,
			// and reading from there would return nothing.
			importStream.Position = 0;
			
			// Debug
			StreamReader reader = new StreamReader(importStream);
			Console.WriteLine(reader.ReadToEnd());
			Console.ReadLine();

			// Generate xml import string
			importStream.Position = 0;
			strSimImport = reader.ReadToEnd();

			OneNote.CSimpleImporterClass sim = new OneNote.CSimpleImporterClass();
			
			try
			{
				// A failed import is only shown in a message box, and NavigateToPage below still
				// runs.
				sim.Import(strSimImport);
			}

			catch(System.Exception e)
			{
				MessageBox.Show("Import to onenote error: " + e.Message);
			}

			// Navigation targets the page made for the last ink file in the list.
			sim.NavigateToPage(oneFile, guidPage);
		}

		private string GenTitle(string isfFile)
		{
			// Example: for C:\ink\note1.isf, pos2 is the last backslash and pos1 the last dot, so
			// the title is "note1". With no backslash pos2 is -1 and the title starts at index 0,
			// and a file name with no dot is the title as a whole.
			int pos1 = isfFile.LastIndexOf (".");
			int pos2 = isfFile.LastIndexOf(@"\");
			if (pos1 <= pos2)
				pos1 = isfFile.Length;

			return isfFile.Substring(pos2+1, pos1-pos2-1);
		}

		private void ActiveOnenote(int nCmdShow)
		{
			// find the windows whose title contains Office OneNote
			WindowHider.Windows oWindows = new WindowHider.Windows();
			WindowHider.Window oWindow = null;
			// All windows are enumerated, and every one whose title contains the text is
			// activated, not just the first.
			while(oWindows.MoveNext())
			{
				oWindow = (WindowHider.Window)oWindows.Current;
				if(oWindow.Title.Contains("Office OneNote"))
					oWindow.Activate(nCmdShow);
			}
		}
	}
}
