/*
 * Brings the pad that is already running in another PenPad process to the front, for a second
 * start.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CommanUtil
{
	internal static class SingleApplication
	{
		private const int SW_RESTORE = 9;

		[DllImport( "user32.dll" )]
		private static extern bool IsIconic( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern bool ShowWindow( IntPtr hWnd, int nCmdShow );
		[DllImport( "user32.dll" )]
		private static extern bool SetForegroundWindow( IntPtr hWnd );

		public static void SwitchToCurrentInstance()
		{
			Process current = Process.GetCurrentProcess();
			foreach( Process process in Process.GetProcessesByName( current.ProcessName ) )
			{
				IntPtr hWnd = process.MainWindowHandle;
				if( process.Id != current.Id && hWnd != IntPtr.Zero )
				{
					// 最小化时先还原，再放到最前面
					if( IsIconic( hWnd ) )
					{
						ShowWindow( hWnd, SW_RESTORE );
					}
					SetForegroundWindow( hWnd );
					return;
				}
			}
		}
	}
}
