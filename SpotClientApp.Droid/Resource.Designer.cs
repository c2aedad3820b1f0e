#pragma warning disable 1591

namespace SpotClientApp.Droid {
	public partial class Resource {
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f070000
			public const int abc_ic_lock_off_material = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int abc_ic_voice_search_api_material = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int ic_stat_name = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int ic_status_launcher_default = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int icon = 2131165188;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0b0000
			public const int tabs = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int toolbar = 2131427329;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f0e0000
			public const int app_name = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int mainpage_message_service_on = 2131623937;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f0f0000
			public const int Theme_Main = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int Theme_Splash = 2131689473;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public class Xml {
			// aapt resource value: 0x7f100000
			public const int image_share_filepaths = 2131755008;
			
			// aapt resource value: 0x7f100001
			public const int standalone_badge = 2131755009;
			
			// aapt resource value: 0x7f100002
			public const int standalone_badge_gravity_bottom_end = 2131755010;
			
			// aapt resource value: 0x7f100003
			public const int standalone_badge_gravity_bottom_start = 2131755011;
			
			// aapt resource value: 0x7f100004
			public const int standalone_badge_gravity_top_start = 2131755012;
			
			// aapt resource value: 0x7f100005
			public const int standalone_badge_offset = 2131755013;
			
			// aapt resource value: 0x7f100006
			public const int xamarin_essentials_fileprovider_file_paths = 2131755014;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
