using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Harmony = HarmonyLib.Harmony;
using HarmonyMethod = HarmonyLib.HarmonyMethod;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Runs the programs' windows on one STA thread, as the programs do, and reads message boxes.
	internal static class Ui
	{
		private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
		public static readonly List<string> Messages = new List<string>();

		static Ui()
		{
			// Mono sends the quit of an Application.Exit called outside a message loop to the
			// thread that first used Windows Forms: let that be this one, not the window thread.
			Application.DoEvents();
			Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			// A message box records its text and answers OK at once.
			Harmony harmony = new Harmony("tests.messagebox");
			foreach (MethodInfo show in typeof(MessageBox).GetMethods().Where(m => m.Name == "Show"))
			{
				harmony.Patch(show, new HarmonyMethod(typeof(Ui).GetMethod("Show", BindingFlags.Static | BindingFlags.NonPublic)));
			}
		}

		private static bool Show(string text, ref DialogResult __result)
		{
			lock (Messages) Messages.Add(text);
			__result = DialogResult.OK;
			return false;
		}

		// Runs action on the window thread; the task ends with it.
		public static Task Start(Action action)
		{
			TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
			work.Add(() =>
			{
				try { action(); done.SetResult(true); }
				catch (Exception e) { done.SetException(e); }
			});
			return done.Task;
		}

		public static void Run(Action action)
		{
			Assert.True(Start(action).Wait(20000), "the window thread is busy");
		}

		// Waits for found to give something, or for running to fail.
		public static T Wait<T>(Func<T> found, Task running = null) where T : class
		{
			for (int i = 0; i < 200; i++)
			{
				if (running != null && running.IsFaulted) throw running.Exception;
				T value = null;
				try { value = found(); } catch (InvalidOperationException) { }
				if (value != null) return value;
				Thread.Sleep(50);
			}
			throw new TimeoutException();
		}

		public static TForm WaitForm<TForm>(Task running) where TForm : Form
		{
			return Wait(() => Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible), running);
		}

		public static void Click(Form form, string button)
		{
			form.Invoke(new MethodInvoker(() => ((Button)form.Controls[button]).PerformClick()));
		}

		// A stroke drawn with the left button, from one point to another, in the control's pixels.
		public static void Draw(Control picture, Point from, Point to)
		{
			picture.Invoke(new MethodInvoker(() =>
			{
				Mouse(picture, "OnMouseDown", from);
				Mouse(picture, "OnMouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
				Mouse(picture, "OnMouseMove", to);
				Mouse(picture, "OnMouseUp", to);
			}));
		}

		private static void Mouse(Control control, string name, Point at)
		{
			typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
		}
	}
}
