#pragma warning disable 1591

namespace VELSAVEL {
	
	
	/// <summary>
	///  AUTO-GENERATED Resource class. Do not change or delete.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::Android.Dialog.Resource.Drawable.dialog_disclosure = global::VELSAVEL.Resource.Drawable.dialog_disclosure;
			global::Android.Dialog.Resource.Drawable.expander_ic_minimized = global::VELSAVEL.Resource.Drawable.expander_ic_minimized;
			global::Android.Dialog.Resource.Id.dialog_BoolField = global::VELSAVEL.Resource.Id.dialog_BoolField;
			global::Android.Dialog.Resource.Id.dialog_Button = global::VELSAVEL.Resource.Id.dialog_Button;
			global::Android.Dialog.Resource.Id.dialog_DisclosureField = global::VELSAVEL.Resource.Id.dialog_DisclosureField;
			global::Android.Dialog.Resource.Id.dialog_HtmlField = global::VELSAVEL.Resource.Id.dialog_HtmlField;
			global::Android.Dialog.Resource.Id.dialog_ImageLeft = global::VELSAVEL.Resource.Id.dialog_ImageLeft;
			global::Android.Dialog.Resource.Id.dialog_ImageRight = global::VELSAVEL.Resource.Id.dialog_ImageRight;
			global::Android.Dialog.Resource.Id.dialog_LabelField = global::VELSAVEL.Resource.Id.dialog_LabelField;
			global::Android.Dialog.Resource.Id.dialog_LabelPercentageField = global::VELSAVEL.Resource.Id.dialog_LabelPercentageField;
			global::Android.Dialog.Resource.Id.dialog_LabelSubtextField = global::VELSAVEL.Resource.Id.dialog_LabelSubtextField;
			global::Android.Dialog.Resource.Id.dialog_Panel = global::VELSAVEL.Resource.Id.dialog_Panel;
			global::Android.Dialog.Resource.Id.dialog_RadioButtonList = global::VELSAVEL.Resource.Id.dialog_RadioButtonList;
			global::Android.Dialog.Resource.Id.dialog_SliderField = global::VELSAVEL.Resource.Id.dialog_SliderField;
			global::Android.Dialog.Resource.Id.dialog_Spinner = global::VELSAVEL.Resource.Id.dialog_Spinner;
			global::Android.Dialog.Resource.Id.dialog_ValueField = global::VELSAVEL.Resource.Id.dialog_ValueField;
			global::Android.Dialog.Resource.Layout.dialog_achievements = global::VELSAVEL.Resource.Layout.dialog_achievements;
			global::Android.Dialog.Resource.Layout.dialog_boolfieldleft = global::VELSAVEL.Resource.Layout.dialog_boolfieldleft;
			global::Android.Dialog.Resource.Layout.dialog_boolfieldright = global::VELSAVEL.Resource.Layout.dialog_boolfieldright;
			global::Android.Dialog.Resource.Layout.dialog_boolfieldsubleft = global::VELSAVEL.Resource.Layout.dialog_boolfieldsubleft;
			global::Android.Dialog.Resource.Layout.dialog_boolfieldsubright = global::VELSAVEL.Resource.Layout.dialog_boolfieldsubright;
			global::Android.Dialog.Resource.Layout.dialog_button = global::VELSAVEL.Resource.Layout.dialog_button;
			global::Android.Dialog.Resource.Layout.dialog_datefield = global::VELSAVEL.Resource.Layout.dialog_datefield;
			global::Android.Dialog.Resource.Layout.dialog_fieldsetlabel = global::VELSAVEL.Resource.Layout.dialog_fieldsetlabel;
			global::Android.Dialog.Resource.Layout.dialog_floatimage = global::VELSAVEL.Resource.Layout.dialog_floatimage;
			global::Android.Dialog.Resource.Layout.dialog_html = global::VELSAVEL.Resource.Layout.dialog_html;
			global::Android.Dialog.Resource.Layout.dialog_labelfieldbelow = global::VELSAVEL.Resource.Layout.dialog_labelfieldbelow;
			global::Android.Dialog.Resource.Layout.dialog_labelfieldright = global::VELSAVEL.Resource.Layout.dialog_labelfieldright;
			global::Android.Dialog.Resource.Layout.dialog_multiline_labelfieldbelow = global::VELSAVEL.Resource.Layout.dialog_multiline_labelfieldbelow;
			global::Android.Dialog.Resource.Layout.dialog_multiline_twolabelfield = global::VELSAVEL.Resource.Layout.dialog_multiline_twolabelfield;
			global::Android.Dialog.Resource.Layout.dialog_onofffieldright = global::VELSAVEL.Resource.Layout.dialog_onofffieldright;
			global::Android.Dialog.Resource.Layout.dialog_panel = global::VELSAVEL.Resource.Layout.dialog_panel;
			global::Android.Dialog.Resource.Layout.dialog_root = global::VELSAVEL.Resource.Layout.dialog_root;
			global::Android.Dialog.Resource.Layout.dialog_selectlist = global::VELSAVEL.Resource.Layout.dialog_selectlist;
			global::Android.Dialog.Resource.Layout.dialog_selectlistfield = global::VELSAVEL.Resource.Layout.dialog_selectlistfield;
			global::Android.Dialog.Resource.Layout.dialog_textarea = global::VELSAVEL.Resource.Layout.dialog_textarea;
			global::Android.Dialog.Resource.Layout.dialog_textfieldbelow = global::VELSAVEL.Resource.Layout.dialog_textfieldbelow;
			global::Android.Dialog.Resource.Layout.dialog_textfieldright = global::VELSAVEL.Resource.Layout.dialog_textfieldright;
			global::ZXing.Mobile.Resource.Id.contentFrame = global::VELSAVEL.Resource.Id.contentFrame;
			global::ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = global::VELSAVEL.Resource.Layout.zxingscanneractivitylayout;
			global::ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = global::VELSAVEL.Resource.Layout.zxingscannerfragmentlayout;
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int barcode_scanner = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int dialog_disclosure = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int drawer_shadow_dark = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int drawer_shadow_light = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int expander_ic_minimized = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ic_drawer_dark = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int ic_drawer_light = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Icon = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int menu_bpm = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int menu_bpm_c = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int menu_chi = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int menu_chi_c = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int menu_comm = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int menu_comm_c = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int menu_flow = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int menu_flow_c = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int menu_form = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int menu_form_c = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int menu_login = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int menu_login_c = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int menu_my = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int menu_my_c = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int menu_rpt = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int menu_rpt_c = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int menu_text = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int menu_text_c = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int spalsh = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int splash = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int Title = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int ic_action_star = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int ic_action_move = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int ic_action_file = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int ic_action_paste = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int ic_action_edit = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int ic_action_graph = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int logo = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int Treasure = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int basic = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int Briefcase_icon = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int flow = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int Chart_icon = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int interface_icon = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int home = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int favourite = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int fun = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int order = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int style = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int store = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int chart = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int info = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int close = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int drawer_shadow = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int ic_drawer = 2130837556;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f070010
			public const int ApproveButton = 2131165200;
			
