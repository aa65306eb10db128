/*
 * Shows bank locations as pins on a map, filtered by a Branch or ATM toggle. On first navigation,
 * InitializeUIElement either reuses _lList or fetches rows through the web service; both paths end
 * in ExecuteAfterLocationDataPopulate, which builds the search-type dictionary and simulates a
 * Branch click. Each toggle highlights its own button, selects search-type key 1 or 2 and calls
 * LocateOnMap. On its first run, LocateOnMap centres the map on the configured bank coordinates
 * or, failing that, on the device location. It then replaces the pins with the entries whose Type
 * matches the selected key.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ValueConverters;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Location;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;

namespace LorvaVel.Corporate.Views.BranchATM;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Locate2 : ContentPage, IQueryAttributable
{

	/// <summary>
	/// Shared with the view, since it becomes the BindingContext, and filled with the location
	/// lists and selections that this page computes.
	/// </summary>
	internal VMLocate _vm;
	/// <summary>
	/// When non-null, InitializeUIElement shows this list instead of calling the web service; this
	/// class only reads it.
	/// </summary>
	internal IList<MLocate> _lList;
	internal Location _firstLocation;
	/// <summary>
	/// Set on the first LocateOnMap run; while it is null, LocateOnMap navigates away through the
	/// Home page instead of drawing pins.
	/// </summary>
	internal MapSpan _ms;
	/// <summary>
	/// Lets LocateOnMap centre the map only once, so later toggles redraw pins without moving the
	/// view.
	/// </summary>
	internal bool _isFirstRun = true;

	public Locate2(VMLocate vm)
	{
		InitializeComponent();
		_vm = vm;
		vm.RemoveSafeAreaInset(this);
		_vm.ContentPage = this;
		BindingContext = _vm;
	}


	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
		RestoreOriginalStatusBarColor();
	}

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);
		// The flag lives on the view model, so returning to the page does not fetch or rebuild the
		// list again.
		if (!(_vm.IsLoadedFirstTime))
		{
			_vm.IsLoadedFirstTime = true;
			InitializeUIElement();
			DrarariaUtilityImpl.HideLoader();
		}
	}

	private void RestoreOriginalStatusBarColor()
	{
		try
		{
			// The empty catch swallows any failure, such as a missing colour key, and leaves the
			// bar colour unchanged.
			statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
		}
		catch
		{
		}
	}

	public void InitializeUIElement()
	{
		// For example, an institution id of 5 gives "logo5.png".
		_vm.LogoImage = $"logo{AppUtility.FinancialInstitutionId}.png";
		_vm.LocationDetailsList = new List<MLocate>();
		_vm.LocationDetailBySearchType = new List<MLocate>();
		if (_lList == null)
		{
			PopulateBranchATMList();
		}
		else
		{
			_vm.LocationDetailsList = _lList;
			ExecuteAfterLocationDataPopulate();
		}
	}

	/// <summary>
	/// Centre the map on the bank's configured coordinates
	/// </summary>
	private void MoveMapToDefaultLocation()
	{
		// Does nothing if either coordinate equals the zero constant.
		if (AppUtility.BankMapLatitude != BF_CONSTANTS.ZERO_MAP_LAT_LNG && AppUtility.BankMapLongitude != BF_CONSTANTS.ZERO_MAP_LAT_LNG)
		{
			MapSpan cLMapSpan =
				MapSpan.FromCenterAndRadius(new Location(AppUtility.BankMapLatitude, AppUtility.BankMapLongitude),
					Distance.FromMeters(BF_CONSTANTS.NUMBER_DOUBLE_1200));
			locateOnMap.MoveToRegion(cLMapSpan);
		}
	}

	private void ExecuteAfterLocationDataPopulate()
	{
		IDictionary<int, string> searchTypeDictionary = new Dictionary<int, string>();
		// Maps each enum member's integer value to localized text looked up as "map_" plus its
		// name, e.g. a member BRANCH reads resource "map_BRANCH".
		foreach (var item in Enum.GetValues(typeof(LocateSearchType)).Cast<LocateSearchType>().Select(
			         e => new
			         {
				         Key = (int)e,
				         Value = (e).ToString()
			         }))
		{
			searchTypeDictionary.Add(item.Key, Utility.GetResource("map_" + item.Value));
		}

		_vm.SearchTypeDictionary = searchTypeDictionary;

		// Passing btnBranch gives the debouncer the same id as a real tap, so the default Branch
		// view goes through the normal click path.
		Branch_Clicked(btnBranch, new EventArgs());
	}

	private async void PopulateBranchATMList()
	{
		// The loader shown here is hidden at the start of
		// NativeMBGetBranchAtmLocationDetailsResult.
		MainThread.BeginInvokeOnMainThread(() => { DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg); });
		//Creating local dictionary to pass as parameter
		ObservableCollection<Dictionary<string, string>> dic = new ObservableCollection<Dictionary<string, string>>
		{
			new() { { "1017", "62" } }
		};
		var response = await AppUtility.WebServiceManager.NativeMBGetBranchAtmLocationDetailsAsync(dic);
		NativeMBGetBranchAtmLocationDetailsResult(response);
	}

	public void NativeMBGetBranchAtmLocationDetailsResult(IList<BFDictionary<string, string>> rsList)
	{
		var parsedResponse = rsList;
		DrarariaUtilityImpl?.HideLoader();
		// On a false result the method returns before touching the list or the map.
		if (!Utility.CheckForException(parsedResponse, this)) return;
		MainThread.BeginInvokeOnMainThread(() =>
		{
			if (parsedResponse.Any(x => x["1017"].Equals("20")))
			{
				// Keeps rows whose "1017" value is "20" and whose "1284" value is "1" or "2";
				// "1284" becomes Type, which LocateOnMap compares with key 1 or 2 set by the
				// toggle handlers.
				foreach (var outlet in parsedResponse.Where(x => x["1017"].Equals("20") && (x["1284"].Equals("1") || x["1284"].Equals("2"))).ToList())
				{
					_vm.LocationDetailsList.Add(new MLocate
					{
						Type = Convert.ToInt32((outlet["1284"])),
						AddressLine1 = Convert.ToString(outlet["1469"]),
						Latitude = AppUtility.TryCastToDouble(outlet["1224"]),
						Longitude = AppUtility.TryCastToDouble(outlet["1225"])
					});
				}
			}

			// Runs even when no row matched, so the dictionary and the default Branch view are
			// still set up.
			ExecuteAfterLocationDataPopulate();
		});
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
	}

	private void Branch_Clicked(object sender, EventArgs e)
	{
		// A false result from the debouncer drops the tap.
		if (!EventDebouncer.ShouldBounce((sender as Button).Id.ToString())) return;
		btnATM.TextColor = Colors.Black;
		frameAtm.Stroke = Colors.Transparent;

		btnBranch.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["blurple"];
		frameBranch.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["blurple"];

		if (_vm.SearchTypeDictionary.Count > 0)
		{
			// If key 1 is absent, FirstOrDefault yields a default pair with key 0, so no entries
			// of type 1 or 2 match.
			_vm.SearchTypeSelectedItem = _vm.SearchTypeDictionary.FirstOrDefault(x => x.Key == 1);
		}

		LocateOnMap();
	}

	private void ATM_Clicked(object sender, EventArgs e)
	{
		if (!EventDebouncer.ShouldBounce((sender as Button).Id.ToString())) return;
		
		btnBranch.TextColor = Colors.Black;
		frameBranch.Stroke = Colors.Transparent;

		btnATM.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["blurple"];
		frameAtm.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["blurple"];
		if (_vm.SearchTypeDictionary.Count > 0)
		{
			_vm.SearchTypeSelectedItem = _vm.SearchTypeDictionary.FirstOrDefault(x => x.Key == 2);
		}
		LocateOnMap();
	}

	private void LocateOnMap()
	{
		MainThread.BeginInvokeOnMainThread(async () =>
		{
			try
			{
				if (_isFirstRun)
				{
					if (AppUtility.BankMapLatitude != BF_CONSTANTS.ZERO_MAP_LAT_LNG && AppUtility.BankMapLongitude != BF_CONSTANTS.ZERO_MAP_LAT_LNG)
					{
						_ms = MapSpan.FromCenterAndRadius(new Location(AppUtility.BankMapLatitude, AppUtility.BankMapLongitude), Distance.FromMeters(BF_CONSTANTS.NUMBER_DOUBLE_1200));
						if (_ms != null)
						{
							locateOnMap.MoveToRegion(_ms);
						}
					}
					else
					{
						// Reached when either configured coordinate is zero.
						_firstLocation = await Utility.GetCurrentLocation();
						_ms = MapSpan.FromCenterAndRadius(new Location(_firstLocation.Latitude, _firstLocation.Longitude), Distance.FromMeters(BF_CONSTANTS.NUMBER_DOUBLE_1200));
						if (_ms != null)
						{
							locateOnMap.MoveToRegion(_ms);
						}
					}

					_isFirstRun = false;
				}

				if (_ms != null)
				{
					locateOnMap.Pins.Clear();


					_vm.LocationDetailBySearchType.Clear();
					// A new list is assigned, so the cleared list is replaced rather than reused.
					_vm.LocationDetailBySearchType = _vm.LocationDetailsList
						.Where(i => i.Type.Equals(_vm.SearchTypeSelectedItem.Key)).ToList();
					foreach (var bankBranch in _vm.LocationDetailBySearchType)

					{
						new Location(bankBranch.Latitude, bankBranch.Longitude);

						var customPin = new Pin
						{
							Type = PinType.Place,
							Location = new Location(bankBranch.Latitude, bankBranch.Longitude),
							Address = bankBranch.AddressLine1
						};

						locateOnMap.MapClicked += (sender, args) => MainThread.BeginInvokeOnMainThread(async () =>
						{
							try
							{
								if (sender is Pin senderP)
								{
									var mapSpan = MapSpan.FromCenterAndRadius(senderP.Location, Distance.FromMeters(BF_CONSTANTS.NUMBER_DOUBLE_1200));
									if (mapSpan != null)
									{
										locateOnMap.MoveToRegion(mapSpan);
									}
								}
							}catch (FeatureNotSupportedException)
							{

							}
							catch (FeatureNotEnabledException)
							{
							}
							catch (PermissionException)
							{
							}
							catch (Exception)
							{
							}
						});

						var pinName = string.Empty;
						// Types outside the three cases get an empty label.
						switch ((LocateSearchType)bankBranch.Type)
						{
							case LocateSearchType.BRANCH:
								pinName = DraraRiaResx.label_branch;
								break;
							case LocateSearchType.ATM:
								pinName = DraraRiaResx.label_atm;
								break;
							case LocateSearchType.OUTLET:
								pinName = DraraRiaResx.label_outlet;
								break;
							default:
								break;
						}

						customPin.Label = pinName;

						locateOnMap.Pins.Add(customPin);
					}
				}
				else
				{
					// Looks for the first Home page in the navigation stack and passes its model
					// to the "moreIcon" page; if none is found, an empty collection is passed.
					var clist = new ObservableCollection<BFDictionary<string, string>>();
					var count = Navigation.NavigationStack.Count;
					if (count > 0)
					{
						Home.Home? home = null;
						for (var i = 0; i < count; i++)
						{
							if (Navigation.NavigationStack[i] is Home.Home)
							{
								home = Navigation.NavigationStack[i] as Home.Home;
								break;
							}
						}

						if (home != null)
						{
							clist = home.GetModel();
						}
					}

					Utility.PushOpenSelectedPageFromHome("moreIcon", string.Empty, clist);
				}
			}
			catch (FeatureNotSupportedException)
			{

			}
			catch (FeatureNotEnabledException)
			{
			}
			catch (PermissionException)
			{
			}
			catch (Exception)
			{
			}
		});
	}
}
