// Stand-in for the Actipro SyntaxEditor control, which no registry serves: a RichTextBox with the
// members the program calls. It colours the keywords, comments and strings that the language file
// names, keeps bookmarks in a left margin, raises ClipboardChanged on every copy and cut, and comes
// with a find and replace window. Outlining, bracket highlighting, line modification marks and auto
// replace are settings only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace ActiproSoftware.SyntaxEditor
{
    public enum OutliningMode { None, Automatic }

    public class PrintSettings
    {
        public string DocumentTitle { get; set; }
    }

    public class ClipboardChangedEventArgs : EventArgs
    {
    }
    public delegate void ClipboardChangedEventHandler(object sender, ClipboardChangedEventArgs e);

    public class IndicatorMarginClickEventArgs : EventArgs
    {
        public IndicatorMarginClickEventArgs(int lineIndex) { LineIndex = lineIndex; }
        public int LineIndex { get; private set; }
    }
    public delegate void IndicatorMarginClickEventHandler(object sender, IndicatorMarginClickEventArgs e);

    public class BookmarkIndicator
    {
        public BookmarkIndicator(string name, int imageIndex, Color foreColor, Color backColor)
        {
            Name = name;
            ForeColor = foreColor;
            BackColor = backColor;
        }
        public string Name { get; private set; }
        public Color ForeColor { get; private set; }
        public Color BackColor { get; private set; }
    }

    #region Document
    public class Caret
    {
        readonly RichTextBox _Box;
        internal Caret(RichTextBox box) { _Box = box; }
        public int Offset { get { return _Box.SelectionStart; } }
    }

    public class Selection
    {
        readonly RichTextBox _Box;
        internal Selection(RichTextBox box) { _Box = box; }
        public int FirstOffset { get { return _Box.SelectionStart; } }
        public int LastOffset { get { return _Box.SelectionStart + _Box.SelectionLength; } }
        public void SelectRange(int offset, int length) { _Box.Select(offset, length); }
    }

    public class EditorView
    {
        readonly RichTextBox _Box;
        internal EditorView(RichTextBox box) { _Box = box; Selection = new Selection(box); }
        public string SelectedText { get { return _Box.SelectedText; } }
        public Selection Selection { get; private set; }
    }

    public class LineIndicatorCollection
    {
        readonly Document _Document;
        readonly int _Line;
        internal LineIndicatorCollection(Document document, int line) { _Document = document; _Line = line; }
        public int Count { get { return _Document.Marks.ContainsKey(_Line) ? _Document.Marks[_Line].Count : 0; } }
        public void Clear() { _Document.Marks.Remove(_Line); _Document.Changed(); }
    }

    public class DocumentLine
    {
        internal DocumentLine(Document document, int line) { Indicators = new LineIndicatorCollection(document, line); }
        public LineIndicatorCollection Indicators { get; private set; }
    }

    public class DocumentLineCollection
    {
        readonly Document _Document;
        internal DocumentLineCollection(Document document) { _Document = document; }
        public DocumentLine this[int index] { get { return new DocumentLine(_Document, index); } }
    }

    public class DocumentIndicatorCollection
    {
        readonly Document _Document;
        internal DocumentIndicatorCollection(Document document) { _Document = document; }
        public void Add(BookmarkIndicator indicator, int line)
        {
            if (!_Document.Marks.ContainsKey(line)) _Document.Marks[line] = new List<BookmarkIndicator>();
            _Document.Marks[line].Add(indicator);
            _Document.Changed();
        }
    }

    public class Document
    {
        readonly RichTextBox _Box;
        internal readonly Dictionary<int, List<BookmarkIndicator>> Marks = new Dictionary<int, List<BookmarkIndicator>>();
        internal event EventHandler IndicatorsChanged;

        internal Document(RichTextBox box)
        {
            _Box = box;
            CurrentView = new EditorView(box);
            Lines = new DocumentLineCollection(this);
            Indicators = new DocumentIndicatorCollection(this);
        }

        internal void Changed() { if (IndicatorsChanged != null) IndicatorsChanged(this, EventArgs.Empty); }

        public string Text { get { return _Box.Text; } set { _Box.Text = value; } }
        public EditorView CurrentView { get; private set; }
        public DocumentLineCollection Lines { get; private set; }
        public DocumentIndicatorCollection Indicators { get; private set; }
    }
    #endregion

    public class SyntaxEditor : UserControl
    {
        const int MarginWidth = 18;
        readonly RichTextBox _Box = new RichTextBox();
        readonly Panel _Margin = new Panel();
        readonly Timer _ColourTimer = new Timer { Interval = 200 };
        readonly List<KeyValuePair<Regex, Color>> _Styles = new List<KeyValuePair<Regex, Color>>();
        bool _Colouring;

        public event ClipboardChangedEventHandler ClipboardChanged;
        public event IndicatorMarginClickEventHandler IndicatorMarginClick;

        public SyntaxEditor()
        {
            _Box.Dock = DockStyle.Fill;
            _Box.BorderStyle = BorderStyle.None;
            _Box.AcceptsTab = true;
            _Box.WordWrap = false;
            _Box.HideSelection = false;
            _Margin.Dock = DockStyle.Left;
            _Margin.Width = MarginWidth;
            _Margin.BackColor = SystemColors.Control;
            Controls.Add(_Box);
            Controls.Add(_Margin);

            Document = new Document(_Box);
            Caret = new Caret(_Box);
            PrintSettings = new PrintSettings();
            Document.IndicatorsChanged += delegate { _Margin.Invalidate(); };

            _Margin.Paint += Margin_Paint;
            _Margin.MouseClick += Margin_MouseClick;
            _Box.VScroll += delegate { _Margin.Invalidate(); };
            _Box.TextChanged += delegate
            {
                if (_Colouring) return;
                _Margin.Invalidate();
                OnTextChanged(EventArgs.Empty);
                _ColourTimer.Stop();
                _ColourTimer.Start();
            };
            _ColourTimer.Tick += delegate { _ColourTimer.Stop(); Colour(); };
            _Box.KeyDown += Box_KeyDown;
            _Box.MouseDown += (s, e) => OnMouseDown(e);
            _Box.DragEnter += (s, e) => OnDragEnter(e);
            _Box.DragOver += (s, e) => OnDragOver(e);
            _Box.DragDrop += (s, e) => OnDragDrop(e);
        }

        #region Properties
        public Document Document { get; private set; }
        public Caret Caret { get; private set; }
        public PrintSettings PrintSettings { get; private set; }
        public bool AutoReplaceTriggersEnabled { get; set; }
        public bool BracketHighlightingVisible { get; set; }
        public bool ConvertTabsToSpaces { get; set; }
        public bool LineModificationMarkingEnabled { get; set; }
        public OutliningMode OutliningMode { get; set; }

        public override string Text
        {
            get { return _Box.Text; }
            set { _Box.Text = value; }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; _Box.AllowDrop = value; }
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            _Box.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _Box.Focus();
        }
        #endregion

        #region Language
        /// <summary>
        /// Reads a language file: &lt;SyntaxLanguage&gt; with &lt;Keywords Color=".."&gt;words&lt;/Keywords&gt;,
        /// &lt;LineComment Start=".." Color=".."/&gt; and &lt;String Delimiter=".." Color=".."/&gt; elements.
        /// A missing or malformed file throws.
        /// </summary>
        public void LoadLanguageFromXml(string path, int encryptionKey)
        {
            // encryptionKey is ignored in this stub, which reads only plain XML with its own
            // element set. Actipro's method takes the key to read an encrypted language
            // definition.
            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            if (xml.DocumentElement.Name != "SyntaxLanguage")
                throw new XmlException("Not a syntax language file: " + path);
            bool caseSensitive = string.Equals(xml.DocumentElement.GetAttribute("CaseSensitive"), "true", StringComparison.OrdinalIgnoreCase);
            RegexOptions options = RegexOptions.Multiline | (caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);

            _Styles.Clear();
            foreach (XmlElement e in xml.DocumentElement.ChildNodes.OfType())
            {
                Color color = ColorTranslator.FromHtml(e.GetAttribute("Color"));
                string pattern = null;
                if (e.Name == "Keywords")
                {
                    string[] words = e.InnerText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length > 0)
                        pattern = @"\b(" + string.Join("|", Array.ConvertAll(words, Regex.Escape)) + @")\b";
                }
                else if (e.Name == "LineComment")
                    pattern = Regex.Escape(e.GetAttribute("Start")) + ".*$";
                else if (e.Name == "String")
                {
                    string d = Regex.Escape(e.GetAttribute("Delimiter"));
                    pattern = d + "[^" + d + @"\n]*" + d;
                }
                if (pattern != null)
                    _Styles.Add(new KeyValuePair<Regex, Color>(new Regex(pattern, options), color));
            }
            Colour();
        }

        /// <summary>
        /// Keywords first, then strings and comments, so a keyword inside a comment takes the comment's colour.
        /// </summary>
        void Colour()
        {
            if (_Styles.Count == 0 || !IsHandleCreated) return;
            _Colouring = true;
            int start = _Box.SelectionStart, length = _Box.SelectionLength;
            try
            {
                // Not SelectAll: on text that ends in a line break Mono selects one past the end and draws no new colour.
                _Box.Select(0, _Box.TextLength);
                _Box.SelectionColor = ForeColor;
                string text = _Box.Text;
                foreach (KeyValuePair<Regex, Color> style in _Styles)
                    foreach (Match m in style.Key.Matches(text))
                    {
                        _Box.Select(m.Index, m.Length);
                        _Box.SelectionColor = style.Value;
                    }
            }
            finally
            {
                _Box.Select(start, length);
                _Colouring = false;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) Colour();
        }
        #endregion

        #region Keys, clipboard and drops
        void Box_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.Insert))
            {
                e.SuppressKeyPress = true;
                Copy();
            }
            else if ((e.Control && e.KeyCode == Keys.X) || (e.Shift && e.KeyCode == Keys.Delete))
            {
                e.SuppressKeyPress = true;
                if (_Box.SelectionLength == 0) return;
                Copy();
                _Box.SelectedText = "";
            }
            else if (e.KeyCode == Keys.Tab && !e.Control && ConvertTabsToSpaces)
            {
                e.SuppressKeyPress = true;
                _Box.SelectedText = "    ";
            }
        }

        void Copy()
        {
            if (_Box.SelectionLength == 0) return;
            Clipboard.SetText(_Box.SelectedText);
            if (ClipboardChanged != null) ClipboardChanged(this, new ClipboardChangedEventArgs());
        }

        /// <summary>
        /// Dropped text goes in at the caret once the handlers have seen the drop.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            if (!e.Data.GetDataPresent(DataFormats.FileDrop) && e.Data.GetDataPresent(DataFormats.Text))
                _Box.SelectedText = Convert.ToString(e.Data.GetData(DataFormats.Text));
        }
        #endregion

        #region Margin
        void Margin_Paint(object sender, PaintEventArgs e)
        {
            foreach (KeyValuePair<int, List<BookmarkIndicator>> mark in Document.Marks)
            {
                int first = _Box.GetFirstCharIndexFromLine(mark.Key);
                if (first < 0 || mark.Value.Count == 0) continue;
                int y = _Box.GetPositionFromCharIndex(first).Y;
                Rectangle r = new Rectangle(3, y + 1, MarginWidth - 6, Math.Max(8, _Box.Font.Height - 3));
                using (Brush back = new SolidBrush(mark.Value[0].BackColor))
                using (Pen fore = new Pen(mark.Value[0].ForeColor))
                {
                    e.Graphics.FillRectangle(back, r);
                    e.Graphics.DrawRectangle(fore, r);
                }
            }
        }

        void Margin_MouseClick(object sender, MouseEventArgs e)
        {
            int line = _Box.GetLineFromCharIndex(_Box.GetCharIndexFromPosition(new Point(1, e.Y)));
            if (IndicatorMarginClick != null) IndicatorMarginClick(this, new IndicatorMarginClickEventArgs(line));
            _Margin.Invalidate();
        }
        #endregion

        internal RichTextBox Box { get { return _Box; } }
    }

    static class XmlNodes
    {
        internal static IEnumerable<XmlElement> OfType(this XmlNodeList nodes)
        {
            foreach (XmlNode n in nodes)
                if (n is XmlElement) yield return (XmlElement)n;
        }
    }

    public class FindReplaceOptions
    {
        public string FindText { get; set; }
        public string ReplaceText { get; set; }
        public bool MatchCase { get; set; }
    }

    /// <summary>
    /// Find Next, Replace and Replace All over the editor's text.
    /// </summary>
    public class FindReplaceForm : Form
    {
        readonly SyntaxEditor _Editor;
        readonly FindReplaceOptions _Options;
        readonly TextBox tbFind = new TextBox { Name = "tbFind" };
        readonly TextBox tbReplace = new TextBox { Name = "tbReplace" };
        readonly CheckBox cbMatchCase = new CheckBox { Name = "cbMatchCase", Text = "Match case" };

        public FindReplaceForm(Form owner, SyntaxEditor editor, FindReplaceOptions options)
        {
            Owner = owner;
            _Editor = editor;
            _Options = options;
            Text = "Find and Replace";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 110);
            Controls.Add(new Label { Text = "Find what:", Bounds = new Rectangle(8, 11, 80, 20) });
            Controls.Add(new Label { Text = "Replace with:", Bounds = new Rectangle(8, 39, 80, 20) });
            tbFind.Bounds = new Rectangle(90, 8, 200, 20);
            tbReplace.Bounds = new Rectangle(90, 36, 200, 20);
            cbMatchCase.Bounds = new Rectangle(90, 64, 200, 20);
            tbFind.Text = options.FindText ?? editor.Document.CurrentView.SelectedText;
            tbReplace.Text = options.ReplaceText;
            cbMatchCase.Checked = options.MatchCase;
            Controls.AddRange(new Control[] { tbFind, tbReplace, cbMatchCase });
            AddButton("btnFindNext", "Find Next", 8, delegate { FindNext(); });
            AddButton("btnReplace", "Replace", 36, delegate { Replace(); });
            AddButton("btnReplaceAll", "Replace All", 64, delegate { ReplaceAll(); });
            AcceptButton = (Button)Controls["btnFindNext"];
        }

        void AddButton(string name, string text, int top, EventHandler click)
        {
            Button b = new Button { Name = name, Text = text, Bounds = new Rectangle(300, top, 92, 24) };
            b.Click += click;
            Controls.Add(b);
        }

        StringComparison Comparison { get { return cbMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; } }

        void Remember()
        {
            _Options.FindText = tbFind.Text;
            _Options.ReplaceText = tbReplace.Text;
            _Options.MatchCase = cbMatchCase.Checked;
        }

        /// <summary>
        /// Selects the next match after the selection, wrapping round to the start; false when there is none.
        /// </summary>
        public bool FindNext()
        {
            Remember();
            if (tbFind.Text.Length == 0) return false;
            RichTextBox box = _Editor.Box;
            string text = box.Text;
            int from = Math.Min(text.Length, box.SelectionStart + box.SelectionLength);
            int at = text.IndexOf(tbFind.Text, from, Comparison);
            if (at < 0) at = text.IndexOf(tbFind.Text, 0, Comparison);
            if (at < 0)
            {
                MessageBox.Show(this, "The text was not found.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            box.Select(at, tbFind.Text.Length);
            box.ScrollToCaret();
            return true;
        }

        /// <summary>
        /// Replaces the selected match, then finds the next one.
        /// </summary>
        public void Replace()
        {
            Remember();
            RichTextBox box = _Editor.Box;
            if (tbFind.Text.Length > 0 && string.Equals(box.SelectedText, tbFind.Text, Comparison))
                box.SelectedText = tbReplace.Text;
            FindNext();
        }

        public int ReplaceAll()
        {
            Remember();
            if (tbFind.Text.Length == 0) return 0;
            Regex find = new Regex(Regex.Escape(tbFind.Text), cbMatchCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
            int count = find.Matches(_Editor.Text).Count;
            if (count > 0)
                _Editor.Text = find.Replace(_Editor.Text, tbReplace.Text.Replace("$", "$$"));
            return count;
        }
    }
}
