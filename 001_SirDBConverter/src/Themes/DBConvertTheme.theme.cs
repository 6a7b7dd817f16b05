/*
 * Holds one active brand theme for the whole process and routes theming calls to it. Constructing
 * a DBConvertTheme with a brand string picks the theme and stores it in static properties,
 * together with a snapshot of its colours and fonts. The static Apply and ApplyTheme methods then
 * forward every control to that theme, so an instance must be constructed before any static method
 * runs, and a later construction replaces the theme for all callers. Apply(object) sorts a value
 * by its run-time type and calls the typed overload, which hands the control to the theme's
 * overload of the same type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SirDBConverter.Themes
{
    public class DBConvertTheme
    {
        // Member Variables
        public static BraviTorColors ThemeColors { get; private set; }
        public static BraviTorFonts ThemeFonts { get; private set; }
        /// <summary>
        /// Null until the constructor runs; every static Apply dereferences it, so calling one
        /// earlier throws a NullReferenceException.
        /// </summary>
        public static IDBConvertTheme ActiveTheme { get; private set; }

        // Constructor
        public DBConvertTheme(string brand)
        {
            // Matching is case-insensitive and by substring, with Belbedex tested first. "Belbedex
            // Italia" gives BelbedexTheme, "MIBEZA" gives MibezaTheme, and a value containing
            // neither, even an empty one, also gives MibezaTheme. A null brand throws before any
            // property is set.
            if (brand.ToLower().Contains("belbedex"))
            {
                ActiveTheme = new BelbedexTheme();
            }
            else if (brand.ToLower().Contains("mibeza"))
            {
                ActiveTheme = new MibezaTheme();
            }
            else
            {
                ActiveTheme = new MibezaTheme();
            }
            // Read after ActiveTheme is set, since both come from it; with MibezaTheme this can
            // be the first access to its fonts, which loads the brand font file.
            ThemeColors = ActiveTheme.GetColors();
            ThemeFonts = ActiveTheme.GetFonts();
        }

        #region === Public Method ===================================
        /// <summary>
        /// Themes every public field of item, because Type.GetFields with no flags returns only
        /// public fields, static ones included. Each value goes to the active theme's object
        /// dispatcher rather than this class's, so that theme decides how arrays, tabs and unknown
        /// types are handled. A null item does nothing; null field values are passed on unchanged.
        /// </summary>
        public static void ApplyTheme(object item)
        {
            if (item != null)
            {
                List<System.Reflection.FieldInfo> fields = new List<System.Reflection.FieldInfo>(item.GetType().GetFields());
                foreach (var field in fields)
                {
                    object o = field.GetValue(item);
                    ActiveTheme.Apply(o);
                }
            }
        }
        #endregion ==============================================
        /// <summary>
        /// The first matching type test wins and returns, so derived types must stay ahead of their
        /// bases, and the final Control branch catches every other control. ToolStripStatusLabel
        /// has its own branch because it is a ToolStripItem, not a Control. Any value that is
        /// neither a listed type nor a Control, such as a string, is ignored.
        /// </summary>
        public static void Apply(object c, bool DefaultSize = false)
        {
            if (c != null)
            {
                // Contain an array
                if (c.GetType().IsArray)
                {
                    System.Array objectarray = (System.Array)c;
                    for (int i = 0; i < objectarray.Length; i++)
                    {
                        Apply(objectarray.GetValue(i), DefaultSize);
                    }
                }
                // Derives from a Class
                if (c is System.Windows.Forms.Form)
                {
                    Apply(c as System.Windows.Forms.Form, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.NumericUpDown)
                {
                    Apply(c as System.Windows.Forms.NumericUpDown, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.TrackBar)
                {
                    Apply(c as System.Windows.Forms.TrackBar, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.ToolStripStatusLabel)
                {
                    Apply(c as System.Windows.Forms.ToolStripStatusLabel, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.ComboBox)
                {
                    Apply(c as System.Windows.Forms.ComboBox, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.GroupBox)
                {
                    Apply(c as System.Windows.Forms.GroupBox, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.CheckBox)
                {
                    Apply(c as System.Windows.Forms.CheckBox, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.RadioButton)
                {
                    Apply(c as System.Windows.Forms.RadioButton, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.TextBox)
                {
                    Apply(c as System.Windows.Forms.TextBox, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.Label)
                {
                    Apply(c as System.Windows.Forms.Label, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.MenuStrip)
                {
                    Apply(c as System.Windows.Forms.MenuStrip, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.StatusStrip)
                {
                    Apply(c as System.Windows.Forms.StatusStrip, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.SplitContainer)
                {
                    Apply(c as System.Windows.Forms.SplitContainer, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.SplitterPanel)
                {
                    Apply(c as System.Windows.Forms.SplitterPanel, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.TreeView)
                {
                    Apply(c as System.Windows.Forms.TreeView, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.Button)
                {
                    Apply(c as System.Windows.Forms.Button, DefaultSize);
                    return;
                }
                if (c is System.Windows.Forms.TableLayoutPanel)
                {
                    //Do 'NOT' Apply
                    return;
                }
                if (c is System.Windows.Forms.Panel)
                {
                    Apply(c as System.Windows.Forms.Panel, DefaultSize);
                    return;
                }
                // Fallback for controls with no dedicated overload, for example a ListBox, which
                // the theme's generic Control overload handles.
                if (c is System.Windows.Forms.Control)
                {
                    Apply(c as System.Windows.Forms.Control, DefaultSize);
                    return;
                }
            }
        }

        #region =HelperForm ==========================================
        public static void Apply(System.Windows.Forms.Form c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, false);
        }
        #endregion ==============================================

        #region =Main Form ==========================================
        /// <summary>
        /// Each typed overload forwards to the active theme's overload for the same type, chosen by
        /// the argument's compile-time type. Called directly, these overloads skip the dispatcher
        /// and its null check, so a null control reaches the theme as it is.
        /// </summary>
        public static void Apply(System.Windows.Forms.Control c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.NumericUpDown c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.TrackBar c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.ToolStripStatusLabel c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.Panel c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.ComboBox c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.GroupBox c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.CheckBox c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.RadioButton c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.TextBox c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.Label c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.MenuStrip c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.StatusStrip c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.SplitContainer c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.SplitterPanel c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.TreeView c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }

        public static void Apply(System.Windows.Forms.Button c, bool DefaultSize = false)
        {
            ActiveTheme.Apply(c, DefaultSize);
        }
        #endregion ==============================================
    }
}
