/*
 * Kinds of value a metric carries; NotSet, zero, is the default.
 */
namespace AlteTro.Models
{
    public enum GmDataType
    {
        NotSet = 0,
        Count,
        Money,
        Percent,
        ComplexPercentCount,
        ComplexPercentMoney
    }
}
