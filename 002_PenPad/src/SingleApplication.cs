/*
 * Brings the pad that is already running to the front, for a second start.
 */
using System;
using System.Windows.Forms;

namespace CommanUtil
{
	internal static class SingleApplication
	{
		public static void SwitchToCurrentInstance()
		{
			foreach( Form form in Application.OpenForms )
			{
				if( form.Text == "Pen Panel" )
				{
					form.Invoke( new MethodInvoker( delegate { form.WindowState = FormWindowState.Normal; form.Activate(); } ) );
					return;
				}
			}
		}
	}
}
