/*
 * Row view built on a Grid that carries spot data as bindable properties and mirrors two of them
 * into its XAML children. When Name changes, the name label's text is updated. When SelectedSpot
 * changes, selectedMask is shown if the selected spot's Reference equals this row's Reference. Any
 * exception raised while handling a change is logged instead of propagated.
 */
using System;
using Serilog;
using SpotClientLib.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls {
    using Spot = SpotClientLib.Model.Spot;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpotRow : Grid {

        /// <summary>
        /// Logger tagged with SpotRow as its source context, used only by the change handler below.
        /// </summary>
        private readonly ILogger _log = Log.ForContext<SpotRow>();

        #region BINDABLE PROPERTIES

        public static readonly BindableProperty LocationProperty =
        BindableProperty.Create(nameof(Location), typeof(string), typeof(SpotRow));

        public static readonly BindableProperty NameProperty =
            BindableProperty.Create(nameof(Name), typeof(string), typeof(SpotRow));

        public static readonly BindableProperty ReferenceProperty =
            BindableProperty.Create(nameof(Reference), typeof(string), typeof(SpotRow));

        public static readonly BindableProperty ProximityProperty =
            BindableProperty.Create(nameof(Proximity), typeof(BLEProximity), typeof(SpotRow), default(BLEProximity));

        public static readonly BindableProperty SelectedSpotProperty =
            BindableProperty.Create(nameof(SelectedSpot), typeof(Spot), typeof(SpotRow));

        #endregion


        public SpotRow() {
            // Builds the XAML children, including name and selectedMask, which the change handler
            // writes to.
            InitializeComponent();
        }


        public string Location {
            get { return (string)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }

        public string Name {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public string Reference {
            get { return (string)GetValue(ReferenceProperty); }
            set { SetValue(ReferenceProperty, value); }
        }

        public BLEProximity Proximity {
            get { return (BLEProximity)GetValue(ProximityProperty); }
            set { SetValue(ProximityProperty, value); }
        }

        public Spot SelectedSpot {
            get { return (Spot)GetValue(SelectedSpotProperty); }
            set { SetValue(SelectedSpotProperty, value); }
        }


        /// <summary>
        /// Incoming names are matched against the BindableProperty names, so changes to Location,
        /// Reference or Proximity update no child here.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null) {
            try {
                base.OnPropertyChanged(propertyName);

                if (propertyName == NameProperty.PropertyName) {
                    name.Text = Name;
                }
                else if (propertyName == SelectedSpotProperty.PropertyName) {
                    // With no selected spot the left side is null, so the mask shows only when
                    // Reference is also null. With SelectedSpot.Reference "B12" and Reference
                    // "B12" it shows. A later change to Reference does not recompute this.
                    selectedMask.IsVisible = SelectedSpot?.Reference == Reference;
                }
            }
            catch (Exception e) {
                _log.Error(e, e.Message);
            }
        }
    }
}
