using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Drives the program's windows from a test: one UI thread for the whole run, on which the forms
/// live; the test thread asks it to act and waits for what the windows show.
/// </summary>
static class Ui
{
    static Control s_pump;

    static Ui()
    {
        // A local: the UI thread must not touch this class before its initializer ends.
        ManualResetEvent ready = new ManualResetEvent(false);
        Control pump = null;
        Thread thread = new Thread(delegate()
        {
            pump = new Control();
            IntPtr handle = pump.Handle;
            ready.Set();
            Application.Run();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        ready.WaitOne();
        s_pump = pump;
    }

    public static T Do<T>(Func<T> action)
    {
        return (T)s_pump.Invoke(action);
    }

    public static void Do(Action action)
    {
        s_pump.Invoke(action);
    }

    /// <summary>For what opens a modal window: runs it without waiting.</summary>
    public static void Post(Action action)
    {
        s_pump.BeginInvoke(action);
    }

    public static T WaitFor<T>(Func<T> probe, string what)
    {
        for (int i = 0; i < 200; i++)
        {
            T value = Do(probe);
            if (value != null && !value.Equals(default(T)))
            {
                return value;
            }
            Thread.Sleep(50);
        }
        throw new TimeoutException("waited in vain for " + what);
    }

    /// <summary>The open window of that type, once it is there.</summary>
    public static T Window<T>() where T : Form
    {
        return WaitFor(() => Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible), typeof(T).Name);
    }

    /// <summary>The message box on show: its text, after closing it.</summary>
    public static string CloseMessageBox()
    {
        Form box = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm" && form.Visible), "a message box");
        return Do(delegate()
        {
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Close();
            return text;
        });
    }

    public static T Get<T>(object owner, string field)
    {
        Type type = owner.GetType();
        while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null)
        {
            type = type.BaseType;
        }
        return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static void Click(object owner, string button)
    {
        Post(() => Get<Button>(owner, button).PerformClick());
    }
}
