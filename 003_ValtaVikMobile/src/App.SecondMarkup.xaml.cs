/*
 * Part of the MAUI application class that holds only static state: a tag taken from the class
 * name, a stopwatch and a string-to-string store, all shared across the process.
 */
using System.Diagnostics;
using LorvaVel.Shared;
using LorvaVel.Shared.MobileApp;
using MI = Microsoft.Maui.Controls;
using LorvaVel.Base;
using LorvaVel.Base.GlobalizationResources;
using LorvaVel.Base.IService;
using LorvaVel.Base.Service;
using LorvaVel.MobileApp.Helper;
using LorvaVel.Models;
using LorvaVel.Shared.Global;
using LorvaVel.Shared.Helper;
using ValtaVik.Views;
using Plugin.Permissions;
using Logger = LorvaVel.MobileApp.Helper.Logger;
using DraraRia.CorporateBanking.CMS.Configuration;

using CDApp = Bank_SeldaVel.Common.App;
using ValtaVik.MobileApp.Shared.Utils;
using ValtaVik.Views.Pages;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls.Shapes;

namespace ValtaVik.Mobile
{
    public partial class App : MI.Application
    {
        /// <summary>
        /// Resolves to "App" when the type loads and follows any rename of the class.
        /// </summary>
        private static readonly string TAG = typeof(App).Name;

        /// <summary>
        /// Created stopped, so it measures nothing until Start is called.
        /// </summary>
        private static Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Starts empty and is visible to any code in this assembly.
        /// </summary>
        internal static BFDictionary<string, string> ScannedData = new BFDictionary<string, string>();

    }
}
