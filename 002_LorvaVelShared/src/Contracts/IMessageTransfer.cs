namespace LorvaVel.Shared.Contracts
{
    /// <summary>
    /// A pop-up or menu control that a page shows and hides through this contract.
    /// </summary>
    public interface IMessageTransfer
    {
        bool IsVisible { get; set; }
    }
}
