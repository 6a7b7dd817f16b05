/*
 * Implements the Mibeza brand look: a fixed palette, fonts loaded from a bundled font file,
 * image and icon paths, and per-control styling. The object Apply overload sorts a value by its
 * run-time type and calls the typed overload, which sets colours, fonts and AutoSize, and, when
 * DefaultSize is true, a 240 by 20 size. ApplyTheme feeds every public field of an object through
 * that dispatcher. GetColors and GetFonts export the palette and fonts as plain holders, and
 * GetAppIcon loads the brand icon or falls back to the stock one. All file paths are relative, so
 * they resolve against the process's current directory.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SirDBConverter.Themes
{
    public class MibezaTheme : IDBConvertTheme
    {
        // Member Variable
        public class MibezaColors
        {
            /// <summary>
            /// Static readonly colours; the first four are fixed RGB values and the rest are system
            /// colours or aliases of earlier entries.
            /// </summary>
            public static readonly Color DarkGrey = Color.FromArgb(22, 39, 47);
            public static readonly Color MediumGrey = Color.FromArgb(95, 100, 108);
            public static readonly Color LightGrey = Color.FromArgb(211, 210, 214);
            public static readonly Color Red = Color.FromArgb(236, 98, 107);
            public static readonly Color White = Color.White;
            public static readonly Color Black = Color.Black;
            public static readonly Color Yellow = Color.Yellow;
            public static readonly Color Green = Color.LightGreen;
            public static readonly Color Blue = Color.Blue;
            public static readonly Color Orange = Color.Orange;
            /// <summary>
            /// The role aliases copy fields declared above them. Static initialisers run in textual
            /// order, so moving these above MediumGrey or DarkGrey would copy Color.Empty instead.
            /// </summary>
            public static readonly Color Background = MediumGrey;
            public static readonly Color Foreground = DarkGrey;
            public static readonly Color Selection = Red;
            public static readonly Color Text = White;
            public static readonly Color Transparent = Color.Transparent;
            public static readonly Color Cyan = Color.Cyan;
            public static readonly Color DarkBlue = Color.DarkBlue;
        }

        /// <summary>
        /// Builds every brand font once, in the static constructor that runs on the first access to
        /// the class. If the font file is missing or unreadable, AddFontFile throws, and the failed
        /// type initialiser makes every later access throw as well.
        /// </summary>
        public static class MibezaFonts
        {
            public static readonly int Size;
            public static readonly Font Header;
            public static readonly Font MenuBar;
            public static readonly Font TreeView;
            public static readonly Font Text;
            public static readonly Font SmallText;
            /// <summary>
            /// Held in a static field for the life of the process, so the family the fonts are
            /// built from stays loaded while the fonts are in use.
            /// </summary>
            static System.Drawing.Text.PrivateFontCollection pfc = new System.Drawing.Text.PrivateFontCollection();
            static MibezaFonts()
            {
                Size = 14;
                // Only FontFile is added, so Families[0] comes from that file.
                pfc.AddFontFile(FontFile);
                // libgdiplus cannot measure a font of a private collection, so under Mono the
                // installed family of the same name is used instead.
                FontFamily family = System.Type.GetType("Mono.Runtime") != null ? new FontFamily(pfc.Families[0].Name) : pfc.Families[0];
                // All fonts share one family and regular style at 14 points; SmallText is 12.
                // These same Font objects go to every themed control and out through GetFonts, so
                // disposing one affects all of them.
                Header = new Font(family, Size, FontStyle.Regular, GraphicsUnit.Point, 0);
                MenuBar = new Font(family, Size, FontStyle.Regular, GraphicsUnit.Point, 0);
                TreeView = new Font(family, Size, FontStyle.Regular, GraphicsUnit.Point, 0);
                Text = new Font(family, Size, FontStyle.Regular, GraphicsUnit.Point, 0);
                SmallText = new Font(family, Size - 2, FontStyle.Regular, GraphicsUnit.Point, 0);
            }
        }
        /// <summary>
        /// Width used, with a height of 20, whenever an overload is called with DefaultSize true.
        /// </summary>
        public static readonly int SizeControlDefault = 240;

        /// <summary>
        /// Relative paths that the getters below return unchanged; of these, only the icon path is
        /// checked for existence, in GetAppIcon.
        /// </summary>
        public static readonly string LogoFileName = @"Resources/Logos/Mibeza_Logo.png";
        public static readonly string UploadImageFileName = @"Resources/upload.png";
        public static readonly string DownloadImageFileName = @"Resources/download.png";
        public static readonly string AppIconFileName = @"Resources/Icons/Mibeza_App.ico";

        public static readonly string FontFile = @"Resources/Fonts/MyDosis-Medium.ttf";

        // Constructor
        public MibezaTheme()
        {
        }
        #region === Public Method ===================================
        public string GetLogoFileName() => LogoFileName;
        /// <summary>
        /// Unlike DBConvertTheme.ApplyTheme, there is no null check here: a null item throws at
        /// GetType. Each public field's value, null included, goes through the object dispatcher,
        /// which skips nulls.
        /// </summary>
        public void ApplyTheme(object item)
        {
            List<FieldInfo> fields = new List<FieldInfo>(item.GetType().GetFields());
            foreach (var field in fields)
            {
                object o = field.GetValue(item);
                Apply(o);
            }
        }
        #endregion ==============================================
        /// <summary>
        /// Type tests run from derived to base because the first match returns. TabPage and
        /// SplitterPanel derive from Panel, and TableLayoutPanel is tested before Panel, so it is
        /// left untouched rather than painted dark grey. Every listed control derives from Control,
        /// so the Control branch must stay last. ToolStripStatusLabel is a ToolStripItem, not a
        /// Control, and needs its own branch; anything else that is not a Control is ignored.
        /// </summary>
        public void Apply(object c, bool DefaultSize = false)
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
                if (c is Form)
                {
                    Apply(c as Form, DefaultSize);
                    return;
                }
                if (c is NumericUpDown)
                {
                    Apply(c as NumericUpDown, DefaultSize);
                    return;
                }
                if (c is TrackBar)
                {
                    Apply(c as TrackBar, DefaultSize);
                    return;
                }
                if (c is ToolStripStatusLabel)
                {
                    Apply(c as ToolStripStatusLabel, DefaultSize);
                    return;
                }
                if (c is ComboBox)
                {
                    Apply(c as ComboBox, DefaultSize);
                    return;
                }
                if (c is GroupBox)
                {
                    Apply(c as GroupBox, DefaultSize);
                    return;
                }
                if (c is CheckBox)
                {
                    Apply(c as CheckBox, DefaultSize);
                    return;
                }
                if (c is RadioButton)
                {
                    Apply(c as RadioButton, DefaultSize);
                    return;
                }
                if (c is TextBox)
                {
                    Apply(c as TextBox, DefaultSize);
                    return;
                }
                if (c is Label)
                {
                    Apply(c as Label, DefaultSize);
                    return;
                }
                if (c is MenuStrip)
                {
                    Apply(c as MenuStrip, DefaultSize);
                    return;
                }
                if (c is StatusStrip)
                {
                    Apply(c as StatusStrip, DefaultSize);
                    return;
                }
                if (c is SplitContainer)
                {
                    Apply(c as SplitContainer, DefaultSize);
                    return;
                }
                if (c is SplitterPanel)
                {
                    Apply(c as SplitterPanel, DefaultSize);
                    return;
                }
                if (c is TreeView)
                {
                    Apply(c as TreeView, DefaultSize);
                    return;
                }
                if (c is Button)
                {
                    Apply(c as Button, DefaultSize);
                    return;
                }
                // Tabs
                if (c is TabControl)
                {
                    Apply(c as TabControl, DefaultSize);
                    return;
                }
                if (c is TabPage)
                {
                    Apply(c as TabPage, DefaultSize);
                    return;
                }
                if (c is TableLayoutPanel)
                {
                    //Do 'NOT' Apply
                    return;
                }
                if (c is Panel)
                {
                    Apply(c as Panel, DefaultSize);
                    return;
                }
                if (c is Control)
                {
                    Apply(c as Control, DefaultSize);
                    return;
                }
            }
        }

        /// <summary>
        /// Form styling sets colours and the window icon from GetAppIcon, but no font or AutoSize.
        /// </summary>
        public void Apply(Form c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.Background;
            c.ForeColor = MibezaColors.Foreground;
            c.Icon = GetAppIcon();
        }
        /// <summary>
        /// Generic fallback for controls without their own overload: brand colours and AutoSize
        /// only, and DefaultSize is ignored.
        /// </summary>
        public void Apply(Control c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.Background;
            c.ForeColor = MibezaColors.Foreground;
            c.AutoSize = true;
        }
        /// <summary>
        /// Tabs get only a font; TabPage colours come from the TabPage overload, which runs when
        /// pages are passed in themselves.
        /// </summary>
        public void Apply(TabControl c, bool DefaultSize = false)
        {
            // Tag must be null or a string, because a non-string Tag makes the cast throw. A Tag
            // such as "SmallText;Bold" contains the marker and gives the 12-point font; any other
            // string gives the 14-point Text font. The NumericUpDown, ComboBox, TextBox and Label
            // overloads use the same test.
            if (c.Tag != null && ((string)c.Tag).Contains("SmallText"))
            {
                c.Font = MibezaFonts.SmallText;
            }
            else
            {
                c.Font = MibezaFonts.Text;
            }
            c.AutoSize = true;
        }
        public void Apply(TabPage c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.LightGrey;
            c.ForeColor = MibezaColors.Black;
            c.AutoSize = true;

        }
        public void Apply(NumericUpDown c, bool DefaultSize = false)
        {
            if (c.Tag != null && ((string)c.Tag).Contains("SmallText"))
            {
                c.Font = MibezaFonts.SmallText;
            }
            else
            {
                c.Font = MibezaFonts.Text;
            }
            c.BackColor = MibezaColors.LightGrey;
            c.ForeColor = MibezaColors.Black;
            // With DefaultSize true the control becomes 240 by 20; with false its existing size
            // stays.
            if (DefaultSize)
            {
                c.Size = new Size(SizeControlDefault, 20);
            }
        }
        public void Apply(TrackBar c, bool DefaultSize = false)
        {
            c.Font = MibezaFonts.Text;
            c.BackColor = MibezaColors.MediumGrey;
            c.ForeColor = MibezaColors.Yellow;
            if (DefaultSize)
            {
                c.Size = new Size(SizeControlDefault, 20);
            }
        }
        /// <summary>
        /// Status labels, panels and group boxes share the dark grey background with the white Text
        /// colour; no font is set on them.
        /// </summary>
        public void Apply(ToolStripStatusLabel c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.DarkGrey;
            c.ForeColor = MibezaColors.Text;
        }
        public void Apply(Panel c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.DarkGrey;
            c.ForeColor = MibezaColors.Text;
        }
        public void Apply(ComboBox c, bool DefaultSize = false)
        {
            if (c.Tag != null && ((string)c.Tag).Contains("SmallText"))
            {
                c.Font = MibezaFonts.SmallText;
            }
            else
            {
                c.Font = MibezaFonts.Text;
            }
            c.BackColor = MibezaColors.LightGrey;
            c.ForeColor = MibezaColors.Black;
            if (DefaultSize)
            {
                c.Size = new Size(SizeControlDefault, 20);
            }
        }
        public void Apply(GroupBox c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.DarkGrey;
            c.ForeColor = MibezaColors.Text;
        }
        public void Apply(CheckBox c, bool DefaultSize = false)
        {
            c.Font = MibezaFonts.Text;
            c.BackColor = MibezaColors.Transparent;
            c.ForeColor = MibezaColors.Black;
            if (DefaultSize)
            {
                c.Size = new Size(SizeControlDefault, 20);
            }
        }
        public void Apply(RadioButton c, bool DefaultSize = false)
        {
            c.Font = MibezaFonts.Text;
            c.BackColor = MibezaColors.Transparent;
            c.ForeColor = MibezaColors.Black;
            if (DefaultSize)
            {
                c.Size = new Size(SizeControlDefault, 20);
            }
        }
        /// <summary>
        /// Text boxes differ from labels: a light grey background, dark grey text, and Header
        /// rather than Text as the default font, though both are 14 points.
        /// </summary>
        public void Apply(TextBox c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.LightGrey;
            c.ForeColor = MibezaColors.Foreground;
            if (c.Tag != null && ((string)c.Tag).Contains("SmallText"))
            {
                c.Font = MibezaFonts.SmallText;
            }
            else
            {
                c.Font = MibezaFonts.Header;
            }
            c.AutoSize = true;
            if (DefaultSize)
            {
                c.Size = new Size(SizeControlDefault, 20);
            }
        }
        public void Apply(Label c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.Transparent;
            c.ForeColor = MibezaColors.Black;
            if (c.Tag != null && ((string)c.Tag).Contains("SmallText"))
            {
                c.Font = MibezaFonts.SmallText;
            }
            else
            {
                c.Font = MibezaFonts.Text;
            }
            c.AutoSize = true;
            if (DefaultSize)
            {
                c.Size = new Size(SizeControlDefault, 20);
            }
        }
        public void Apply(MenuStrip c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.DarkGrey;
            c.ForeColor = MibezaColors.White;
            c.Font = MibezaFonts.Text;
            c.AutoSize = true;
        }
        /// <summary>
        /// The Foreground and Text roles resolve to the same dark grey and white that the MenuStrip
        /// uses.
        /// </summary>
        public void Apply(StatusStrip c, bool DefaultSize = false)
        {
            c.Font = MibezaFonts.Text;
            c.BackColor = MibezaColors.Foreground;
            c.ForeColor = MibezaColors.Text;
            c.AutoSize = true;
        }
        /// <summary>
        /// The split container takes the form background and AutoSize on, while each SplitterPanel
        /// gets light grey with AutoSize off. Both zero the horizontal scroll range before
        /// switching AutoScroll on.
        /// </summary>
        public void Apply(SplitContainer c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.Background;
            c.ForeColor = MibezaColors.Foreground;
            c.HorizontalScroll.Maximum = 0;
            c.AutoScroll = true;
            c.AutoSize = true;
        }
        public void Apply(SplitterPanel c, bool DefaultSize = false)
        {
            c.BackColor = MibezaColors.LightGrey;
            c.ForeColor = MibezaColors.Foreground;
            c.HorizontalScroll.Maximum = 0;
            c.AutoScroll = true;
            c.AutoSize = false;
        }
        public void Apply(TreeView c, bool DefaultSize = false)
        {
            // Plus-minus glyphs and lines are hidden and whole rows highlight; FullRowSelect only
            // takes effect when ShowLines is false. Rows are 32 pixels tall for the 14-point
            // TreeView font.
            c.ShowPlusMinus = false;
            c.ShowLines = false;
            c.FullRowSelect = true;
            c.ItemHeight = 32;
            c.Font = MibezaFonts.TreeView;
            c.BackColor = MibezaColors.Background;
            c.ForeColor = MibezaColors.Text;
        }
        /// <summary>
        /// Buttons keep their own colours; only AutoSize, the Text font and the optional default
        /// size are set.
        /// </summary>
        public void Apply(Button c, bool DefaultSize = false)
        {
            c.AutoSize = true;
            c.Font = MibezaFonts.Text;
            if (DefaultSize)
            {
                c.Size = new Size(SizeControlDefault, 20);
            }
        }

        /// <summary>
        /// Returns a new holder on each call, so changes to it do not reach this theme. Background
        /// and Foreground repeat MediumGrey and DarkGrey, Selection is the system highlight colour
        /// rather than the red of MibezaColors.Selection, and Orange is not carried over.
        /// </summary>
        public BraviTorColors GetColors()
        {
            return new BraviTorColors
            {
                DarkGrey = MibezaColors.DarkGrey,
                MediumGrey = MibezaColors.MediumGrey,
                LightGrey = MibezaColors.LightGrey,
                Red = MibezaColors.Red,
                White = MibezaColors.White,
                Black = MibezaColors.Black,
                Yellow = MibezaColors.Yellow,
                Green = MibezaColors.Green,
                Blue = MibezaColors.Blue,
                Background = MibezaColors.MediumGrey,
                Foreground = MibezaColors.DarkGrey,
                Selection = SystemColors.Highlight,
                Text = MibezaColors.White,
                Transparent = MibezaColors.Transparent,
                Cyan = MibezaColors.Cyan,
                DarkBlue = MibezaColors.DarkBlue
            };
        }
        /// <summary>
        /// Wraps the shared MibezaFonts objects in a new holder; the first access here can
        /// trigger the font file load and its failure.
        /// </summary>
        public BraviTorFonts GetFonts()
        {
            return new BraviTorFonts
            {
                Size = MibezaFonts.Size,
                Header = MibezaFonts.Header,
                MenuBar = MibezaFonts.MenuBar,
                TreeView = MibezaFonts.TreeView,
                Text = MibezaFonts.Text,
                SmallText = MibezaFonts.SmallText
            };
        }

        public string GetUploadImageFileName() => UploadImageFileName;
        public string GetDownloadImageFileName() => DownloadImageFileName;
        /// <summary>
        /// Loads a new Icon from the relative icon path when that file exists; otherwise it reads
        /// the non-public static Form.DefaultIcon by reflection, the icon a form shows by default.
        /// </summary>
        public Icon GetAppIcon()
        {
            Icon i;
            if (File.Exists(AppIconFileName))
            {
                i = new Icon(AppIconFileName);
            }
            else
            {
                i = (Icon)typeof(Form).GetProperty("DefaultIcon", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);
            }
            return i;
        }
    }
}
