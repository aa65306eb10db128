namespace LorvaVel.Shared.Models.ValidationModel
{
    /// <summary>
    /// A value with the validation rules that apply to it (IValidationRule beside it). The pages
    /// of Views/Transfer declare one per validated field.
    /// </summary>
    public class ValidatableObject<T>
    {
        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();

        public T Value { get; set; }

        public bool IsValid { get; private set; } = true;

        public bool Validate()
        {
            IsValid = Validations.All(rule => rule.Check(Value));
            return IsValid;
        }
    }
}
