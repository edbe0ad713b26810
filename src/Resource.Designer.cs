#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("slidingTap.Resource", IsApplication=true)]

namespace slidingTap {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public class Attribute {
			
			public const int adSize = 2130771974;
			
			public const int adSizes = 2130771975;
			
			public const int adUnitId = 2130771976;
			
			public const int buttonSize = 2130771971;
			
			public const int circleCrop = 2130771970;
			
			public const int colorScheme = 2130771972;
			
			public const int imageAspectRatio = 2130771969;
			
			public const int imageAspectRatioAdjust = 2130771968;
			
			public const int scopeUris = 2130771973;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			public const int common_google_signin_btn_text_dark = 2131099656;
			
			public const int common_google_signin_btn_text_dark_default = 2131099648;
			
			public const int common_google_signin_btn_text_dark_disabled = 2131099649;
			
			public const int common_google_signin_btn_text_dark_focused = 2131099650;
			
			public const int common_google_signin_btn_text_dark_pressed = 2131099651;
			
			public const int common_google_signin_btn_text_light = 2131099657;
			
			public const int common_google_signin_btn_text_light_default = 2131099652;
			
			public const int common_google_signin_btn_text_light_disabled = 2131099653;
			
			public const int common_google_signin_btn_text_light_focused = 2131099654;
			
