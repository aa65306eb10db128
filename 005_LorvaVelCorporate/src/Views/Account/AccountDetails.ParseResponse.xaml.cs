using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui.Views;
using System.Text.RegularExpressions;
using LorvaVel.Base;

#if ANDROID
using Android.Content;
#endif

namespace LorvaVel.Corporate.Views.Account
{
	public partial class AccountDetails : ContentPage, IQueryAttributable
	{
		private void ParseResponseToPopulateScreen(IList<BFDictionary<string, string>>? parsedResponse = default)
		{

			vm.AllTransactionModels.Clear();
			Style Currency = (Style)AppUtility.MergedDictionaries["Styles"]["Currency_Black"];
			Style Currencyred = (Style)AppUtility.MergedDictionaries["Styles"]["Currency_Red"];
			Style Currencygreen = (Style)AppUtility.MergedDictionaries["Styles"]["Currency_Green"];
			Style money = (Style)AppUtility.MergedDictionaries["Styles"]["Money_Black"];
			Style moneyred = (Style)AppUtility.MergedDictionaries["Styles"]["Money_Red"];
			Style moneygreen = (Style)AppUtility.MergedDictionaries["Styles"]["Money_Green"];

			OperationalTransactionList titem = new OperationalTransactionList();
			OperationalTransactionList IN = new OperationalTransactionList();
			var myDTFI = CultureInfo.CreateSpecificCulture("en-US");

			if (parsedResponse != default)
			{
				if (parsedResponse.Any(x => x["1017"].Equals("114")))
				{
					var blocked = parsedResponse.Where(x => x["1017"].Equals("114")).ToList();
					oldtdb = oldtdb.Concat(blocked).ToList();
					blocked = blocked.OrderByDescending(x => DateTime.TryParseExact(x["1825"], "MMM dd, yyyy", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out DateTime dtBlockedDate)).ToList();

					if (blocked.Count > 0)
					{
						string uiFormat = string.Empty;
						var isEnglish = AppUtility.DEVICE_CULTURE.Equals(CultureInfo.CreateSpecificCulture("km"));

						var sortedResponse = blocked.GroupBy(u => DateTime.ParseExact(u["1825"], "MMM dd, yyyy", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None)).Select(grp => new { GroupDate = grp.Key, blockedtransactions = grp.ToList() }).ToList();

						for (int i = 0; i < sortedResponse.Count; i++)
						{

							foreach (var r in sortedResponse[i].blockedtransactions)
							{
								FontImageSource? icon = null;
								string iconTxn = string.Empty;
								Color iconcolor = Colors.Transparent;
								iconTxn = IconFont.Changepin_icon;
								iconcolor = Colors.LightGray;
								icon = new FontImageSource() { Glyph = "\uF01A", Size = 30d, FontFamily = "belmetix", Color = Colors.LightGray };


								r["1826"] = AppUtility.ConvertAmountToCurrencySpecific(r["1826"], r["1043"]);
								IN.Add(new transactionModel
								{
									ICON = icon,
									ICON_COLOR = iconcolor,
									iconTxn = iconTxn,
									TRANSACTION_DATE = r["1825"],
									IS_BLOCKED = true,
									BOLDTEXT = BankFlexResx.label_blocked_fund,
									DATE = r["1825"],
									AMOUNT = r["1826"],
									REMARKS = r["1410"],
									CURRENCY = r["1043"],
									MONEY_STYLE = money,
									CURRENCY_STYLE = Currency,
									AMOUNTFORDISPLAY = r["1826"]

								});

							}
							IN.Heading = BankFlexResx.label_blocked_txn;
							transactionItemList.Add(IN);

							IN = new OperationalTransactionList();
						}
					}
				}
				if (parsedResponse.Any(x => x["1017"].Equals("45")))
				{

					var newlist1 = parsedResponse.Where(x => x["1017"].Equals("45")).ToList();
					oldtdb = oldtdb.Concat(newlist1).ToList();
					if (newlist1.Count > 0)
					{
						var sortedResponse = newlist1.GroupBy(u => DateTime.ParseExact(u["1046"], "yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None)).Select(grp => new { GroupDate = grp.Key, transactions = grp.ToList() }).ToList();

						for (int i = 0; i < sortedResponse.Count; i++)
						{

							var le = 0;
							foreach (var r in sortedResponse[i].transactions)
							{
								FontImageSource icon = null;
								string iconTxn = string.Empty;
								Color iconcolor = Colors.Transparent;
								if (r["1587"].Equals("false", StringComparison.InvariantCultureIgnoreCase))
								{
									iconTxn = IconFont.transaction;
									iconcolor = (Color)AppUtility.MergedDictionaries["Colors"]["mediumGreen"];
									icon = new FontImageSource() { Glyph = "e", Size = 40d, FontFamily = "belmetix", Color = (Color)AppUtility.MergedDictionaries["Colors"]["mediumGreen"] };
								}
								else if (r["1587"].Equals("TRUE", StringComparison.InvariantCultureIgnoreCase))
								{
									iconTxn = IconFont.transaction;
									iconcolor = (Color)AppUtility.MergedDictionaries["Colors"]["reddishPink"];
									icon = new FontImageSource() { Glyph = "e", Size = 30d, FontFamily = "belmetix", Color = (Color)AppUtility.MergedDictionaries["Colors"]["reddishPink"] };

								}
								else
								{
									iconTxn = IconFont.noImage;
									iconcolor = (Color)AppUtility.MergedDictionaries["Colors"]["listgrid"];
									icon = new FontImageSource() { Glyph = "d", Size = 30d, FontFamily = "belmetix", Color = (Color)Colors.Black };

								}

								var isSendMoney = false;
								if (r.ContainsKey("2000"))
								{
									isSendMoney = Convert.ToBoolean(r["2000"]);
								}
								r["1036"] = AppUtility.ConvertAmountToCurrencySpecific(r["1036"], r["1043"]);
								titem.Add(new transactionModel
								{
									order = le,
									ICON = icon,
									ICON_COLOR = iconcolor,
									iconTxn = iconTxn,
									TRANSACTION_DATE = r["1035"],
									IS_BLOCKED = false,
									ACCOUNT_NUMBER = r["1031"],
									ACCOUNT_NAME = r["1297"],
									SERVICE_DESCRIPTION=r["2377"],
									DEPOSIT_PRODUCT_ID = r["1789"],
									CONTRA_PARTY_ACCOUNT = r.ContainsKey("1423") ? r["1423"] : string.Empty,
									CONTRA_PARTY_NAME = r["1622"],
									OTHER_PARTY = r.ContainsKey("1423") && !string.IsNullOrEmpty(r["1423"]) ? r["1423"] : r["1622"],
									TRANSACTION_TYPE = r["1041"],
									BOLDTEXT = r["1041"],
									DATE = r["1621"],
									AMOUNT = r["1036"],
									TRANSACTION_ID = r["1061"],
									TRANSACTION_CODE = r["2253"],
									CREATE_DATE = r["1068"],
									ServiceDescription = r["2377"],
									Details1=r["2378"],
									Details2=r["2379"],
									Details3=r["2380"],
									ORIGINAL_AMOUNT = r["1136"],
									ORIGINAL_CURRENCY = r["2278"],
									REMARKS = r["1038"],
									CURRENCY = r["1043"],
									IS_CREDITED = r["1587"].Equals("false", StringComparison.InvariantCultureIgnoreCase) ? true : false,
									MONEY_STYLE = r["1587"].Equals("false", StringComparison.InvariantCultureIgnoreCase) ? moneygreen : r["1587"].Equals("TRUE", StringComparison.InvariantCultureIgnoreCase) ? moneyred : money,
									CURRENCY_STYLE = r["1587"].Equals("false", StringComparison.InvariantCultureIgnoreCase) ? Currencygreen : r["1587"].Equals("TRUE", StringComparison.InvariantCultureIgnoreCase) ? Currencyred : Currency,
									STATUS = r["1105"],
									AMOUNTFORDISPLAY = Regex.Replace(r["1036"], @"^|(\d{3}(?=(\d{3})*(\.|$)))", m => m.Value == "" ? "" : m.Value),
									IsInBankFlex=isSendMoney
								});
								le++;
							}


							titem.Heading = ConvertDateForWeekDayMonthDisplay(sortedResponse[i].GroupDate);
							transactionItemList.Add(titem);

							titem = new OperationalTransactionList();
						}

						foreach (var parentobj in transactionItemList)
						{
							var tlin = new OperationalTransactionList();
							var tlout = new OperationalTransactionList();
							foreach (var obj in parentobj)
							{
								vm.AllTransactionModels.Add(obj);
								if (!obj.IS_BLOCKED)
								{
									if (obj.IS_CREDITED)
									{
										tlin.Add(obj);
										tlin.Heading = parentobj.Heading;
									}
									else
									{
										tlout.Add(obj);
										tlout.Heading = parentobj.Heading;
									}
								}
							}
							if (tlin.Count > 0)
								INlist.Add(tlin);
							if (tlout.Count > 0)
								Outlist.Add(tlout);
						}
					}
				}
				if (parsedResponse.Any(x => x["1017"].Equals("52")))
				{
					var singles = parsedResponse.Where(x => x["1017"].Equals("52")).ToList();
					var singleitem = singles.SingleOrDefault();
					vm.recordSize = Convert.ToInt32(singleitem["1996"]);

					this.accountDetailsQRCodeStaticFields = singleitem["2015"];

					var pagesizeSet = parsedResponse.Where(x => x["1017"].Equals("159")).SingleOrDefault();
					var pagesizeArray = pagesizeSet["1499"].Split(',');

					vm.PageSizeItemsSource.Clear();
					foreach (string psize in pagesizeArray)
					{
						vm.PageSizeItemsSource.Add(new PopupDropDownModel(psize, psize));
					}
				}

				MainThread.BeginInvokeOnMainThread(() =>
				{
					if (transactionItemList.Count == 0)
					{
						vm.IsEmptyTransactions = true;
						MainThread.BeginInvokeOnMainThread(async () => {
							BindingContext = vm;

						});
					}
					else
					{
						vm.AllList = new(transactionItemList);
						vm.InList = new(INlist);
						vm.OutList = new(Outlist);
						vm.ListItemCollection = vm.AllList;
						vm.IsEmptyTransactions = false;
					}
				});
				AppUtility.LoggingInfo("AccountDetails...1", TAG, "ParseResponseToPopulateScreen");
				if (!"FD".Equals(comingFrom))
				{
					Task.Run(async () =>
					{
						AppUtility.BankflexUtilityImpl?.ParseAccountBalanceResponse(parsedResponse, false);
						IList<BFDictionary<string, string>> accbalList = new List<BFDictionary<string, string>>();
						if (parsedResponse != null)

						{
							if (parsedResponse.Any(x => "4".Equals(x["1017"])))
							{
								accbalList = accbalList.Concat(parsedResponse.Where(x => "4".Equals(x["1017"]))).ToList();
							}
							if (parsedResponse.Any(x => "44".Equals(x["1017"])))
							{
								accbalList = accbalList.Concat(parsedResponse.Where(x => "44".Equals(x["1017"]))).ToList();
							}
							if (parsedResponse.Any(x => "52".Equals(x["1017"])))
							{
								accbalList = accbalList.Concat(parsedResponse.Where(x => "52".Equals(x["1017"]))).ToList();
							}
							AppUtility.AccountBalanceResponseList = accbalList;
						}
					});
				}

				AppUtility.LoggingInfo("AccountDetails...2", TAG, "ParseResponseToPopulateScreen");
			}
		}

		private bool CheckRecordSize(int count)
		{
			return count > vm.recordSize;
		}


		public void UpdateList(BFDictionary<string, string> listof)
		{
		}

		public void AddItemsFromList(BFDictionary<string, string> listof)
		{
		}

		List<OperationalTransactionList> getListData()
		{

			var sam = transactionItemList.SelectMany(x => x).Count();
			var records = transactionItemList.SelectMany(x => x).Take(vm.recordSize).ToList();
			var checkneeded = transactionItemList.Where(t2 => records.Any(t1 => t2.Contains(t1))).Select(x => x.Heading);
			OperationalTransactionList newListTransactionList = new();
			if (checkneeded.Count() <= 1)
			{

				newList.AddRange(records);
				if (newList.Heading.Equals(LazyOperationalTransactionList.Select(x => x.Heading)))
				{
					newList.Heading = "dsadas";
					LazyOperationalTransactionList.Add(newList);
				}
				else{
					LazyOperationalTransactionList.Clear();
					LazyOperationalTransactionList.Add(newList);
				}
			}

			return LazyOperationalTransactionList;
		}
	}
}