			// aapt resource value: 0x7f07001a
			public const int Icon = 2131165210;
			
			// aapt resource value: 0x7f070018
			public const int MenuImage = 2131165208;
			
			// aapt resource value: 0x7f070019
			public const int MenuName = 2131165209;
			
			// aapt resource value: 0x7f07000f
			public const int RejectButton = 2131165199;
			
			// aapt resource value: 0x7f07001b
			public const int Text1 = 2131165211;
			
			// aapt resource value: 0x7f070011
			public const int btnChoose = 2131165201;
			
			// aapt resource value: 0x7f07000e
			public const int button_bar = 2131165198;
			
			// aapt resource value: 0x7f070023
			public const int contentFrame = 2131165219;
			
			// aapt resource value: 0x7f07001d
			public const int content_frame = 2131165213;
			
			// aapt resource value: 0x7f070004
			public const int dialog_BoolField = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int dialog_Button = 2131165189;
			
			// aapt resource value: 0x7f07000b
			public const int dialog_DisclosureField = 2131165195;
			
			// aapt resource value: 0x7f070009
			public const int dialog_HtmlField = 2131165193;
			
			// aapt resource value: 0x7f070007
			public const int dialog_ImageLeft = 2131165191;
			
			// aapt resource value: 0x7f070002
			public const int dialog_ImageRight = 2131165186;
			
			// aapt resource value: 0x7f070000
			public const int dialog_LabelField = 2131165184;
			
			// aapt resource value: 0x7f070003
			public const int dialog_LabelPercentageField = 2131165187;
			
			// aapt resource value: 0x7f070001
			public const int dialog_LabelSubtextField = 2131165185;
			
			// aapt resource value: 0x7f07000a
			public const int dialog_Panel = 2131165194;
			
			// aapt resource value: 0x7f07000c
			public const int dialog_RadioButtonList = 2131165196;
			
			// aapt resource value: 0x7f070008
			public const int dialog_SliderField = 2131165192;
			
			// aapt resource value: 0x7f07000d
			public const int dialog_Spinner = 2131165197;
			
			// aapt resource value: 0x7f070006
			public const int dialog_ValueField = 2131165190;
			
			// aapt resource value: 0x7f07001c
			public const int drawer_layout = 2131165212;
			
			// aapt resource value: 0x7f070013
			public const int edittext = 2131165203;
			
