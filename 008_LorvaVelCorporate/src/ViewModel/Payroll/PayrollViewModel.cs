/*
 * Plain payroll entry record holding name, id, account number and amount as strings, with no
 * change notifications.
 */
namespace LorvaVel.Corporate.ViewModel.Payroll
{
    public class PayrollViewModel
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string AccountNumber { get; set; }
        public string Amount { get; set; }
        public PayrollViewModel()
        {
        }
    }
}
