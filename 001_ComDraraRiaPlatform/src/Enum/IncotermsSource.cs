/*
 * Incoterms editions whose values equal their edition years.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum IncotermsSource
    {
        Incoterms2010 = 2010,

        Incoterms2020 = 2020
    }
}
