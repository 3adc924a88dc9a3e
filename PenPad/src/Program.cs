/*
 * Program entry for the pen pad. It checks for Word with an open document, the Tablet PC ink
 * setting and a screen of at least 1024×768 before showing any window. The argument Add_Table runs
 * only the new-page copy through AddTable and then exits. Otherwise one PenPad dialog is shown. A
 * loop then swaps between PenPad and PenPadEn according to switch flags that each form exposes
 * through static getter and setter methods, and it stops when neither flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;    // To use Ink functions
using Word = Microsoft.Office.Interop.Word;
using CommanUtil;
using Microsoft.Win32;

namespace Pen_Pad
{
	/// <summary>
	/// EN_PAD makes WordInkPaste skip the ratio-based scaling, the 145 clamp and the table-cell
	/// navigation.
	/// </summary>
	internal enum PadMode
	{
        EN_PAD,
        CH_CLICK_PAD,
        CH_TIMER_PAD
	}

	internal static class Program
	{
		/// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main( string[] args )
        {
			// 前期准备工作

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            IniFile ini = new IniFile();
			Word.Application word = null;
			// On failure GetActiveWord has already asked the application to exit; the message box
			// and return end Main here.
			if( !Comman.GetInstance().GetActiveWord( ref word ) )
			{
				Application.DoEvents(); // Mono posts that exit as a quit message, which would close the box at once.
				MessageBox.Show( ini.IniReadValue( "Pen Panel", "ACTIVE_WORD_ERROR" ), // 获取不到激活的 Word ，请运行Word程序后尝试。
					"Pen Panel", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

            // This check comes after the Word check but before the ink and screen checks, so
            // adding a page works without the pad's own requirements.
            if( args.Length > 0 && args[0].Equals( "Add_Table" ) )
            {
                AddTable.GetInstance().Add();
                return;
            }

			// 检测环境环境

            RegistryKey localM = Registry.LocalMachine;
            // Start-up stops unless this key exists and EnableInkCollectionOnNonTablets equals 1.
            RegistryKey softKey = localM.OpenSubKey( @"SOFTWARE\Microsoft\TabletPC\Controls" );
            if( softKey == null || ( softKey.GetValue( "EnableInkCollectionOnNonTablets" ) as Int32? ) != 1 )
            {
                MessageBox.Show( null, ini.IniReadValue( "Pen Panel", "TABLETPC_SDK_ERROR" ), // 请先安装 Tablet PC Platform SDK 和 Tablet PC 2005 Components ……
                    "Pen Panel", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
			Rectangle screenRect = Screen.PrimaryScreen.Bounds;
			if( screenRect.Width < 1024 || screenRect.Height < 768 )
			{
				MessageBox.Show( null, ini.IniReadValue( "Pen Panel", "RESOLUTION_ERROR" ), // 分辨率低于 1024 * 768 的用户，请调整分辨率为更大尺寸后使用。
					"Pen Panel", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

            // 开始主要逻辑

            PenPad penPad = new PenPad();
            // A null mutex on the new form makes this run close it and switch to the current
            // instance instead of opening a second pad.
            if( penPad.mutex == null )
            {
                penPad.Close();
                SingleApplication.SwitchToCurrentInstance();
                return; // 防止运行多个实例
            }
            DialogResult result = penPad.ShowDialog();
            DialogResult resultEn = DialogResult.No;

            bool penPadSwitch = false;
            bool penPadEnSwitch = false;
            PenPad.GetSelectValue( ref penPadSwitch );
            // A PenPad closed with Cancel while its flag is set opens PenPadEn, and a PenPadEn
            // closed with Cancel while its flag is set opens a new PenPad. After each dialog
            // closes, the flag of the form that asked for the switch is reset, and both flags are
            // read again at the end of every pass.
            while( penPadSwitch || penPadEnSwitch )
            {
                if( result == DialogResult.Cancel && penPadSwitch != false )
                {
                    PenPadEn penPadEn = new PenPadEn();
                    resultEn = penPadEn.ShowDialog();
                    penPadEn.Dispose();

                    // resultEn 退出后，设置切换值
                    bool selValue = false;
                    PenPad.setSelValue( ref selValue );
                }
                else if( resultEn == DialogResult.Cancel )
                {
                    if( penPadEnSwitch )
                    {
                        penPad.Dispose();
                        penPad = new PenPad();
                        result = penPad.ShowDialog();

                        // result 退出后，设置切换值
                        bool selValue = false;
                        PenPadEn.SetSelValue( ref selValue );
                    }
                }
                PenPad.GetSelectValue( ref penPadSwitch );
                PenPadEn.GetSelectValue( ref penPadEnSwitch );
            }
        }
    }
}
