/*
 * Defines the contract a brand theme fulfils and the plain holders it exports. BraviTorColors and
 * BraviTorFonts are mutable field bags filled by GetColors and GetFonts. DBConvertTheme keeps one
 * implementation as its active theme and forwards each Apply call to the overload that matches the
 * control's compile-time type. Apply(object) is the run-time dispatcher that reaches the typed
 * overloads, and DefaultSize asks an implementation to give a control its standard size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SirDBConverter.Themes
{
    /// <summary>
    /// Public fields with no defaults; a colour left unset stays Color.Empty.
    /// </summary>
    public class BraviTorColors
    {
        public Color DarkGrey;
        public Color MediumGrey;
        public Color LightGrey;
        public Color Red;
        public Color White;
        public Color Black;
        public Color Yellow;
        public Color Green;
        public Color Blue;
        public Color Background;
        public Color Foreground;
        public Color Selection;
        public Color Text;

        public Color Transparent;
        public Color Cyan;
        public Color DarkBlue;
    }

    /// <summary>
    /// Font fields may share instances with the theme that filled them, so disposing one here
    /// disposes it there too.
    /// </summary>
    public class BraviTorFonts
    {
        public int Size;
        public Font Header;
        public Font MenuBar;
        public Font TreeView;
        public Font Text;
        public Font SmallText;
    }

    public interface IDBConvertTheme
    {
        // Colors and Fonts
        BraviTorColors GetColors();
        BraviTorFonts GetFonts();

        // Methods
        string GetLogoFileName();
        string GetUploadImageFileName();
        string GetDownloadImageFileName();
        Icon GetAppIcon();

        void ApplyTheme(object item);

        void Apply(object c, bool DefaultSize = false);
        void Apply(Form c, bool DefaultSize = false);
        void Apply(Control c, bool DefaultSize = false);
        void Apply(NumericUpDown c, bool DefaultSize = false);
        void Apply(TrackBar c, bool DefaultSize = false);
        void Apply(ToolStripStatusLabel c, bool DefaultSize = false);
        void Apply(Panel c, bool DefaultSize = false);
        void Apply(ComboBox c, bool DefaultSize = false);
        void Apply(GroupBox c, bool DefaultSize = false);
        void Apply(CheckBox c, bool DefaultSize = false);
        void Apply(RadioButton c, bool DefaultSize = false);
        void Apply(TextBox c, bool DefaultSize = false);
        void Apply(Label c, bool DefaultSize = false);
        void Apply(MenuStrip c, bool DefaultSize = false);
        void Apply(StatusStrip c, bool DefaultSize = false);
        void Apply(SplitContainer c, bool DefaultSize = false);                
        void Apply(SplitterPanel c, bool DefaultSize = false);
        void Apply(TreeView c, bool DefaultSize = false);
        void Apply(Button c, bool DefaultSize = false);
    }
}
