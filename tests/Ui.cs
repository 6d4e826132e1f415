using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace NESBigNametableEditor.Tests
{
    //Shows a mainForm, drives it through the events that its designer wires, reads its fields and
    //answers the modal dialogs that it opens
    static class Ui
    {
        const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static mainForm Show()
        {
            mainForm form = new mainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        //A mainForm with a CHR file loaded through File > Open CHR...
        public static mainForm ShowWithChr()
        {
            mainForm form = Show();
            Answer(() => Item(form, "openCHRToolStripMenuItem").PerformClick(), File(Chr()));
            Application.DoEvents();
            Assert.IsNotNull(Get(form, "tiles"), "CHR not loaded");
            return form;
        }

        //4096 bytes whose 256 tiles all differ: tile n has low plane n and high plane n >> 4, so
        //only its rightmost pixel column varies (slot 1 for tile 1)
        public static string Chr()
        {
            byte[] chr = new byte[4096];
            for (int n = 0; n < 256; n++)
            {
                for (int line = 0; line < 8; line++)
                {
                    chr[n * 16 + line] = (byte)n;
                    chr[n * 16 + 8 + line] = (byte)(n >> 4);
                }
            }
            return Write("test.chr", chr);
        }

        public static string Write(string name, object content)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_" + name);
            if (content is byte[])
            {
                System.IO.File.WriteAllBytes(path, (byte[])content);
            }
            else
            {
                System.IO.File.WriteAllText(path, (string)content);
            }
            return path;
        }

        public static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_" + name);
        }

        public static object Get(object o, string field)
        {
            return o.GetType().GetField(field, ALL).GetValue(o);
        }

        public static T Get<T>(object o, string field)
        {
            return (T)Get(o, field);
        }

        public static ToolStripMenuItem Item(mainForm form, string name)
        {
            return Get<ToolStripMenuItem>(form, name);
        }

        //Raises an event of a control the way the control itself does, through its On... method
        public static void Raise(Control control, string eventName, EventArgs e)
        {
            control.GetType().GetMethod("On" + eventName, ALL).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public static void Mouse(mainForm form, string control, string eventName, MouseButtons button, int x, int y)
        {
            Raise(Get<Control>(form, control), eventName, new MouseEventArgs(button, 1, x, y, 0));
        }

        public static void Key(mainForm form, Keys key)
        {
            Raise(form, "KeyDown", new KeyEventArgs(key));
        }

        public static void Press(mainForm form, string keys)
        {
            foreach (char c in keys)
            {
                Raise(form, "KeyPress", new KeyPressEventArgs(c));
            }
        }

        //Runs start, answering each dialog it opens with the next answer. Returns what the
        //dialogs said: a message box's text, or another dialog's title.
        public static List<string> Answer(Action start, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> done = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (done.Contains(dialog) || !dialog.Visible)
                    {
                        continue;
                    }
                    done.Add(dialog);
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", ALL);
                    seen.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                    if (seen.Count <= answers.Length)
                    {
                        answers[seen.Count - 1](dialog);
                    }
                    else
                    {
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                start();
                Application.DoEvents();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            Assert.AreEqual(answers.Length, seen.Count, "dialogs: " + string.Join(" | ", seen));
            return seen;
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        public static T Find<T>(Form dialog, string name) where T : Control
        {
            return All(dialog).OfType<T>().First(c => c.Name == name);
        }

        //Presses the button whose text is given
        public static Action<Form> Click(string text)
        {
            return dialog => All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        //Types a path into an Open or Save dialog and confirms it
        public static Action<Form> File(string path)
        {
            return dialog =>
            {
                All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
                Click(All(dialog).OfType<Button>().Any(b => b.Text.Replace("&", "") == "Open") ? "Open" : "Save")(dialog);
            };
        }

        //Checks a radio button of a dialog, then presses OK
        public static Action<Form> Choose(string radioButton)
        {
            return dialog =>
            {
                Find<RadioButton>(dialog, radioButton).Checked = true;
                Click("OK")(dialog);
            };
        }

        //True when the bitmap shows the tile bitmap with its top left corner at (x, y)
        public static bool Shows(Bitmap bmp, int x, int y, Bitmap tile)
        {
            for (int i = 0; i < tile.Width; i++)
            {
                for (int j = 0; j < tile.Height; j++)
                {
                    if (bmp.GetPixel(x + i, y + j).ToArgb() != tile.GetPixel(i, j).ToArgb())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        //The form's tile bitmap of CHR row y, column x in palette pal (0 to 3)
        public static Bitmap Tile(mainForm form, int x, int y, int pal)
        {
            return Get<Bitmap[][][]>(form, "tiles")[y][x][pal];
        }
    }
}
