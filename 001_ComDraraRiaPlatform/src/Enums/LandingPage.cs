/*
 * Start pages valued 0 to 3; DashBoard is 0, so it is the default.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum LandingPage
    {
        DashBoard = 0,
        AccountSummary,
        CreateTemplate,
        EditTemplate
    }
}
