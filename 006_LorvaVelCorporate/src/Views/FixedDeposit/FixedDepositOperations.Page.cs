namespace LorvaVel.Corporate.Views.FixedDeposit;

/// <summary>
/// The list's day heading, which no piece holds: each group (a day's operations) shows its
/// Heading, as PopulateData sets it.
/// </summary>
public partial class FixedDepositOperations
{
    private ViewCell CreateDayHeading()
    {
        var heading = new Label();
        heading.SetBinding(Label.TextProperty, nameof(LorvaVel.Corporate.ViewModel.FixedDeposit.FixedDepositOperationsModel.Heading));
        heading.SetDynamicResource(StyleProperty, "ZALVONOR/SmallSubHeaderLight");
        return new ViewCell { View = heading };
    }
}
