namespace PRIRORA.Controls
{
  /// <summary>
  /// Each value is the icon-font code point of the glyph drawn for that state, so a value can be
  /// cast to char and rendered with the icon font.
  /// </summary>
  public enum CheckboxStyle
    {
        Unchecked = 0xF096,
        Pressed = 0xF0C8,
        Checked = 0xF14A,
    }

    /// <summary>
    /// This enum is used to display a frame around the Glyph. Setting it to None will make the I.C.O.N. invisible
    /// </summary>
    public enum FrameStyle
    {
        /// <summary>
        /// Zero is the one value that is not a glyph code; the other members share code points with
        /// IconCharset and CheckboxStyle, e.g. Square and CheckboxStyle.Unchecked are both 0xF096.
        /// </summary>
        None = 0,
        Circle = 0xF1DB,
        Square = 0xF096,
        CircleFilled = 0xF111,
        SquareFilled = 0xF0C8,
    }

    public enum GradientType { Light, Dark }

    public enum IconPosition { Up, Down, Left, Right }

    /// <summary>
    /// Values are code points in the icon font and must stay equal to the glyphs in that font;
    /// renumbering a member makes it draw a different glyph.
    /// </summary>
    public enum IconCharset
    {  
        //! Actually these enum types MUST match the hex values from the TTF file for it to work
        None = 0x0000020,       // = 32
        Default = 0xF12A,
        Adjust = 0xF042,        // = Brightness (used as transparent i.c.o.n. since it always should have a width)

        Car = 0xF1B9,           //   fa-car
        Gears = 0xF085,
        Play = 0xF04B,
        Bars = 0xF0C9,
        Home = 0xF015,
        AreaChart = 0xF1FE,
        AlignLeft = 0xF036,

        Download = 0xF019,
        List = 0xF03A,
        LineChart = 0xF201,
        Gear = 0xF013,
        SignOut = 0xF08B,
        Exchange = 0xF0EC,
        Phone = 0xF095,
        EllipsisH = 0xF141,
        Wrench = 0xF0AD,
        Wifi = 0xF1EB,
        Tachometer = 0xF0E4,

        /// <summary>
        /// CircleThin and FrameStyle.Circle share 0xF1DB; changing one without the other makes
        /// frames and icons diverge.
        /// </summary>
        CircleThin = 0xF1DB,    // = fa-circle-thin, this can serve as a frame. (The others can be used as well)       
        Circle = 0xF111,        // = fa-circle
        CircleO = 0xF10C,
        DotCircleO = 0xF192,
        SquareO = 0xF096,       // = fa-square-o, this can serve as a frame. (The others can be used as well)       
        Square = 0xF0C8,        // = fa-square
        CheckSquare = 0xF14A,   // = fa-check-square

        FlagO = 0xF11D,         // = fa-flag-o (for favorites)
        Flag = 0xF024,          // = fa-flag (The checked version for favorites)
        Comment = 0xF075,       // = fa-comment (for comments)
        Bolt = 0xF0E7,          // = fa-bolt (extra commit button)
        Table = 0xF0CE,
        Database = 0xF1C0,
                
        ArrowLeft = 0xF060,
        ArrowRight = 0xF061,
        ArrowUp = 0xF062,
        ArrowDown = 0xF063,
        Cube = 0xF1B2,
        LongArrowUp = 0xF176,
        LongArrowLeft = 0xF177,
        LongArrowDown = 0xF175,
        LongArrowRight = 0xF178,
        History = 0xF1DA,
        Calculator = 0xF1EC,
        Trash = 0xF014,
        AngleLeft = 0xF104,
        DoubleAngleLeft = 0xF100,
        Eraser = 0xF12D,
        Retweet = 0xF079,
        Cloud = 0xF0C2,
        Flask = 0xF0C3,
        Lightbulb = 0xF0EB,
        Plug = 0xF1E6,

        Expand = 0xF065,
        Refresh = 0xF021,
        Times = 0xF00D,
        Eyedropper = 0xF1FB,
        Undo = 0xF0E2,
        PencilSquareO = 0xF044,

        MarkerOff = 0xF10C,     // = fa-circle-o, the marker of an unselected item
        disable = 0xF05E,       // = fa-ban
    }

    /// <summary>
    /// Shares code points with IconCharset: Unchecked is CircleO, Pressed is Circle, Checked is
    /// DotCircleO.
    /// </summary>
    public enum RadioButtonStyle
    {
        Unchecked = 0xF10C,
        Pressed = 0xF111,
        Checked = 0xF192,
    }

    public enum Side { Top, Left, Bottom, Right }

    public enum Orientation { Horizontal, Vertical }

    /// <summary>
    /// Defines the three settings for a particular tab alignment
    /// </summary>
    public enum TabAlignment
    {
        /// <summary>
        /// Values are negative, so they cannot be mistaken for a zero-or-positive position or index
        /// stored in the same slot.
        /// </summary>
        LeftOrTop = -1,
        /// <summary>
        /// Center
        /// </summary>
        Center = -2,

        /// <summary>
        /// Right or Bottom
        /// </summary>
        RightOrBottom = -3
    }

    /// <summary>
    /// Defines the component of an application that should be used as the root
    /// of a hierarchy.
    /// </summary>
    /// <remarks>
    /// On many of this system's Touch interfaces, the DataTable associated with the form
    /// has a parent-child relationship amongst its orders.  Hierarchical Navigation can be
    /// enabled on these types of DataTables (OrderTable and PackTable), and when enabled,
    /// the RecordNavigator will only snake through those children which are associated with
    /// the current parent.  In other words, it will only snake through one level in the
    /// hierarchy, as opposed to the entire table which contains orders at all levels of the
    /// hierarchy.  This enum specifies how the hierachy itself will be viewed: A Primary
    /// hierarchy means Top-Level Orders (ie: Orders having no parent orders) will have that
    /// particular hierarchy.  A Secondary hierarchy means Child Orders (ie: Orders having
    /// a parent) will have that particular parent's hierarchy.
    /// </remarks>
    public enum HierarchyUI
    {
        /// <summary>
        /// Uses a Top-Level Order (an Order whose OrderID property has no ParentOrderID) as the
        /// root of the hierarchy.
        /// </summary>
        Primary,

        /// <summary>
        /// Uses a Child-Level Order (an Order whose OrderID property DOES have a ParentOrderID) as the
        /// root of the hierarchy.
        /// </summary>
        Secondary,

        /// <summary>
        /// Controls laid inside a container (a dialog or a panel); themes style them like Primary.
        /// </summary>
        Container
    }

    /// <summary>
    /// NoTemperature is 0, so a default UnitType means no temperature unit.
    /// </summary>
    public enum UnitType { NoTemperature, TemperatureCelsius, TemperatureFahrenheit}
}