			// aapt resource value: 0x7f070015
			public const int gridView = 2131165205;
			
			// aapt resource value: 0x7f070016
			public const int imgThumbnail = 2131165206;
			
			// aapt resource value: 0x7f07001f
			public const int inputSearch = 2131165215;
			
			// aapt resource value: 0x7f070024
			public const int itemMenu1 = 2131165220;
			
			// aapt resource value: 0x7f070025
			public const int itemMenu2 = 2131165221;
			
			// aapt resource value: 0x7f070026
			public const int itemMenu3 = 2131165222;
			
			// aapt resource value: 0x7f070027
			public const int itemMenu4 = 2131165223;
			
			// aapt resource value: 0x7f070028
			public const int itemMenu5 = 2131165224;
			
			// aapt resource value: 0x7f070029
			public const int itemMenu6 = 2131165225;
			
			// aapt resource value: 0x7f07001e
			public const int left_drawer = 2131165214;
			
			// aapt resource value: 0x7f070020
			public const int list_view = 2131165216;
			
			// aapt resource value: 0x7f070021
			public const int slist_view = 2131165217;
			
			// aapt resource value: 0x7f070012
			public const int textView = 2131165202;
			
			// aapt resource value: 0x7f070014
			public const int title = 2131165204;
			
			// aapt resource value: 0x7f070017
			public const int tvDisplayName = 2131165207;
			
			// aapt resource value: 0x7f070022
			public const int webview = 2131165218;
			
			// aapt resource value: 0x7f07002a
			public const int home_content_frame = 2131165226;
			
			// aapt resource value: 0x7f07002b
			public const int imgLogo = 2131165227;
			
			// aapt resource value: 0x7f07002c
			public const int gvMenu = 2131165228;
			
			// aapt resource value: 0x7f07002d
			public const int Image1 = 2131165229;
			
			// aapt resource value: 0x7f07002e
			public const int LaunchCellImage = 2131165230;
			
			// aapt resource value: 0x7f07002f
			public const int LaunchCellText = 2131165231;
			
			// aapt resource value: 0x7f070030
			public const int list = 2131165232;
			
			// aapt resource value: 0x7f070031
			public const int ActivityIcon = 2131165233;
			
			// aapt resource value: 0x7f070032
			public const int ActivityTitle = 2131165234;
			
			// aapt resource value: 0x7f070033
			public const int img = 2131165235;
			
			// aapt resource value: 0x7f070034
			public const int btnMain = 2131165236;
			
			// aapt resource value: 0x7f070035
			public const int filtertext = 2131165237;
			
			// aapt resource value: 0x7f070036
			public const int itemsvalue = 2131165238;
			
			// aapt resource value: 0x7f070037
			public const int filterText = 2131165239;
			
			// aapt resource value: 0x7f070038
			public const int lvItems = 2131165240;
			
			// aapt resource value: 0x7f070039
			public const int textview = 2131165241;
			
			// aapt resource value: 0x7f07003a
			public const int EditText = 2131165242;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int dialog_achievements = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int dialog_boolfieldleft = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int dialog_boolfieldright = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int dialog_boolfieldsubleft = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int dialog_boolfieldsubright = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int dialog_button = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int dialog_datefield = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int dialog_fieldsetlabel = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int dialog_floatimage = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int dialog_html = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int dialog_labelfieldbelow = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int dialog_labelfieldright = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int dialog_multiline_labelfieldbelow = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int dialog_multiline_twolabelfield = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int dialog_onofffieldright = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int dialog_panel = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int dialog_root = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int dialog_selectlist = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int dialog_selectlistfield = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int dialog_textarea = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int dialog_textfieldbelow = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int dialog_textfieldright = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int dialogView = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int dialogViewButton = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int dialogViewScan = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int input_dialog = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int MainGridView = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int MainGridViewCell = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int menuItem = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int MyActivityListItem = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int page_home_view = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int searchView = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int slistView = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int title = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int web_view = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int zxingscanneractivitylayout = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int zxingscannerfragmentlayout = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int Home = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int MainMenu = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int ServeLayout = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int LaunchCell = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int FavouriteFrag = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int ActivityList_Row = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int FavouriteLayout = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int AboutFrag = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int AboutText = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int SampleFilter = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int FuncListData = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int RelaListData = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int FlowFrag = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int DetailData = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int FlowDetail = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int Dialog_Layout = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int Report = 2130903093;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f060000
			public const int FuncMenu = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int SetupMenu = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int web_view = 2131099650;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040003
			public const int drawer_close = 2130968579;
			
			// aapt resource value: 0x7f040002
			public const int drawer_open = 2130968578;
			
			// aapt resource value: 0x7f040004
			public const int menu_refresh = 2130968580;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f050000
			public const int Theme_Splash = 2131034112;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
