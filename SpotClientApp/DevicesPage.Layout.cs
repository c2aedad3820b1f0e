/*
 * Builds the devices page's view tree in code: a header, panels for searching, no devices, a
 * beacon list and location permission whose visibility follows bound view-model flags, then QR and
 * device-ID connect options.
 */
namespace SpotClientApp
{
	using FFImageLoading.Svg.Forms;
	using SpotClientApp.Controls;
	using Xamarin.Forms;

	public partial class DevicesPage : ContentPage
	{
		private void InitializeComponent()
		{
			SetDynamicResource(VisualElement.BackgroundColorProperty, "offWhite");
			Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 30, 0, 0) : new Thickness(0, 0, 0, 0);

			var rootLayout = new StackLayout { Orientation = StackOrientation.Vertical, Spacing = 0 };
			rootLayout.SetBinding(Xamarin.Forms.Layout.PaddingProperty, Converted("24,24,24,24", "PaddingMarginConverter"));

			var header = new Header { Title = Translate("DevicesPage_Title"), VerticalOptions = LayoutOptions.Start };
			header.SetBinding(Header.HeadshotProperty, "Headshot");
			header.SetBinding(Header.SettingsProperty, "LogoutCommand");
			rootLayout.Children.Add(header);

			var devicesLayout = new StackLayout { Orientation = StackOrientation.Vertical, VerticalOptions = LayoutOptions.Start };
			devicesLayout.SetBinding(View.MarginProperty, Converted("0,24,0,24", "PaddingMarginConverter"));
			devicesLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowDevicesLayout");

			var searchingPanel = new StackLayout { HorizontalOptions = LayoutOptions.Center, Spacing = 0 };
			searchingPanel.SetBinding(View.MarginProperty, Converted("0,124,0,0", "PaddingMarginConverter"));
			searchingPanel.SetBinding(VisualElement.IsVisibleProperty, "ShowSearchingPanel");
			searchingPanel.Children.Add(CreateImage("88", "Devices_graphic-illustration-search-default"));
			searchingPanel.Children.Add(CreateLabel("Muli-ExtraBold", "24", "DevicesPage_LookingForNearbyDevices", "0,8,0,8"));
			searchingPanel.Children.Add(CreateLabel("Muli-Regular", "18", "DevicesPage_InfoLookingFor", null));
			var searchingIndicator = new ActivityIndicator { IsRunning = true };
			searchingIndicator.SetBinding(View.MarginProperty, Converted("0,24,0,0", "PaddingMarginConverter"));
			searchingIndicator.SetDynamicResource(ActivityIndicator.ColorProperty, "grey-80");
			searchingPanel.Children.Add(searchingIndicator);
			devicesLayout.Children.Add(searchingPanel);

			var noDevicesPanel = new StackLayout { HorizontalOptions = LayoutOptions.Center, Spacing = 0 };
			noDevicesPanel.SetBinding(View.MarginProperty, Converted("0,124,0,0", "PaddingMarginConverter"));
			noDevicesPanel.SetBinding(VisualElement.IsVisibleProperty, "ShowNoDevicesAvailable");
			noDevicesPanel.Children.Add(CreateImage("88", "Devices_graphic-illustration-search-none"));
			noDevicesPanel.Children.Add(CreateLabel("Muli-ExtraBold", "24", "DevicesPage_NoDevices", "0,8,0,8"));
			noDevicesPanel.Children.Add(CreateLabel("Muli-Regular", "18", "DevicesPage_InfoNoDevices", null));
			var noDevicesRefresh = new RefreshList { HorizontalOptions = LayoutOptions.Center };
			noDevicesRefresh.SetBinding(View.MarginProperty, Converted("0,24,0,0", "PaddingMarginConverter"));
			noDevicesPanel.Children.Add(noDevicesRefresh);
			devicesLayout.Children.Add(noDevicesPanel);

			var devicesPanel = new StackLayout { Spacing = 0 };
			devicesPanel.SetBinding(VisualElement.IsVisibleProperty, "DevicesAvailable");

			var subtitleLabel = new Label();
			subtitleLabel.SetDynamicResource(Label.FontFamilyProperty, "Muli-Bold");
			subtitleLabel.SetBinding(Label.FontSizeProperty, Converted("16", "FontSizeConverter"));
			subtitleLabel.SetBinding(Label.TextProperty, "Subtitle");
			subtitleLabel.SetDynamicResource(Label.TextColorProperty, "dark");
			devicesPanel.Children.Add(subtitleLabel);

			var listGrid = new Grid();
			listGrid.SetBinding(View.MarginProperty, Converted("-12,2,-12,24", "PaddingMarginConverter"));

