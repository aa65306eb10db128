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
using LorvaVel.Utilities;
using LorvaVel.Corporate.ViewModel;
using DraraRiaExtensions = LorvaVel.Utilities.DraraRiaExtensions;
using Font = Microsoft.Maui.Font;
using LorvaVel.UserControls;
using static LorvaVel.Corporate.Models.HalfRings;
using LorvaVel.Data;

namespace LorvaVel.Corporate.Payroll {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayrollView : ContentPage, IQueryAttributable {

    }
}
