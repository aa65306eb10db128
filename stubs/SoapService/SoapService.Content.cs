// Stand-in for the bank's back end (see SoapService.cs): notifications, help, banners, terms, branches and the branch queue.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    /// <summary>
    /// The service requests (SERVICE_REQUEST) the seed holds for the user's company, newest first, keyed as the
    /// instruction rows: id 1439, type 1444, made 1442 (dd/MM/yyyy HH:mm), status 1105, what was asked 2377, account 1031.
    /// </summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetAllServiceRequestDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => _seed.ServiceRequests.Where(r => IsCompany(r.Company)).OrderBy(r => r.DaysAgo)
            .Select(r => Row(DataBundleNameKeys.SERVICE_REQUEST_DATA_BUNDLE, "1439", r.Id, "1444", r.Type, "1442", DateTime.Now.AddDays(-r.DaysAgo).ToString("dd/MM/yyyy HH:mm", Inv),
                "1105", r.Status, "2377", r.Detail, "1031", r.Account))
            .ToList());

    /// <summary>The seed notices plus one per instruction event concerning the user; 51 tells whether there are any.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBNotificationListAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = _seed.Notifications.Where(n => q["1284"] == "" || q["1284"] == "ALL" || n.Type == q["1284"]).Select(n =>
            {
                var when = DateTime.Now.AddDays(-n.DaysAgo);
                return Row(DeviceConstants.NOTIFICATION_DATA_BUNDLE, "1148", n.Id, "1284", n.Type, "1697", n.Title, "1698", n.Text, "1334", "", "1701", n.Seen ? "True" : "False",
                    "1702", when.ToString("yyyy-MM-dd HH:mm:ss", Inv), "1121", when.ToString("dd MMM yyyy HH:mm", Inv), "1703", _user.PersonId, "1704", "", "1212", n.Text,
                    "1921", "True", "1923", n.Type);
            }).ToList();
            // Instructions waiting for this user's decision, or the user's own that were decided.
            foreach (var ins in _instructions.Where(i => (i.Status == WaitingForChecker && _user.CanAuthorise && i.Maker != _user) || (i.Maker == _user && i.History.Count > 1)))
            {
                var (when, status, _, reason) = ins.History.Last();
                rows.Add(Row(DeviceConstants.NOTIFICATION_DATA_BUNDLE, "1148", ins.Id + "-" + ins.History.Count, "1284", "ALERT", "1697", Describe(ins) + ": " + ins.Status,
                    "1698", $"{Amt(ins.Amount)} {ins.Currency} - {ins.Status}{(reason != "" ? " (" + reason + ")" : "")}", "1334", ins.Id, "1701", "False",
                    "1702", when.ToString("yyyy-MM-dd HH:mm:ss", Inv), "1121", when.ToString("dd MMM yyyy HH:mm", Inv), "1703", _user.PersonId, "1704", "", "1212", ins.Reference,
                    "1921", "True", "1923", "INSTRUCTION"));
            }
            rows.Add(Row(DeviceConstants.MESSAGE_DATA_BUNDLE, "1921", rows.Count > 0 ? bool.TrueString : bool.FalseString));
            return rows;
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBMarkNotificationAsSeenAndRetrieveDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var n = _seed.Notifications.FirstOrDefault(x => x.Id == q["1148"]);
            if (n != null) n.Seen = true;
            return Ok("Notification marked as seen.", "1148", q["1148"], "1701", "True");
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBGetHelplineNumbersAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => Rows(Row(DeviceConstants.HELP_DATA_BUNDLE, "1989", _seed.Helpline.Hotline, "2001", _seed.Helpline.Whatsapp)), needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativeMBGetHelpFAQAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => _seed.Faq.Select((f, i) => Row(DeviceConstants.HELP_FAQ_DATA_BUNDLE, "1148", (i + 1).ToString(), "1149", f.Q, "1410", f.A)).ToList(), needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativMBRetrievePromotionalBannersAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = new List<BFDictionary<string, string>>();
            foreach (var p in _seed.Promotions)
            {
                // The guest home reads the dates as ticks, the id as the display order, and the details page's texts.
                var fields = new[] { "1148", p.Id, "1149", p.Name, "1643", DateTime.Today.Ticks.ToString(), "1131", DateTime.Today.AddDays(p.DaysLeft).Ticks.ToString(), "BANNER_IMAGE", "",
                    "BANNER_DETAILS_EN", p.Details, "BANNER_DETAILS_KH", p.Details, "BANNER_DETAILS_CN", p.Details, "1904", p.Url,
                    "BANNER_DETAILS_IMAGE", "", "BANNER_DETAILS_BUTTON_TEXT", "", "BANNER_DETAILS_BUTTON_URL", p.Url, "BANNER_DETAILS_HEADER_TEXT", p.Name, "BANNER_DETAILS_TEXT", p.Details };
                rows.Add(Row(DeviceConstants.PROMOTIONAL_BANNERS_DETAILS_DATA_BUNDLE, fields));
                rows.Add(Row(DeviceConstants.PROMOTIONAL_BANNERS_DATA_BUNDLE, fields));
            }
            return rows;
        }, needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativeMBGetMicroSiteURLAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => Rows(Row(DeviceConstants.MICROSITE_URL_DATA_BUNDLE, "1904", $"{_seed.MicroSiteUrl}?lang={q["1414"]}&page={q["1900"]}")), needsSession: false);

    /// <summary>The terms (143, from/to ticks, 0 = open-ended) and their texts (144) for a service and product.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetTermsAndConditionsDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var terms = _seed.Terms.Where(t => (q["1253"] == "" || t.Service == q["1253"]) && (q["1081"] == "" || t.Product == q["1081"])).ToList();
            if (terms.Count == 0) return Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "No terms apply to this service.");
            var rows = new List<BFDictionary<string, string>>();
            foreach (var t in terms)
            {
                rows.Add(Row(DeviceConstants.TERMS_AND_CONDITION_DATA_BUNDLE, "1253", t.Service, "1081", t.Product, "1148", t.Id, "2151", DateTime.Today.AddYears(-1).Ticks.ToString(), "2152", "0"));
                rows.Add(Row(DeviceConstants.TERMS_AND_CONDITION_DETAILS_DATA_BUNDLE, "1148", t.Id, "2051", t.Text, "2052", t.Text, "2053", t.Text,
                    "2054", "I agree to the terms and conditions", "2055", "I agree to the terms and conditions", "2056", "I agree to the terms and conditions", "1792", t.Text));
            }
            return rows;
        }, needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativeMBGetBranchAtmLocationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => _seed.Branches.Select(b => Row(DeviceConstants.BRANCH_ATM_LIST_DATA_BUNDLE, "1284", b.Kind, "1469", b.Address, "1149", b.Name, "1047", b.Code,
            "1224", b.Lat, "1225", b.Lon)).ToList(), needsSession: false);

    /// <summary>The last queue number handed out at a branch (1047) for a day (2093).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetAvailableBranchQueueNumberAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (!_seed.Branches.Any(b => b.Kind == "1" && b.Code == q["1047"])) return Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "This branch takes no queue requests.");
            var last = _queueNumbers.TryGetValue(q["1047"] + "|" + q["2093"], out var n) ? n : 0;
            return Rows(Row(DeviceConstants.BRANCH_QUEUE_DATA_BUNDLE, "2094", last.ToString(), "1047", q["1047"], "2093", q["2093"]));
        });

    /// <summary>Books the next queue number; approved like any instruction (pre-flight with GetAuthorisationMechanism).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformBranchQueueRequestAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (IsStepOne(q)) return Rows(AuthorisationRow(q, "BRANCH_QUEUE_REQUEST"));
            if (!_seed.Branches.Any(b => b.Kind == "1" && b.Code == q["1047"])) return Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "This branch takes no queue requests.");
            var error = CheckAuthentication(q);
            if (error != null) return error;
            error = Create("BRANCH_QUEUE_REQUEST", q, null, Dec(q["1515"]), q["1216"], q["1047"], q["1680"], q["1216"], out var ins);
            if (error != null) return error;
            var row = FinancialRow(ins);
            row["2094"] = ins.Result;
            return Rows(row);
        });
}