			lstBeacons = new ListView
			{
				StyleId = "lstBeacons",
				BackgroundColor = Color.Transparent,
				HasUnevenRows = true,
				SelectionMode = ListViewSelectionMode.None,
				SeparatorVisibility = SeparatorVisibility.None
			};
			lstBeacons.SetBinding(VisualElement.HeightRequestProperty, new Binding("Spots.Count", converter: (IValueConverter)StaticResource("DeviceListTableHeightConverter")));
			lstBeacons.SetBinding(ListView.ItemsSourceProperty, "Spots");
			lstBeacons.ItemTemplate = CreateBeaconTemplate();
			var itemTappedBehavior = new EventToCommandBehavior();
			itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ConnectByNameCommand", source: lstBeacons));
			itemTappedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemTapped");
			lstBeacons.Behaviors.Add(itemTappedBehavior);
			listGrid.Children.Add(lstBeacons);

			var connectivityOverlay = new Grid { HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
			connectivityOverlay.SetDynamicResource(VisualElement.BackgroundColorProperty, "greyDark-20");
			connectivityOverlay.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasConnectivity", converter: (IValueConverter)StaticResource("InverseBoolConverter")));
			listGrid.Children.Add(connectivityOverlay);
			devicesPanel.Children.Add(listGrid);

			var devicesRefresh = new RefreshList { HorizontalOptions = LayoutOptions.Center };
			devicesRefresh.SetBinding(VisualElement.IsVisibleProperty, new Binding("Searching", converter: (IValueConverter)StaticResource("InverseBoolConverter")));
			devicesPanel.Children.Add(devicesRefresh);

			var devicesIndicator = new ActivityIndicator { IsRunning = true };
			devicesIndicator.SetBinding(VisualElement.HeightRequestProperty, Converted("32", "HeightConverter"));
			devicesIndicator.SetBinding(VisualElement.IsVisibleProperty, "Searching");
			devicesIndicator.SetDynamicResource(ActivityIndicator.ColorProperty, "grey-80");
			devicesPanel.Children.Add(devicesIndicator);
			devicesLayout.Children.Add(devicesPanel);

			var allowLocationPanel = new StackLayout { HorizontalOptions = LayoutOptions.Center, Spacing = 0 };
			allowLocationPanel.SetBinding(View.MarginProperty, Converted("0,148,0,0", "PaddingMarginConverter"));
			allowLocationPanel.SetBinding(VisualElement.IsVisibleProperty, "ShowAllowLocation");
			allowLocationPanel.Children.Add(CreateImage("48", "Common_location"));
			allowLocationPanel.Children.Add(CreateLabel("Muli-ExtraBold", "24", "DevicesPage_NoDiscovery", "0,24,0,8"));
			allowLocationPanel.Children.Add(CreateLabel("Muli-Regular", "18", "DevicesPage_NoDiscovery_Content", null));
			allowLocationPanel.Children.Add(new OpenSettings());
			devicesLayout.Children.Add(allowLocationPanel);

			rootLayout.Children.Add(devicesLayout);
			rootLayout.Children.Add(new BoxView { VerticalOptions = LayoutOptions.FillAndExpand });
			rootLayout.Children.Add(new ConnectWithQR());
			var connectByNumber = new HyperlinkButton { Text = Translate("EnterDeviceID"), HorizontalOptions = LayoutOptions.Center };
			connectByNumber.SetBinding(View.MarginProperty, Converted("0,16,0,0", "PaddingMarginConverter"));
			connectByNumber.SetBinding(HyperlinkButton.TappedProperty, "ConnectByNumberCommand");
			rootLayout.Children.Add(connectByNumber);

			Content = rootLayout;
		}

		private static object StaticResource(string key)
		{
			return Application.Current.Resources[key];
		}

		/// <summary>
		/// Uses the literal string itself as the binding source with path ".", so the converter
		/// turns text such as "0,24,0,24" into the target value whatever the page's BindingContext
		/// is.
		/// </summary>
		private static BindingBase Converted(string value, string converterKey)
		{
			return new Binding(".", converter: (IValueConverter)StaticResource(converterKey), source: value);
		}

		private static string Translate(string key)
		{
			return new TranslateExtension { Text = key }.ProvideValue(null);
		}

		private static SvgCachedImage CreateImage(string height, string sourceKey)
		{
			var image = new SvgCachedImage { Aspect = Aspect.AspectFit };
			image.SetBinding(VisualElement.HeightRequestProperty, Converted(height, "HeightConverter"));
			image.Source = (ImageSource)StaticResource(sourceKey);
			return image;
		}

		private static Label CreateLabel(string fontKey, string fontSize, string textKey, string margin)
		{
			var label = new Label();
			// A null margin keeps the label's default margin.
			if (margin != null)
			{
				label.SetBinding(View.MarginProperty, Converted(margin, "PaddingMarginConverter"));
			}
			label.SetDynamicResource(Label.FontFamilyProperty, fontKey);
			label.SetBinding(Label.FontSizeProperty, Converted(fontSize, "FontSizeConverter"));
			label.HorizontalOptions = LayoutOptions.Center;
			label.HorizontalTextAlignment = TextAlignment.Center;
			label.Text = Translate(textKey);
			label.SetDynamicResource(Label.TextColorProperty, "dark");
			return label;
		}
	}
}
