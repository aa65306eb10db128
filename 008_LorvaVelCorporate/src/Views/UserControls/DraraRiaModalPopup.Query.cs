/*
 * Applies the route's query to the page. For each key, Read returns the value when it is present
 * and of the expected type, and the property keeps its current value otherwise. The page is then
 * rebound to itself, and the row grid is rebuilt from ModalTabularData.
 */
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.UserControls
{
    /// <summary>
    /// The retail completion page the review pages open by route "DraraRiaModalPopup": the query
    /// carries the same numbered keys as BankFlexModalPopup's (67 rows, 70/48 header, 71 date,
    /// 72 amount, 73 status, 74 image, 33 instruction type, 75 prize message, 77 background, 78
    /// screenshot, 79 blur, 80 success, 81 star, 82 repeat, 83 share, 102 amount colour).
    /// </summary>
    public partial class DraraRiaModalPopup
    {
        public DraraRiaModalPopup()
        {
            InitializeComponent();
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query == null)
            {
                return;
            }
            // This key behaves differently from the others. When "67" is missing the old rows
            // stay, but when it holds something other than a BFDictionary the as-cast sets the
            // rows to null.
            ModalTabularData = query.TryGetValue("67", out var rows) ? rows as BFDictionary<string, string> : ModalTabularData;
            // "48" wins over "70" when both hold strings.
            ModalHeaderText = Read<string>(query, "48") ?? Read<string>(query, "70") ?? ModalHeaderText;
            ModalHeaderDateTime = Read<string>(query, "71") ?? ModalHeaderDateTime;
            ModalAmount = Read<string>(query, "72") ?? ModalAmount;
            ModalStatus = Read<string>(query, "73") ?? ModalStatus;
            InstructionType = Read<string>(query, "33") ?? InstructionType;
            PrizeMsg = Read<string>(query, "75") ?? PrizeMsg;
            // Color is a reference type, so a missing or wrongly typed key reads as null and the
            // current colour stays.
            BGColor = Read<Color>(query, "77") ?? BGColor;
            AmountColor = Read<Color>(query, "102") ?? AmountColor;
            ImgBAr = Read<byte[]>(query, "78") ?? ImgBAr;
            // Flags are read as bool? so that a missing key gives null rather than false. With
            // {"79": true} BlurImage becomes true, and without "79" it is left as it was.
            BlurImage = Read<bool?>(query, "79") ?? BlurImage;
            IsSuccess = Read<bool?>(query, "80") ?? IsSuccess;
            IsStarImage = Read<bool?>(query, "81") ?? IsStarImage;
            IsReturnRepeat = Read<bool?>(query, "82") ?? IsReturnRepeat;
            IsUploadImageInButton = Read<bool?>(query, "83") ?? IsUploadImageInButton;
            var image = Read<string>(query, "74");
            ModalHeaderImage = string.IsNullOrEmpty(image) ? ModalHeaderImage : ImageSource.FromFile(image);

            // The page is its own binding context, set once the values are in.
            BindingContext = null;
            // Clearing the context first makes this assignment a real change, so every binding
            // picks up the new values.
            BindingContext = this;
            // Emptying the grid stops a second call from stacking its rows under the first call's
            // rows.
            TabularData.Children.Clear();
            TabularData.RowDefinitions.Clear();
            // Rows with null or empty values are skipped. Each kept row goes on the row just
            // added, so the third kept row lands on row 2, with the key in column 0 and the value
            // in column 1.
            foreach (var row in (ModalTabularData ?? new BFDictionary<string, string>()).Where(x => !string.IsNullOrEmpty(x.Value)))
            {
                TabularData.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
                var key = new Label { Text = row.Key };
                var value = new Label { Text = row.Value.Trim() };
                Grid.SetRow(key, TabularData.RowDefinitions.Count - 1);
                Grid.SetRow(value, TabularData.RowDefinitions.Count - 1);
                Grid.SetColumn(value, 1);
                TabularData.Children.Add(key);
                TabularData.Children.Add(value);
            }
        }

        private static T Read<T>(IDictionary<string, object> query, string key)
        {
            // A wrongly typed value gives default as well, which is null for the reference and
            // nullable types used here.
            return query.TryGetValue(key, out var value) && value is T typed ? typed : default;
        }
    }
}
