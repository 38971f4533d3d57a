using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using CharPad;

namespace CharPad.Tests
{
    /// <summary>
    /// Starts the program's main window as Main does and reaches its private parts the way its
    /// menus do.
    /// </summary>
    static unsafe class App
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Pump();
            return form;
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        /// <summary>
        /// The form's project pointer (Mono's reflection can't read a pointer field, so a small
        /// method loads it).
        /// </summary>
        public static C64_CharProject* Project(Form1 form)
        {
            DynamicMethod get = new DynamicMethod("project1", typeof(IntPtr), new[] { typeof(Form1) }, typeof(Form1), true);
            ILGenerator il = get.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, typeof(Form1).GetField("project1", Any));
            il.Emit(OpCodes.Ret);
            return (C64_CharProject*)(IntPtr)get.Invoke(null, new object[] { form });
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        /// <summary>Runs an event handler (a menu item's Click, say) as the user's action does.</summary>
        public static void Click(object owner, string handler, EventArgs e = null)
        {
            owner.GetType().GetMethod(handler, Any).Invoke(owner, new object[] { null, e ?? EventArgs.Empty });
            Pump();
        }

        /// <summary>
        /// Runs an event handler as Click does, while a timer hands each modal dialog that it opens
        /// to answer, as the user answers it.
        /// </summary>
        public static void ClickAnswering(object owner, string handler, Action<Form> answer)
        {
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.Modal)
                            answer(f);
                };
                timer.Start();
                Click(owner, handler);
            }
        }
    }
}
