/*
 * Lets the tests drive the real main window. The helpers open it on an image file written from a
 * prepared CERomData and reach private fields, properties and methods by name through reflection.
 * They call event handlers directly and answer modal dialogs from a timer that runs on the UI
 * thread while the dialog's message loop blocks the caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CE99.Tests
{
    // Drives the real main window as the program builds it: members are reached by name.
    static class Ui
    {
        /// <summary>
        /// Instance, static, public and non-public, so private fields and handlers can be reached.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static mainScreen Open(string file = null)
        {
            mainScreen m = new mainScreen(file);
            m.Show();
            // Lets queued window messages run before the caller inspects controls.
            Application.DoEvents();
            return m;
        }

        public static CERomData Rom(mainScreen m)
        {
            // The image object held by the channel setting form, which the tests read and write as
            // the window's data.
            return m.channelSettingForm.m_ceRomDataObj;
        }

        // An image file made by the test: a blank image filled by the caller.
        public static string Image(Action<CERomData> fill)
        {
            CERomData rom = new CERomData(511, 3, 256, 26, 323);
            fill(rom);
            string path = Path.GetTempFileName();
            rom.WriteFile(path);
            return path;
        }

        public static T Get<T>(object o, string name)
        {
            // GetField with NonPublic does not return private members of base classes, so each
            // base type is searched in turn, fields before properties.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null)
                {
                    return (T)f.GetValue(o);
                }
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null)
                {
                    return (T)p.GetValue(o);
                }
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Takes the first method with this name and argument count, so overloads with the same
            // count are not told apart.
            MethodInfo mi = o.GetType().GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return mi.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwraps the reflection wrapper so assertions see the method's own exception
                // type.
                throw e.InnerException;
            }
        }

        // Calls a handler as its control would: (sender, EventArgs.Empty).
        public static void Click(object o, string handler)
        {
            // The sender passed is null.
            Call(o, handler, null, EventArgs.Empty);
        }

        // Answers the next dialog of type T that opens while trigger runs.
        public static void WithDialog<T>(Action trigger, Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
            // dialog's message loop while trigger waits.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (dlg != null)
                {
                    // Stopped before answering so the next tick cannot answer the same dialog
                    // again.
                    timer.Stop();
                    answer(dlg);
                }
            };
            timer.Start();
            try
            {
                trigger();
            }
            finally
            {
                // Disposed once trigger returns, whether or not a dialog appeared.
                timer.Dispose();
            }
        }

        public static ListBox List(Form dlg)
        {
            return dlg.Controls.OfType<ListBox>().First();
        }

        public static void Press(Form dlg, string text)
        {
            dlg.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }
    }
}
