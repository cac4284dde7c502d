// Stand-in for the scope's UI control library (Zalrotor.Scope.UI.CommonControls): the enums and delegates
// that the plug-in's panels name. Spellings of one option share one value.
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.CommonControls
{
    public delegate void ChangeValueHandler(object parent, object value);

    public delegate void ChangeStringHandler(object parent, string value);

    public delegate void OnDisplayMouseDownDelegate(object sender, MouseEventArgs e);

    public enum ControlSizeOption
    {
        Normal = 0, NORMAL = 0, Standard = 0, Default = 0, DefaultSize = 0, REGULAR = 0, StandardButton = 0,
        Small = 1, ButtonSmall = 1, SmallCaption = 2, SmallCaptionOutside = 3,
        Large = 4, LARGE = 4, VSizeLarge = 5, LargeHeight = 6, NORMAL_LARGE = 7,
        Custom = 8, CustomSize = 8, Manual = 8,
        AutoSize = 9, Auto = 9, Automatic = 9, PreferredSize = 10, AutoNoScroll = 11,
        NONE = 12, NoAdjustment = 13, Medium = 14, ShadowButton = 15, FiveByOne = 16, OneByOne = 17,
        BeltaraToolSize = 18, BeltaraSmallStaticSize = 19, ButtonList = 20, Thin = 21, csNumberTextEntry = 22,
        csEnum = 23, ALL_PROC = 24, DropDown = 25, DropDownList = 26, eControlSizeCaptionBig = 27,
        Value128x50 = 28, Animated = 29, VERY_NARROW = 30
    }

    public enum CaptionSourceOption
    {
        None = 0, CNone = 0,
        Local = 1, Localized = 1,
        Caption = 2, CaptionProp = 2, FromCaption = 2,
        Normal = 3, NORMAL = 3,
        Label = 4, enCaptionSourceLabel = 4, UILabel = 4,
        enCaptionSourceText = 5, FromText = 5,
        FromItems = 6, Expression = 7, AppControlParam = 8, ENUM = 9, UI = 10, BuddyParam = 11, Application = 12,
        Secondary = 13, eCaptionSourceNoChange = 14, MEASUREMENT = 15, Literal = 16, PushButton = 17, Custom = 18,
        Explicit = 19, STRING = 20, Display = 21, ContainerGenerated = 22, Short = 23, UserDefined = 24,
        BuddyCaption = 25, ComboBox = 26, Parameter = 27, Both = 28, ControlDefault = 29
    }

    public enum EnumLineType
    {
        Solid = 0, SOLID = 0, enLineTypeSolid = 0, LINE_TYPE_SOLID = 0, ESOLID = 0, SolidLine = 0,
        Line = 0, Single = 0, Normal = 0, LTNormal = 0, LT_SIMPLE = 0,
        BRIGHTLINE = 1
    }

    public enum EnumLineDirection
    {
        Horizontal = 0, LDHorizontal = 0, Landscape = 0, enLineDirectionRight = 0, ELEFT = 0,
        Vertical = 1, VERTICAL = 1, VERT = 1, LINE_DIRECTION_VERTICAL = 1, LDVertical = 1, enLineDirectionDown = 1
    }

    public enum ButtonTypes
    {
        Normal = 0, Standard = 0, Push = 0, PushButton = 0, NormalPushButton = 0, Plain = 0,
        MomentOn = 1, MomentaryOn = 1, Momentary = 1,
        SystemButton = 2, SWITCH = 3, NonLongShifted = 4, GuardedRadio = 5, ReadWrite = 6, Popup = 7,
        Highlighting = 8, ContentButton = 9, Action = 10, Command = 11
    }

    public enum MPKConnectionType
    {
        NoMPKConnection = 0,
        MPK1 = 1, KnobA = 1, _MPK = 1,
        MPK2 = 2, KnobB = 2, _MPK2 = 2,
        Module = 3, Buddy = 4, enIntegerCoarseDisplayParameter = 5, UIOnly = 6, Application = 7, SingleClick = 8,
        FRONT_PANEL = 9, enRangeCoarseDisplayParameter = 10, MPKConnection_InBuilt = 11, ISDB = 12, APPMGR = 13,
        InitialConnection = 14, Right = 15, NUMERIC = 16, Upper = 17, Lower = 18, Marker = 19, LOW_RES = 20,
        Dedicated = 21, Interface1 = 22, Interface2 = 23
    }

    public enum ButtonLabelOption
    {
        None = 0, Off = 0,
        Text = 1, ShowText = 1, Show = 1, LABEL_ON = 1,
        Normal = 2, UseCaption = 3, BEST_FIT = 4,
        enButtonLabelsAboveButtons = 5, Top = 5
    }

    public enum ActionType
    {
        Radio = 0, RadioButton = 0, enRadioActionType = 0,
        Select = 1, SELECT = 1, SelectMode = 1,
        LIST = 2, Auto = 3, ActionButton = 4, AutomationActionBox = 5, Set = 6, ImmediateActionListDrive = 7,
        Default = 8
    }

    public enum LayoutOrder
    {
        Vertical = 0, enVertical = 0, VerticalList = 0, TopDown = 0, Column = 0,
        Horizontal = 1, HORIZONTAL = 1, LeftToRight = 1, RowWise = 1,
        Normal = 2, CAPTION_TOP = 3, ButtonBeforeCaption = 4
    }

    public enum ImageColorSource
    {
        Fixed = 0, Static = 0, MANUAL = 0,
        Normal = 1, Default = 1,
        None = 2, UILabel = 3, PlainText = 4, ColorScheme = 5, PW_Color = 6
    }

    public enum FaceContentOption
    {
        Text = 0, TextOnly = 0,
        Vector = 1, ImageOrText = 2
    }
}
