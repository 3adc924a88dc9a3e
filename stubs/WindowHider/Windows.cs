/*
 * Replacement for the WindowHider window-list library, which no registry serves. It lists the
 * top-level windows of this machine's X display through libX11 (the root window's children and,
 * under a window manager, the windows inside its frames that carry WM_STATE) and shows or
 * minimises them.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace WindowHider
{
	public class Windows : IEnumerator
	{
		private IntPtr display;
		private readonly ArrayList handles = new ArrayList();
		private IntPtr wmState;
		private int index = -1;

		public Windows()
		{
			display = XOpenDisplay(null);
			if (display == IntPtr.Zero)
			{
				return;
			}
			wmState = XInternAtom(display, "WM_STATE", true);
			AddChildren(XDefaultRootWindow(display), true);
		}

		// Keeps the root window's children and every window below them that a window manager
		// marks as a program's top-level window with WM_STATE.
		private void AddChildren(IntPtr window, bool top)
		{
			IntPtr root, parent, children;
			uint count;
			if (XQueryTree(display, window, out root, out parent, out children, out count) == 0 || children == IntPtr.Zero)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				IntPtr child = Marshal.ReadIntPtr(children, i * IntPtr.Size);
				if (top || HasWmState(child))
				{
					handles.Add(child);
				}
				AddChildren(child, false);
			}
			XFree(children);
		}

		private bool HasWmState(IntPtr window)
		{
			IntPtr type, items, after, data;
			int format;
			if (wmState == IntPtr.Zero || XGetWindowProperty(display, window, wmState, IntPtr.Zero, IntPtr.Zero, false, IntPtr.Zero, out type, out format, out items, out after, out data) != 0)
			{
				return false;
			}
			if (data != IntPtr.Zero)
			{
				XFree(data);
			}
			return type != IntPtr.Zero;
		}

		public bool MoveNext()
		{
			if (++index < handles.Count)
			{
				return true;
			}
			// The walk is over: the display connection is closed.
			if (display != IntPtr.Zero)
			{
				XCloseDisplay(display);
				display = IntPtr.Zero;
			}
			return false;
		}

		public object Current
		{
			get { return new Window(display, (IntPtr)handles[index]); }
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		[DllImport("libX11.so.6")]
		private static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11.so.6")]
		private static extern int XCloseDisplay(IntPtr display);
		[DllImport("libX11.so.6")]
		private static extern IntPtr XDefaultRootWindow(IntPtr display);
		[DllImport("libX11.so.6")]
		private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);
		[DllImport("libX11.so.6")]
		private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
		[DllImport("libX11.so.6")]
		private static extern int XGetWindowProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr offset, IntPtr length, bool delete, IntPtr type, out IntPtr actualType, out int actualFormat, out IntPtr items, out IntPtr bytesAfter, out IntPtr data);
		[DllImport("libX11.so.6")]
		internal static extern int XFree(IntPtr data);
	}

	public class Window
	{
		private const int SW_SHOWMINIMIZED = 2;
		private readonly IntPtr display;
		private readonly IntPtr handle;

		internal Window(IntPtr display, IntPtr handle)
		{
			this.display = display;
			this.handle = handle;
		}

		public string Title
		{
			get
			{
				IntPtr name;
				if (XFetchName(display, handle, out name) == 0 || name == IntPtr.Zero)
				{
					return "";
				}
				string title = Marshal.PtrToStringAnsi(name);
				Windows.XFree(name);
				return title;
			}
		}

		// nCmdShow takes ShowWindow's values: 2 minimises, any other value shows and raises.
		public void Activate(int nCmdShow)
		{
			if (nCmdShow == SW_SHOWMINIMIZED)
			{
				XIconifyWindow(display, handle, XDefaultScreen(display));
			}
			else
			{
				XMapRaised(display, handle);
			}
			XFlush(display);
		}

		[DllImport("libX11.so.6")]
		private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
		[DllImport("libX11.so.6")]
		private static extern int XIconifyWindow(IntPtr display, IntPtr window, int screen);
		[DllImport("libX11.so.6")]
		private static extern int XMapRaised(IntPtr display, IntPtr window);
		[DllImport("libX11.so.6")]
		private static extern int XDefaultScreen(IntPtr display);
		[DllImport("libX11.so.6")]
		private static extern int XFlush(IntPtr display);
	}
}
