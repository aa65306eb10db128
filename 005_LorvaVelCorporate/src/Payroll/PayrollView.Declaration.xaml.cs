using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
#if ANDROID
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using AndroidX.Core.View;
using AndroidX.Core.Widget;
using Std = System.Collections.Generic;
#endif
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Graphics.Platform;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Graphics.Text;
using System.Text.Json.Nodes;

using CommunityToolkit.Maui.ApplicationModel;
using LorvaVel.Corporate.Models;
//using LorvaVel.Utilities; // namespace not in this program
using LorvaVel.Corporate.ViewModel;
//using DraraRiaExtensions = LorvaVel.Utilities.DraraRiaExtensions;  // namespace not in this program
using Font = Microsoft.Maui.Font;
//using LorvaVel.UserControls; // namespace not in this program
//using static LorvaVel.Corporate.Models.HalfRings; // namespace not in this program
//using LorvaVel.Data; // namespace not in this program

namespace LorvaVel.Corporate.Payroll {
    // [XamlCompilation] stands once, in PayrollView.xaml.cs
    //[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayrollView : ContentPage, IQueryAttributable {

    }
}
