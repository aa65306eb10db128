namespace LorvaVel.Corporate.Authorization;

/// <summary>Helpers the authorisation pages call on field values.</summary>
public static class AuthorizationExtensions
{
    /// <summary>True when the value equals one of the given values.</summary>
    public static bool In<T>(this T value, params T[] values)
    {
        return values != null && values.Contains(value);
    }
}
