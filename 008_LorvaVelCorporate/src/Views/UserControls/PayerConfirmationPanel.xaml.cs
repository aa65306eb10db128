/*
 * Builds a payment confirmation display from a view-model. Assigning DataSource clears two panels
 * and fills them with one label per Detail: TopSection entries go to Panel1 and BottomSection
 * entries go to Panel2. Each label is styled with the application resource whose key is that
 * Detail's Style string. Amount labels also have a leading currency symbol rewritten as a currency
 * code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LorvaVel.Corporate.Models;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class PayerConfirmationPanel : ContentView
{
    public PayerConfirmationPanel()
	{
		InitializeComponent();
	}

    private const string V = "Item2";
    private VMPaymentConfirmation _DataSource;
    public VMPaymentConfirmation DataSource
    {
        get { return _DataSource; }
        set
        {
            // A null value is stored, but the labels already built stay in place; only a non-null
            // value rebuilds both panels.
            _DataSource = value;
            if (value != null)
            {
                // Clearing first means each assignment replaces the existing labels rather than
                // appending to them.
                Panel1.Children.Clear();
                Panel2.Children.Clear();
                VMPaymentConfirmation data = value;
                if (data != null)
                {
                    foreach (Detail d in data.TopSection)
                    {
                        Label l = new Label
                        {
                            Text = d.Value,
                            Style = (Style)Application.Current.Resources[d.Style],
                            HorizontalTextAlignment = TextAlignment.Center
                        };
               
                        // For amount labels, a first character found in this symbol map is swapped
                        // for its currency code.
                        if (d.Style.Equals("ConfirmationAmount"))
                        {
                            Dictionary<string, string> DCUrrency = new Dictionary<string, string>();
                            DCUrrency.Add("$", "USD");
                            DCUrrency.Add("៛", "KHR");
                            DCUrrency.Add("฿", "THB");
                            DCUrrency.Add("¥", "CNY");
                            DCUrrency.Add("€", "EUR");
                            string sLable = string.Empty;
                            DCUrrency.TryGetValue(d.Value.Substring(0, 1), out sLable);
                            if (!string.IsNullOrEmpty(sLable))
                            {
                                // Replace removes every occurrence of the symbol, so "$1,250.00"
                                // becomes "USD 1,250.00". A first character that is not in the map
                                // leaves the text unchanged.
                                string amount = sLable + " " + d.Value.Replace(d.Value.Substring(0, 1), "");
                                l.Text = amount;
                            }
                        }
                        Panel1.Children.Add(l);

                    }
                    foreach (Detail d in data.BottomSection)
                    {
                        Label l = new Label
                        {
                            Text = d.Value,
                            Style = (Style)Application.Current.Resources[d.Style]
                        };
                        // Only bottom-section labels whose style key equals V are centred; other
                        // labels keep the alignment their style gives them.
                        if (d.Style.Equals(V))
                        {
                            l.HorizontalOptions = LayoutOptions.Center;
                            l.HorizontalTextAlignment = TextAlignment.Center;

                        }
                        Panel2.Children.Add(l);


                    }
                }
            }
        }
    }
}
