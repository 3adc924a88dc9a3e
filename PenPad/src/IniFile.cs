/*
 * Reads the pad's message texts from PenPad.ini beside the program, in the Windows ini format:
 * [section] lines followed by key=value lines.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace CommanUtil
{
	internal class IniFile
	{
		private readonly string path;

		public IniFile()
		{
			path = Path.Combine( Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ), "PenPad.ini" );
		}

		// 读取指定节中键的值，找不到时返回空串。
		public string IniReadValue( string section, string key )
		{
			string current = null;
			foreach( string raw in File.ReadAllLines( path, Encoding.UTF8 ) )
			{
				string line = raw.Trim();
				if( line.StartsWith( "[" ) && line.EndsWith( "]" ) )
				{
					current = line.Substring( 1, line.Length - 2 );
				}
				else if( current == section && line.StartsWith( key + "=" ) )
				{
					return line.Substring( key.Length + 1 );
				}
			}
			return "";
		}
	}
}
