/*
 * Check tests a value, and anyone holding the rule can set ValidationMessage. Because T is
 * declared in, a rule for a base type can serve where one for a derived type is expected.
 */
namespace LorvaVel.Shared.Models.ValidationModel
{
    public interface IValidationRule<in T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
