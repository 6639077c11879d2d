using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Syrevex.Api.V3.Extensibility {

    /// <summary>
    /// Parser of GEOPX files.
    /// </summary>
    public class GEOPXParser : System.IDisposable {

        private bool _IsDisposed;

        /// <summary>
        /// Open a GEOPX file from a file path.
        /// </summary>
        /// <param name="FilePath">File path of a GEOPX file.</param>
        /// <returns>A new GEOPXParser or null.</returns>
        public static GEOPXParser FromFile(string FilePath) {
            // A relative path makes the Uri constructor throw UriFormatException, so callers must
            // pass an absolute path.
            return FromFile(new System.Uri(FilePath));
        }
        /// <summary>
        /// Open a GEOPX file from a file URL.
        /// </summary>
        /// <param name="Source">File URL of a GEOPX file.</param>
        /// <returns>A new GEOPXParser or null.</returns>
        public static GEOPXParser FromFile(System.Uri Source) {
            // LocalPath turns a file URL back into a file-system path, with escaped characters
            // decoded.
            string path = Source.LocalPath;
            if (!System.IO.File.Exists(path))
            {
                // A missing file gives null rather than an exception; callers must check the
                // result.
                return null;
            }
            // Folder is kept only for parsers built from a file; FromString leaves it null.
            return new GEOPXParser()
            {
                Folder = System.IO.Path.GetDirectoryName(path),
                RawXml = System.IO.File.ReadAllText(path)
            };
        }
        /// <summary>
        /// Open a GEPOX file from a XML string.
        /// </summary>
        /// <param name="Xml">GEPOX XML string content to parse.</param>
        /// <returns>A new GEOPXParser or null.</returns>
        public static GEOPXParser FromString(string Xml) {
            // The XML is not checked here; malformed content throws only when Parse runs.
            return new GEOPXParser()
            {
                RawXml = Xml
            };

        }


        private string Folder { get; set; }
        private string RawXml { get; set; }


        private GEOPXParser() {

        }

        /// <summary>
        /// Parse the GEOPX file.
        /// </summary>
        /// <returns>List of GEOPXElement objects.</returns>
        public List<GEOPXElement> Parse() {
            // Element names are compared case-insensitively, so <GEOPX>, <Addin> and <addin> are
            // all recognised.
            var items = new List<GEOPXElement>();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.CloseInput = true;
            settings.IgnoreWhitespace = true;
            // A null RawXml makes the StringReader constructor throw ArgumentNullException.
            using (var sr = new StringReader(RawXml)) {
                using (var reader = XmlReader.Create(sr, settings)) {
                    while (reader.Read()) {
                        // Every <geopx> element in the document is processed; anything outside one
                        // is ignored.
                        if (reader.NodeType == XmlNodeType.Element && reader.Name.ToLower() == "geopx") {
                            using (var subTree = reader.ReadSubtree()) {
                                // This walks all descendants, not just direct children, so an
                                // addin, ribbon or container nested deeper is also added at top
                                // level.
                                while (subTree.Read()) {
                                    if (subTree.NodeType == XmlNodeType.Element) {
                                        var name = subTree.Name.ToLower();
                                        // Other element names are skipped without error.
                                        if (name == "addin") {
                                            var addin = new GEOPXAddin();
                                            addin.Read(subTree);
                                            items.Add(addin);
                                        } else if (name == "ribbon") {
                                            var ribbon = new GEOPXRibbon();
                                            ribbon.Read(subTree);
                                            items.Add(ribbon);
                                        } else if (name == "container") {
                                            var container = new GEOPXContainer();
                                            container.Read(subTree);
                                            items.Add(container);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// The finalizer runs Dispose(false); nothing unmanaged is held, so it only sets the flag.
        /// </summary>
        ~GEOPXParser() {
            Dispose(false);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only marks the object disposed; Parse does not check the flag and still works
        /// afterwards.
        /// </summary>
        protected virtual void Dispose(bool Disposing) {
            if (!this._IsDisposed) {
                this._IsDisposed = true;
            }
        }
        public void Dispose() {
            Dispose(true);
        }

    }

    /// <summary>
    /// Element describing the GEOPX <addin> element.
    /// </summary>
    public class GEOPXAddin : GEOPXControl {

        /// <summary>
        /// Relative assembly name, including its extension.
        /// </summary>
        public string Assembly { get; set; }
        /// <summary>
        /// Type and namespace of the instance.
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// Expected version of the assembly.
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// Name of the ribbon's tab, the addin is attached to.
        /// </summary>
        public string Tab { get; set; }
        /// <summary>
        /// Name of the ribbon's group, the addin is attached to.
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// The attributes are read before base.Read, which moves the reader into the element's
        /// children.
        /// </summary>
        public override void Read(XmlReader Reader) {
            Assembly = ReadAttributeString(Reader, "assembly", "");
            TypeName = ReadAttributeString(Reader, "typename", "");
            Version = ReadAttributeString(Reader, "version", "");
            Group = ReadAttributeString(Reader, "group", "");
            Tab = ReadAttributeString(Reader, "tab", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <menu> element.
    /// </summary>
    public class GEOPXMenu : GEOPXControl {
    }

    /// <summary>
    /// GEOPX <ribbon> element.
    /// </summary>
    public class GEOPXRibbon : GEOPXControl {

        /// <summary>
        /// Get if the ribbon has a menu.
        /// </summary>
        public bool HasMenu { get { return this.Menu != null; } }
        /// <summary>
        /// Menu of the ribbon.
        /// </summary>
        public GEOPXMenu Menu { get; set; }
        /// <summary>
        /// Get if the ribbon has a toolbar.
        /// </summary>
        public bool HasToolbar { get { return this.Toolbar != null; } }
        /// <summary>
        /// Tabs collection of the ribbon.
        /// </summary>
        public IList<GEOPXTab> Tabs { get; private set; }
        /// <summary>
        /// Toolbar of the ribbon.
        /// </summary>
        public GEOPXContainer Toolbar { get; set; }


        /// <summary>
        /// Initialize an instance.
        /// </summary>
        public GEOPXRibbon() {
            Tabs = new List<GEOPXTab>();
        }

        /// <summary>
        /// Menu, tab and toolbar go into their own properties rather than Items; the other names
        /// are added to Items.
        /// </summary>
        public override void ReadSubElement(XmlReader Reader, string Name) {
            GEOPXElement element = null;
            switch (Name.ToLower()) {
                case "menu":
                    var menu = new GEOPXMenu();
                    // Only <button> elements are taken into the menu, at any depth; other elements
                    // inside are dropped.
                    using (XmlReader subTree = Reader.ReadSubtree()) {
                        while (subTree.Read()) {
                            if (subTree.NodeType == XmlNodeType.Element && subTree.Name.ToLower() == "button") {
                                var button = new GEOPXButton();
                                button.Read(subTree);
                                menu.Items.Add(button);
                            }
                        }
                    }
                    // A second <menu> replaces the first.
                    Menu = menu;
                    break;
                case "tab":
                    var tab = new GEOPXTab();
                    // Tab attributes are read here before the reader moves into the tab's content.
                    tab.Name = ReadAttributeString(Reader, "name", "");
                    tab.Text = ReadAttributeString(Reader, "text", "");
                    using (XmlReader subTree = Reader.ReadSubtree()) {
                        while (subTree.Read()) {
                            // Only <group> elements are kept inside a tab, and their own subtree
                            // reading is left to GEOPXGroup.
                            if (subTree.NodeType == XmlNodeType.Element && subTree.Name.ToLower() == "group") {
                                GEOPXGroup group = new GEOPXGroup();
                                group.Read(subTree);
                                tab.Items.Add(group);
                            }
                        }
                    }
                    Tabs.Add(tab);
                    break;
                case "toolbar":
                    var toolbar = new GEOPXContainer();
                    // Toolbar.Read reads the container's attributes and children from the current
                    // reader position.
                    toolbar.Read(Reader);
                    // A second <toolbar> replaces the first.
                    Toolbar = toolbar;
                    break;
                case "button":
                    element = new GEOPXButton();
                    break;
                case "separator":
                    element = new GEOPXSeparator();
                    break;
                case "container":
                    element = new GEOPXContainer();
                    break;
                case "group":
                    element = new GEOPXGroup();
                    break;
                case "spinbox":
                    element = new GEOPXSpinBox();
                    break;
                case "checkbox":
                    element = new GEOPXCheckBox();
                    break;
                case "dropdown":
                    element = new GEOPXDropDown();
                    break;
                case "listbox":
                    element = new GEOPXListBox();
                    break;
                case "label":
                    element = new GEOPXLabel();
                    break;
                case "ribbon":
                    element = new GEOPXRibbon();
                    break;
                case "radiobutton":
                    element = new GEOPXRadioButton();
                    break;
                case "slider":
                    element = new GEOPXSlider();
                    break;
                case "textbox":
                    element = new GEOPXTextBox();
                    break;
                case "externalcontent":
                    element = new GEOPXExternalContent();
                    break;
            }
            // Unknown element names give null and are dropped without error.
            if (element != null) {
                element.Read(Reader);
                Items.Add(element);
            }
        }

        public override void Read(XmlReader Reader) {
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <tab> element.
    /// </summary>
    public class GEOPXTab : GEOPXControl {
    }

    /// <summary>
    /// GEOPX <group> element.
    /// </summary>
    public class GEOPXGroup : GEOPXControl {

        /// <summary>
        /// Get or set if the group is expanderd.
        /// </summary>
        public string IsExpanded { get; set; }

        /// <summary>
        /// Kept as the raw attribute text; it is never parsed as a boolean, so an absent attribute
        /// gives an empty string.
        /// </summary>
        public override void Read(XmlReader Reader) {
            IsExpanded = ReadAttributeString(Reader, "isExpanded", "");
            base.Read(Reader);
        }
    }

    /// <summary>
    /// GEOPX <label> element.
    /// </summary>
    public class GEOPXLabel : GEOPXControl {
    }

    /// <summary>
    /// GEOPX <radiobutton> element.
    /// </summary>
    public class GEOPXRadioButton : GEOPXControl {

        /// <summary>
        /// Get or set if the button is checked.
        /// </summary>
        public string IsChecked { get; set; }

        /// <summary>
        /// The raw attribute text is stored; an absent attribute gives an empty string.
        /// </summary>
        public override void Read(XmlReader Reader) {
            IsChecked = ReadAttributeString(Reader, "isChecked", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <spinbox> element.
    /// </summary>
    public class GEOPXSpinBox : GEOPXControl {

        /// <summary>
        /// Get or set value of the spin box.
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Get or set the minimum value of the spin box.
        /// </summary>
        public string MinValue { get; set; }
        /// <summary>
        /// Get or set the maximum value of the spin box.
        /// </summary>
        public string MaxValue { get; set; }
        /// <summary>
        /// Get or set the step value of the spin box.
        /// </summary>
        public string StepValue { get; set; }
        /// <summary>
        /// Get or set the number of decimals to use.
        /// </summary>
        public string Decimals { get; set; }
        /// <summary>
        /// Get or set the symbol to use, e.g. "mm".
        /// </summary>
        public string Symbol { get; set; }
        /// <summary>
        /// Get or set the conversion factor between internal and displayed value, e.g. "10" for doc.scale.
        /// </summary>
        public string ConversionFactor { get; set; }

        /// <summary>
        /// All values stay strings; parsing and range checks, such as MinValue not above MaxValue,
        /// are left to the consumer.
        /// </summary>
        public override void Read(XmlReader Reader) {
            Value = ReadAttributeString(Reader, "value", "");
            MinValue = ReadAttributeString(Reader, "minValue", "");
            MaxValue = ReadAttributeString(Reader, "maxValue", "");
            StepValue = ReadAttributeString(Reader, "stepValue", "");
            Decimals = ReadAttributeString(Reader, "decimals", "");
            Symbol = ReadAttributeString(Reader, "symbol", "");
            // An absent conversion factor is stored as an empty string, not as 1.
            ConversionFactor = ReadAttributeString(Reader, "conversionFactor", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <textbox> element.
    /// </summary>
    public class GEOPXTextBox : GEOPXControl {

        /// <summary>
        /// Get or set if the text box handles multiple lines.
        /// </summary>
        public string MultiLine { get; set; }
        /// <summary>
        /// Get or set the minimum height of the text box.
        /// </summary>
        public string MinHeight { get; set; }

        /// <summary>
        /// Both values are kept as raw text; an absent attribute gives an empty string.
        /// </summary>
        public override void Read(XmlReader Reader) {
            MultiLine = ReadAttributeString(Reader, "multiLine", "");
            MinHeight = ReadAttributeString(Reader, "minHeight", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <slider> element.
    /// </summary>
    public class GEOPXSlider : GEOPXControl {

        /// <summary>
        /// Get or set the current value of the slider.
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Get or set the minimum value of the slider.
        /// </summary>
        public string Minimum { get; set; }
        /// <summary>
        /// Get or set the maximum value of the slider.
        /// </summary>
        public string Maximum { get; set; }
        /// <summary>
        /// Get or set the small change value of the slider.
        /// </summary>
        public string SmallChange { get; set; }
        /// <summary>
        /// Get or set the large change value of the slider.
        /// </summary>
        public string LargeChange { get; set; }
        /// <summary>
        /// Get or set the tick frequency of the slider.
        /// </summary>
        public string TickFrequency { get; set; }
        /// <summary>
        /// Get or set if the slider should snap to ticks.
        /// </summary>
        public string EnableSnapToTick { get; set; }
        /// <summary>
        /// Get or set the conversion factor between internal and displayed value, e.g. "10" for doc.scale.
        /// </summary>
        public string ConversionFactor { get; set; }

        /// <summary>
        /// No value is parsed or range-checked here; for example Value may lie outside Minimum and
        /// Maximum.
        /// </summary>
        public override void Read(XmlReader Reader) {
            Value = ReadAttributeString(Reader, "value", "");
            Minimum = ReadAttributeString(Reader, "minimum", "");
            Maximum = ReadAttributeString(Reader, "maximum", "");
            SmallChange = ReadAttributeString(Reader, "smallChange", "");
            LargeChange = ReadAttributeString(Reader, "largeChange", "");
            TickFrequency = ReadAttributeString(Reader, "tickFrequency", "");
            EnableSnapToTick = ReadAttributeString(Reader, "enableSnapToTick", "");
            ConversionFactor = ReadAttributeString(Reader, "conversionFactor", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <checkbox> element.
    /// </summary>
    public class GEOPXCheckBox : GEOPXControl {

        /// <summary>
        /// Get or set if the check box is checked.
        /// </summary>
        public string IsChecked { get; set; }

        /// <summary>
        /// The raw attribute text is stored; an absent attribute gives an empty string.
        /// </summary>
        public override void Read(XmlReader Reader) {
            IsChecked = ReadAttributeString(Reader, "isChecked", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <dropdown> element.
    /// </summary>
    public class GEOPXDropDown : GEOPXControl {

        /// <summary>
        /// Get or set the index of the selected item.
        /// </summary>
        public string SelectedIndex { get; set; }
        /// <summary>
        /// Get or set the data list of the drop down.
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// SelectedIndex is not checked against Data; both are stored as raw text.
        /// </summary>
        public override void Read(XmlReader Reader) {
            SelectedIndex = ReadAttributeString(Reader, "selectedIndex", "");
            Data = ReadAttributeString(Reader, "data", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <listbox> element.
    /// </summary>
    public class GEOPXListBox : GEOPXControl {

        /// <summary>
        /// Get or set the index of the selected item.
        /// </summary>
        public string SelectedIndex { get; set; }
        /// <summary>
        /// Get or set the data list of the list box.
        /// </summary>
        public string Data { get; set; }
        /// <summary>
        /// Get or set the height of the list box.
        /// </summary>
        public string Height { get; set; }

        /// <summary>
        /// SelectedIndex and Height are stored as raw strings without validation.
        /// </summary>
        public override void Read(XmlReader Reader) {
            SelectedIndex = ReadAttributeString(Reader, "selectedIndex", "");
            Data = ReadAttributeString(Reader, "data", "");
            Height = ReadAttributeString(Reader, "height", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <button> element.
    /// </summary>
    public class GEOPXButton : GEOPXControl {

        /// <summary>
        /// Get or set the group of the button.
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// Get or set the value of the button.
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Get or set the title of the button's tooltip.
        /// </summary>
        public string ToolTipLabel { get; set; }
        /// <summary>
        /// Get or set the text of the button's tooltip.
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// The button's own attributes are read first, because base.Read moves the reader past the
        /// start tag.
        /// </summary>
        public override void Read(XmlReader Reader) {
            Group = ReadAttributeString(Reader, "group", "");
            Value = ReadAttributeString(Reader, "value", "");
            ToolTipLabel = ReadAttributeString(Reader, "tooltipLabel", "");
            ToolTipText = ReadAttributeString(Reader, "tooltipText", "");
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <separator> element.
    /// </summary>
    public class GEOPXSeparator : GEOPXControl {
    }

    /// <summary>
    /// GEOPX <container> element.
    /// </summary>
    public class GEOPXContainer : GEOPXControl {

        /// <summary>
        /// Get or set the orientation of the container.
        /// </summary>
        public GEOPXOrientation Orientation { get; set; }

        public override void Read(XmlReader Reader) {
            // A missing or unrecognised orientation falls back to Vertical.
            Orientation = Find(ReadAttributeString(Reader, "orientation", ""), GEOPXElement.TO_GEOPX_ORIENTATION, GEOPXOrientation.Vertical);
            base.Read(Reader);
        }

    }

    /// <summary>
    /// GEOPX <externalcontent> element.
    /// </summary>
    public class GEOPXExternalContent : GEOPXElement {

        /// <summary>
        /// Get or set the directory to find the external content file.
        /// </summary>
        public string Directory { get; set; }
        /// <summary>
        /// Get or set the file name of the external content file.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Does not call base.Read and does not descend into child elements.
        /// </summary>
        public override void Read(XmlReader Reader) {
            Directory = ReadAttributeString(Reader, "directory", "");
            FileName = ReadAttributeString(Reader, "fileName", "");
        }

    }

    /// <summary>
    /// GEOPX <control> base element.
    /// </summary>
    public class GEOPXControl : GEOPXElement {

        /// <summary>
        /// Get or set if the control is enabled.
        /// </summary>
        public string IsEnabled { get; set; }
        /// <summary>
        /// Get or set the default (internal) action to use.
        /// </summary>
        public string Command { get; set; }
        /// <summary>
        /// Get or set the Python code to execute.
        /// </summary>
        public string Script { get; set; }


        /// <summary>
        /// Get or set the size of the control.
        /// </summary>
        public GEOPXSize Size { get; set; }
        /// <summary>
        /// Get or set the style of the control.
        /// </summary>
        public string Style { get; set; }
        /// <summary>
        /// Get or set the displayed text.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Get or set the image to use on the control.
        /// </summary>
        public string Image { get; set; }
        /// <summary>
        /// Get or set the minimum width of the control.
        /// </summary>
        public string MinWidth { get; set; }
        /// <summary>
        /// Get items of the control.
        /// </summary>
        public IList<GEOPXElement> Items { get; private set; }
        /// <summary>
        /// Get or set the minimum required version of the Python interpreter.
        /// </summary>
        public string MinPyVersion { get; set; }

        /// <summary>
        /// Get if this element has child items.
        /// </summary>
        public bool HasItems {
            get {
                return Items != null && Items.Count > 0;
            }
        }

        public GEOPXControl() {
            // Items starts as an empty list, so HasItems is false until a child element is read.
            Items = new List<GEOPXElement>();
        }

        /// <summary>
        /// Shared dispatch for child controls; GEOPXRibbon overrides it to handle menu, tab and
        /// toolbar separately.
        /// </summary>
        public virtual void ReadSubElement(XmlReader Reader, string Name) {
            GEOPXElement element = null;
            switch (Name.ToLower()) {
                case "button":
                    element = new GEOPXButton();
                    break;
                case "separator":
                    element = new GEOPXSeparator();
                    break;
                case "container":
                    element = new GEOPXContainer();
                    break;
                case "group":
                    element = new GEOPXGroup();
                    break;
                case "spinbox":
                    element = new GEOPXSpinBox();
                    break;
                case "checkbox":
                    element = new GEOPXCheckBox();
                    break;
                case "dropdown":
                    element = new GEOPXDropDown();
                    break;
                case "listbox":
                    element = new GEOPXListBox();
                    break;
                case "label":
                    element = new GEOPXLabel();
                    break;
                case "tab":
                    element = new GEOPXTab();
                    break;
                case "radiobutton":
                    element = new GEOPXRadioButton();
                    break;
                case "ribbon":
                    element = new GEOPXRibbon();
                    break;
                case "slider":
                    element = new GEOPXSlider();
                    break;
                case "externalcontent":
                    element = new GEOPXExternalContent();
                    break;
                case "menu":
                    element = new GEOPXMenu();
                    break;
                case "textbox":
                    element = new GEOPXTextBox();
                    break;
            }
            if (element != null) {
                element.Read(Reader);
                Items.Add(element);
            }
        }

        public override void Read(XmlReader Reader) {
            Command = ReadAttributeString(Reader, "command", "");
            Script = ReadAttributeString(Reader, "script", "");
            // An absent minPythonVersion defaults to 2.7.3; the other attributes default to an
            // empty string.
            MinPyVersion = ReadAttributeString(Reader, "minPythonVersion", "2.7.3");
            // A missing or unrecognised size falls back to GEOPXSize.Default.
            Size = Find(ReadAttributeString(Reader, "size", ""), GEOPXElement.TO_GEOPX_SIZE, 
                GEOPXSize.Default);
            Style = ReadAttributeString(Reader, "style", "");
            Text = ReadAttributeString(Reader, "text", "");
            Image = ReadAttributeString(Reader, "image", "");
            MinWidth = ReadAttributeString(Reader, "minWidth", "");
            IsEnabled = ReadAttributeString(Reader, "isEnabled", "");
            // Attributes must be read before this point, because reading the subtree below moves
            // the reader past the start tag.
            base.Read(Reader);
            using (XmlReader subTree = Reader.ReadSubtree()) {
                // Skip on a reader still at its initial state advances to the first node, the
                // element itself, so the loop below starts inside it.
                subTree.Skip();
                while (subTree.Read()) {
                    if (subTree.NodeType == XmlNodeType.Element) {
                        var name = subTree.Name.ToLower();
                        // Passes the outer Reader, which ReadSubtree keeps positioned on the same
                        // node as subTree, so the child reads its own attributes and subtree from
                        // there.
                        this.ReadSubElement(Reader, name);
                    }
                }
            }
        }

    }

}
