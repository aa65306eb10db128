/*
 * Password-rule attributes numbered 1 to 24. Each character class (Digit, Lowercase, Uppercase,
 * Special, later Alphabet) has a plain, Must, CanStartWith and Exclusion member; 13 to 17 hold
 * length, repeat, SMS-delivery and special-character settings, and the Alphabet group takes 21 to
 * 24 in the same pattern.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum AuthenticationAttribute
    {
        Digit = 1,
        Lowercase = 2,
        Uppercase = 3,
        Special = 4,
        DigitMust = 5,
        LowercaseMust = 6,
        UppercaseMust = 7,
        SpecialMust = 8,
        DigitCanStartWith = 9,
        LowercaseCanStartWith = 10,
        UppercaseCanStartWith = 11,
        SpecialCanStartWith = 12,
        MinLength = 13,
        MaxLength = 14,
        ConsecutiveRepeats = 15,
        SMSDeliveryDigitsOnly = 16,
        SpecialChars = 17,
        DigitExclusion = 18,
        LowercaseExclusion = 19,
        UppercaseExclusion = 20,
        Alphabet = 21,
        AlphabetMust = 22,
        AlphabetCanStartWith = 23,
        AlphabetExclusion = 24

    }

}
