using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alsavo.Tests
{
	/// <summary>
	/// Answers the modal windows that the program opens, as a user would, and reaches the designer
	/// fields of a form.
	/// </summary>
	public static class Ui
	{
		// The program reads data_en beside Application.StartupPath, which under the test host is the
		// host's own folder: the data files built beside the tests are copied there once.
		public static global::Alsavo.Alsavo StartProgram()
		{
			string source = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data_en");
			string target = System.IO.Path.Combine(Application.StartupPath, "data_en");
			if (source != target)
			{
				System.IO.Directory.CreateDirectory(target);
				foreach (string file in System.IO.Directory.GetFiles(source))
					System.IO.File.Copy(file, System.IO.Path.Combine(target, System.IO.Path.GetFileName(file)), true);
			}
			return new global::Alsavo.Alsavo();
		}

		// The answer runs on a timer of the UI thread, inside the modal loop of the next visible
		// form of that type, and on the thread of that form.
		public static void Answer<T>(Action<T> answer) where T : Form
		{
			Answer(f => f is T, f => answer((T)f));
		}

		// Mono's message box is an internal form: it is answered by clicking its button.
		public static void AnswerMessageBox(string button = "OK")
		{
			AnswerMessageBox(caption => { }, button);
		}

		public static void Answer(Func<Form, bool> match, Action<Form> answer)
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
				if (form == null)
					return;
				timer.Stop();
				timer.Dispose();
				// A form of another thread (the report's message boxes) is answered on its own
				// thread, as a user's click is.
				if (form.InvokeRequired)
					form.Invoke(new MethodInvoker(() => answer(form)));
				else
					answer(form);
			};
			timer.Start();
		}

		public static T Field<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return (T)field.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		public static void Click(object owner, string button)
		{
			Field<Button>(owner, button).PerformClick();
		}

		public static System.Collections.Generic.IEnumerable<T> All<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T)
					yield return (T)child;
				foreach (T grandChild in All<T>(child))
					yield return grandChild;
			}
		}

		// Mono's file dialogs show a form of CommonDialog's: the answer types the file in the
		// dialog's name box and clicks its Open/Save button.
		public static void AnswerFileDialog(string file)
		{
			AnswerCommonDialog(f =>
			{
				object dialog = Field<object>(f, "owner");
				Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
				Field<Button>(dialog, "openSaveButton").PerformClick();
			});
		}

		// As AnswerMessageBox, and hands the caption of the box to seen.
		public static void AnswerMessageBox(Action<string> seen, string button = "OK")
		{
			Answer(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				seen(f.Text);
				All<Button>(f).First(b => b.Text.Replace("&", "") == button).PerformClick();
			});
		}

		// Lets the UI thread run its timers (and so the answers) until the condition holds.
		public static bool WaitFor(Func<bool> condition, int seconds = 120)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return condition();
		}

		// Mono's file and font dialogs show an internal CommonDialog form.
		public static void AnswerCommonDialog(Action<Form> answer)
		{
			Answer(f => f.GetType().Name == "DialogForm", answer);
		}

		// Raises a protected OnXxx event method, as the control does on a user's action.
		public static void Raise(Control control, string onMethod, EventArgs e)
		{
			for (Type type = control.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null);
				if (method != null)
				{
					try { method.Invoke(control, new object[] { e }); }
					catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
					return;
				}
			}
			throw new MissingMethodException(control.GetType().Name, onMethod);
		}

		public static void ClickToolBar(ToolBar toolBar, string tag)
		{
			ToolBarButton button = toolBar.Buttons.Cast<ToolBarButton>().First(b => (string)b.Tag == tag);
			Raise(toolBar, "OnButtonClick", new ToolBarButtonClickEventArgs(button));
		}
	}
}
