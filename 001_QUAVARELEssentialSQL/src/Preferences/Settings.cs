/*
 * Holds the user preferences that the XML serializer writes and reads: window position and size,
 * editor and results fonts, the navigator pane's layout and the statement separator. ESQLSettings
 * is the root and owns two QAFont objects and one DockedWindow, which owns a third QAFont. Each
 * class keeps its values in private fields behind public read/write properties, as the XML
 * serializer needs. Each field initializer or constructor sets the default that stays whenever a
 * value is missing from the file.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace QUAVAREL.EssentialSQL.Preferences
{
    [Serializable]
    public class QAFont
    {
        /// <summary>
        /// Family, Size, Style and GraphicsUnit are the serialized form of the font; the Font
        /// property is skipped by the serializer and is rebuilt from these four.
        /// </summary>
        private string _Family;
        private float _Size;
        private FontStyle _Style;
        private GraphicsUnit _GraphicsUnit;


        public QAFont()
            : base()
		{
            // Sets the default through the Font setter, which fills all four fields: Tahoma, 10,
            // Regular, Point. The fields are all that is kept, so the font is then released.
            using (Font defaultFont = new Font("Tahoma", 10, GraphicsUnit.Point))
                Font = defaultFont;
        }


        public string Family
        {
            get { return _Family; }
            set { _Family = value; }
        }
        public float Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
        public FontStyle Style
        {
            get { return _Style; }
            set { _Style = value; }
        }
        public GraphicsUnit GraphicsUnit
        {
            get { return _GraphicsUnit; }
            set { _GraphicsUnit = value; }
        }


        [XmlIgnore]
        public Font Font
        {
            get
            {
                // Each read builds a new Font from the four fields, so two reads give two distinct
                // objects.
                return new Font(Family, Size, Style, GraphicsUnit);
            }
            set
            {
                // Copies the four values out of the given font and keeps no reference to it, so
                // the caller may dispose it afterwards, as the constructor does; a null value
                // throws here.
                Font fnt = value;
                Style = fnt.Style;
                GraphicsUnit = fnt.Unit;
                Size = fnt.Size;
                Family = fnt.FontFamily.Name;
            }
        }
    } //END class QAFont


    //SETTINGS SAVED IN XML FILE
    [Serializable]
    public class ESQLSettings
    {
        /// <summary>
        /// Null in the position and size fields means no value has been stored yet.
        /// </summary>
        private int? _LocationTop = null;
        private int? _LocationLeft = null;
        private int? _Height = null;
        private int? _Width = null;
        private QAFont _FontEditor = new QAFont();
        private QAFont _FontResults = new QAFont();
        private DockedWindow _QANavigator;
        /// <summary>
        /// Default separator between statements; a value in the XML replaces it on load.
        /// </summary>
        private string _StatementSeparator = @";;";


        public ESQLSettings()
            : base()
        {
            // Navigator starts as a new DockedWindow, so it is not null on a freshly built object.
            _QANavigator = new DockedWindow();
        }

        
        public int? LocationTop
        {
            get { return _LocationTop; }
            set { _LocationTop = value; }
        }
        public int? LocationLeft
        {
            get { return _LocationLeft; }
            set { _LocationLeft = value; }
        }
        public int? Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        public int? Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        public QAFont FontEditor
        {
            get { return _FontEditor; }
            set { _FontEditor = value; }
        }
        public QAFont FontResults
        {
            get { return _FontResults; }
            set { _FontResults = value; }
        }
        public DockedWindow Navigator
        {
            get { return _QANavigator; }
            set { _QANavigator = value; }
        }
        public string StatementSeparator
        {
            get { return _StatementSeparator; }
            set { _StatementSeparator = value; }
        }
    } //END class ESQLSettings


    //SETTINGS SAVED IN XML FILE
    [Serializable]
    public class DockedWindow
    {
        private int? _LocationTop = null;
        private int? _LocationLeft = null;
        private int? _Height = null;
        private int? _Width = null;
        private QAFont _FontNavigator = new QAFont();
        /// <summary>
        /// A new window starts docked on the left; Docked is a nullable byte whose default is 1.
        /// </summary>
        private byte? _Docked = 1;
        private DockState _DockLocation = DockState.DockLeft;

        public DockedWindow()
            : base()
        {
        }


        #region Get/Set properties

        public QAFont FontNavigator
        {
            get { return _FontNavigator; }
            set { _FontNavigator = value; }
        }
        public int? LocationTop
        {
            get { return _LocationTop; }
            set { _LocationTop = value; }
        }
        public int? LocationLeft
        {
            get { return _LocationLeft; }
            set { _LocationLeft = value; }
        }
        public int? Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        public int? Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        public byte? Docked
        {
            get { return _Docked; }
            set { _Docked = value; }
        }
        public DockState DockLocation
        {
            get { return _DockLocation; }
            set { _DockLocation = value; }
        }

        #endregion Get/Set properties
    } //END class DockedWindow
} //END NAMESPACE