			public const int common_google_signin_btn_text_light_pressed = 2131099655;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Drawable {
			
			public const int alarm1 = 2130837504;
			
			public const int alarm2 = 2130837505;
			
			public const int asr3 = 2130837506;
			
			public const int aya = 2130837507;
			
			public const int common_full_open_on_phone = 2130837508;
			
			public const int common_google_signin_btn_icon_dark = 2130837509;
			
			public const int common_google_signin_btn_icon_dark_disabled = 2130837510;
			
			public const int common_google_signin_btn_icon_dark_focused = 2130837511;
			
			public const int common_google_signin_btn_icon_dark_normal = 2130837512;
			
			public const int common_google_signin_btn_icon_dark_pressed = 2130837513;
			
			public const int common_google_signin_btn_icon_light = 2130837514;
			
			public const int common_google_signin_btn_icon_light_disabled = 2130837515;
			
			public const int common_google_signin_btn_icon_light_focused = 2130837516;
			
			public const int common_google_signin_btn_icon_light_normal = 2130837517;
			
			public const int common_google_signin_btn_icon_light_pressed = 2130837518;
			
			public const int common_google_signin_btn_text_dark = 2130837519;
			
			public const int common_google_signin_btn_text_dark_disabled = 2130837520;
			
			public const int common_google_signin_btn_text_dark_focused = 2130837521;
			
			public const int common_google_signin_btn_text_dark_normal = 2130837522;
			
			public const int common_google_signin_btn_text_dark_pressed = 2130837523;
			
			public const int common_google_signin_btn_text_light = 2130837524;
			
			public const int common_google_signin_btn_text_light_disabled = 2130837525;
			
			public const int common_google_signin_btn_text_light_focused = 2130837526;
			
			public const int common_google_signin_btn_text_light_normal = 2130837527;
			
			public const int common_google_signin_btn_text_light_pressed = 2130837528;
			
			public const int Duaicon = 2130837529;
			
			public const int Icon = 2130837530;
			
			public const int locationIcon1 = 2130837531;
			
			public const int menu10 = 2130837532;
			
			public const int methodIcon = 2130837533;
			
			public const int moon = 2130837534;
			
			public const int muIcon1 = 2130837535;
			
			public const int muIcon2 = 2130837536;
			
			public const int muslom5 = 2130837537;
			
			public const int muslom6 = 2130837538;
			
			public const int north = 2130837539;
			
			public const int notify1 = 2130837540;
			
			public const int notify4 = 2130837541;
			
			public const int pause3 = 2130837542;
			
			public const int play2 = 2130837543;
			
			public const int quran12 = 2130837544;
			
			public const int quranIcon1 = 2130837545;
			
			public const int quranIcon2 = 2130837546;
			
			public const int ramadanIcon = 2130837547;
			
			public const int shareIcon = 2130837548;
			
			public const int sleepIcon = 2130837549;
			
			public const int sunriseIcon2 = 2130837550;
			
			public const int themeicon2 = 2130837551;
			
			public const int up = 2130837552;
			
			public const int whihtBackground = 2130837553;
			
			public const int auth = 2130837554;
			
			public const int douaIcon2 = 2130837555;
			
			public const int icon = 2130837556;
			
			public const int pause = 2130837557;
			
			public const int play = 2130837558;
			
			public const int quietMood = 2130837559;
			
			public const int rowchek = 2130837560;
			
			public const int speaker = 2130837561;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			public const int LocationLayout = 2131296293;
			
			public const int LocationLayout2 = 2131296294;
			
			public const int adView1 = 2131296283;
			
			public const int adView2 = 2131296288;
			
			public const int adView3 = 2131296269;
			
			public const int adView4 = 2131296273;
			
			public const int adjust_height = 2131296256;
			
			public const int adjust_width = 2131296257;
			
			public const int asrMethodLayout = 2131296337;
			
			public const int asrMethodLayout2 = 2131296338;
			
			public const int asrTxt = 2131296340;
			
			public const int auto = 2131296262;
			
			public const int azkarMasaCk = 2131296316;
			
			public const int azkarMasaLayout = 2131296315;
			
			public const int azkarMasaLayout2 = 2131296317;
			
			public const int azkarMasaTxt = 2131296319;
			
			public const int azkarSabahCk = 2131296310;
			
			public const int azkarSabahLayout = 2131296309;
			
			public const int azkarSabahLayout2 = 2131296311;
			
			public const int azkarSabahTxt = 2131296313;
			
			public const int azkarSettingLayout = 2131296307;
			
			public const int azkarSleepCk = 2131296327;
			
			public const int azkarSleepLayout = 2131296326;
			
			public const int azkarSleepLayout2 = 2131296328;
			
			public const int azkarSleepTxt = 2131296330;
			
			public const int azkarUpCk = 2131296322;
			
			public const int azkarUpLayout2 = 2131296323;
			
			public const int azkarUpLayout = 2131296321;
			
			public const int azkarUpTxt = 2131296325;
			
			public const int background_image_view = 2131296352;
			
			public const int bustart = 2131296286;
			
			public const int butSetting = 2131296354;
			
			public const int butShare = 2131296353;
			
			public const int button1 = 2131296271;
			
			public const int button2 = 2131296280;
			
			public const int calTxt = 2131296335;
			
			public const int cityTxt = 2131296272;
			
			public const int dark = 2131296263;
			
			public const int delayCk = 2131296348;
			
			public const int delayLayout = 2131296347;
			
			public const int delayLayout2 = 2131296349;
			
			public const int delayTxt = 2131296351;
			
			public const int genralLayout = 2131296289;
			
			public const int gridView1 = 2131296268;
			
			public const int icon_only = 2131296259;
			
			public const int imageView1 = 2131296270;
			
			public const int imageView10 = 2131296314;
			
			public const int imageView11 = 2131296320;
			
			public const int imageView2 = 2131296296;
			
			public const int imageView3 = 2131296336;
			
			public const int imageView4 = 2131296341;
			
			public const int imageView5 = 2131296346;
			
			public const int imageView7 = 2131296301;
			
			public const int imageView8 = 2131296306;
			
			public const int light = 2131296264;
			
			public const int linearLayout1 = 2131296266;
			
			public const int linearLayout2 = 2131296284;
			
			public const int listView1 = 2131296265;
			
			public const int locationTxt = 2131296295;
			
			public const int none = 2131296258;
			
			public const int northMethodLayout = 2131296342;
			
			public const int northMethodLayout2 = 2131296343;
			
			public const int northTxt = 2131296345;
			
			public const int notifyLayout = 2131296297;
			
			public const int notifyLayout2 = 2131296298;
			
			public const int notifyTxt = 2131296300;
			
			public const int notifyTypeLayout = 2131296302;
			
			public const int notifyTypeLayout2 = 2131296303;
			
			public const int notifyTypeTxt = 2131296305;
			
			public const int outerFrgmentLayout = 2131296279;
			
			public const int pager = 2131296281;
			
			public const int pager2 = 2131296282;
			
			public const int prayMethodLayout = 2131296332;
			
			public const int prayMethodLayout2 = 2131296333;
			
			public const int praySettingLayout = 2131296331;
			
			public const int scrollView1 = 2131296274;
			
			public const int seekBar1 = 2131296285;
			
			public const int standard = 2131296260;
			
			public const int strtPauseBtn = 2131296287;
			
			public const int textView1 = 2131296267;
			
			public const int textView2 = 2131296275;
			
			public const int themLayout = 2131296290;
			
			public const int themLayout2 = 2131296291;
			
			public const int themeTxt = 2131296292;
			
			public const int txt1 = 2131296278;
			
			public const int txt10 = 2131296304;
			
			public const int txt12 = 2131296312;
			
			public const int txt13 = 2131296318;
			
			public const int txt14 = 2131296324;
			
			public const int txt15 = 2131296329;
			
			public const int txt2 = 2131296276;
			
			public const int txt3 = 2131296277;
			
			public const int txt4 = 2131296308;
			
			public const int txt5 = 2131296334;
			
			public const int txt6 = 2131296339;
			
			public const int txt7 = 2131296344;
			
			public const int txt8 = 2131296350;
			
			public const int txt9 = 2131296299;
			
			public const int wide = 2131296261;
			
			public const int addQuran = 2131296355;
			
			public const int adView_x = 2131296356;
			
			public const int adViewU = 2131296357;
			
			public const int asrMethod_linear = 2131296358;
			
			public const int asrMethod_txt = 2131296359;
			
			public const int automaticBt = 2131296360;
			
			public const int azkarMasa_ck = 2131296361;
			
			public const int azkarMasa_linear = 2131296362;
			
			public const int azkarMasaTime_txt = 2131296363;
			
			public const int azkarSabah_ck = 2131296364;
			
			public const int azkarSabah_linear = 2131296365;
			
			public const int azkarSabahTime_txt = 2131296366;
			
			public const int azkarSleep_ck = 2131296367;
			
			public const int azkarSleep_linear = 2131296368;
			
			public const int azkarSleepTime_txt = 2131296369;
			
			public const int azkarUp_ck = 2131296370;
			
			public const int azkarUp_linear = 2131296371;
			
			public const int azkarUpTime_txt = 2131296372;
			
			public const int button3 = 2131296373;
			
			public const int delay_ck = 2131296374;
			
			public const int delay_linear = 2131296375;
			
			public const int douaDetails = 2131296376;
			
			public const int douaTitle = 2131296377;
			
			public const int editText1 = 2131296378;
			
			public const int gridView = 2131296379;
			
			public const int listQuranname = 2131296380;
			
			public const int location_linear = 2131296381;
			
			public const int location_txt = 2131296382;
			
			public const int mainDetailsActivity_AdView = 2131296383;
			
			public const int northMethod_linear = 2131296384;
			
			public const int northMethod_txt = 2131296385;
			
			public const int notify_linear = 2131296386;
			
			public const int notify_txt = 2131296387;
			
			public const int notifyType_linear = 2131296388;
			
			public const int notifyWay_txt = 2131296389;
			
			public const int prayMethod_linear = 2131296390;
			
			public const int prayMethod_txt = 2131296391;
			
			public const int setting = 2131296392;
			
			public const int share = 2131296393;
			
			public const int Sora_nameTitle = 2131296394;
			
			public const int soraList_grid = 2131296395;
			
			public const int startPause = 2131296396;
			
			public const int tabAdaayLayout_ListView = 2131296397;
			
			public const int tabAdaayListItem_Title = 2131296398;
			
			public const int tapName = 2131296399;
			
			public const int textView3 = 2131296400;
			
			public const int textView345 = 2131296401;
			
			public const int textView4 = 2131296402;
			
			public const int theme_linear = 2131296403;
			
			public const int theme_txt = 2131296404;
			
			public const int txtAya = 2131296405;
			
			public const int txtDate = 2131296406;
			
			public const int txtInfo = 2131296407;
			
			public const int viewPagerU = 2131296408;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			public const int google_play_services_version = 2130968576;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			public const int adaayLayout = 2130903040;
			
			public const int ayaLayout = 2130903041;
			
			public const int azanLayout = 2130903042;
			
			public const int chooseCityLayout = 2130903043;
			
			public const int douaDetailsLayout = 2130903044;
			
			public const int DouaTicket = 2130903045;
			
			public const int followFragment = 2130903046;
			
			public const int followTicket = 2130903047;
			
			public const int layout1 = 2130903048;
			
			public const int layout2 = 2130903049;
			
			public const int listenLayout = 2130903050;
			
			public const int listenSoraTicket = 2130903051;
			
			public const int locationDilogLayout = 2130903052;
			
			public const int locationWayDilogLayout = 2130903053;
			
			public const int Main = 2130903054;
			
			public const int mainLayout = 2130903055;
			
			public const int playerLayout = 2130903056;
			
			public const int prayTicket = 2130903057;
			
			public const int prayTimeLayout = 2130903058;
			
			public const int quranSoarLayout = 2130903059;
			
			public const int settingLayout = 2130903060;
			
			public const int soraDilogLayout = 2130903061;
			
			public const int splashLayout = 2130903062;
			
			public const int ayaDialogFragment = 2130903063;
			
			public const int azanActivity = 2130903064;
			
			public const int cityDilogBox = 2130903065;
			
			public const int douaDetails = 2130903066;
			
			public const int followTable = 2130903067;
			
			public const int googleLocationDialogFragment = 2130903068;
			
			public const int listenFragment = 2130903069;
			
			public const int locationDilogBox = 2130903070;
			
			public const int locationLayout = 2130903071;
			
			public const int mainTable = 2130903072;
			
			public const int playerActivity = 2130903073;
			
			public const int prayTable = 2130903074;
			
			public const int prayTimeFragment = 2130903075;
			
			public const int quranSoarActvity = 2130903076;
			
			public const int rowDetail = 2130903077;
			
			public const int setting = 2130903078;
			
			public const int soraList = 2130903079;
			
			public const int splashActivity = 2130903080;
			
			public const int suwarGridItem = 2130903081;
			
			public const int tabAdaayLayout = 2130903082;
			
			public const int tabAdaayListItemLayout = 2130903083;
			
			public const int upper_text_view = 2130903084;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			public const int mainMenu = 2131230720;
			
			public const int topMenu = 2131230721;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class String {
			
			public const int ApplicationName = 2131034147;
			
			public const int Banner = 2131034151;
			
			public const int Banner2 = 2131034152;
			
			public const int Banner3 = 2131034153;
			
			public const int Banner4 = 2131034154;
			
			public const int Banner5 = 2131034155;
			
			public const int Hello = 2131034146;
			
			public const int accept = 2131034129;
			
			public const int common_google_play_services_enable_button = 2131034113;
			
			public const int common_google_play_services_enable_text = 2131034114;
			
			public const int common_google_play_services_enable_title = 2131034115;
			
			public const int common_google_play_services_install_button = 2131034116;
			
			public const int common_google_play_services_install_text = 2131034117;
			
			public const int common_google_play_services_install_title = 2131034118;
			
			public const int common_google_play_services_notification_ticker = 2131034119;
			
			public const int common_google_play_services_unknown_issue = 2131034112;
			
			public const int common_google_play_services_unsupported_text = 2131034120;
			
			public const int common_google_play_services_update_button = 2131034121;
			
			public const int common_google_play_services_update_text = 2131034122;
			
			public const int common_google_play_services_update_title = 2131034123;
			
			public const int common_google_play_services_updating_text = 2131034124;
			
			public const int common_google_play_services_wear_update_text = 2131034125;
			
			public const int common_open_on_phone = 2131034126;
			
			public const int common_signin_button_text = 2131034127;
			
			public const int common_signin_button_text_long = 2131034128;
			
			public const int create_calendar_message = 2131034130;
			
			public const int create_calendar_title = 2131034131;
			
			public const int debug_menu_ad_information = 2131034132;
			
			public const int debug_menu_creative_preview = 2131034133;
			
			public const int debug_menu_title = 2131034134;
			
			public const int debug_menu_troubleshooting = 2131034135;
			
			public const int decline = 2131034136;
			
			public const int default_web_client_id = 2131034141;
			
			public const int firebase_database_url = 2131034142;
			
			public const int gcm_defaultSenderId = 2131034139;
			
			public const int google_api_key = 2131034143;
			
			public const int google_app_id = 2131034140;
			
			public const int google_crash_reporting_api_key = 2131034144;
			
			public const int google_storage_bucket = 2131034145;
			
			public const int interstitial_ad_unit_id = 2131034156;
			
			public const int ssCount = 2131034149;
			
			public const int ssName = 2131034148;
			
			public const int ssNo = 2131034150;
			
			public const int store_picture_message = 2131034137;
			
			public const int store_picture_title = 2131034138;
			
			public const int interstitialAdUnitID = 2131034157;
			
			public const int sCount = 2131034158;
			
			public const int sName = 2131034159;
			
			public const int sNo = 2131034160;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			public const int Theme_IAPTheme = 2131165184;
			
			public const int Theme_Splash = 2131165185;
			
			public const int Theme_main = 2131165186;
			
			public const int darkFirst = 2131165188;
			
			public const int darkSecond = 2131165190;
			
			public const int lightFirst = 2131165187;
			
			public const int lightSecond = 2131165189;
			
			public const int LightTheme = 2131165191;
			
			public const int LightTheme2 = 2131165192;
			
			public const int LightTheme3 = 2131165193;
			
			public const int LightTheme4 = 2131165194;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {

			public static int[] AdsAttrs = new int[] {
				2130771974,
				2130771975,
				2130771976};

			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			public static int[] LoadingImageView = new int[] {
				2130771968,
				2130771969,
				2130771970};

			
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			public static int[] SignInButton = new int[] {
				2130771971,
				2130771972,
				2130771973};

			
			// aapt resource value: 0
			public const int SignInButton_buttonSize = 0;
			
			// aapt resource value: 1
			public const int SignInButton_colorScheme = 1;
			
			// aapt resource value: 2
			public const int SignInButton_scopeUris = 2;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
