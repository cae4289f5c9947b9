/*
 * Colour codes spaced by tens; White is zero and so the default.
 */
namespace AlteTro.Models.Responses.SalesReport
{
    public enum CommonColor
    {
        White = 0,
        Green = 10,
        Orange = 20,
        Red = 30
    }
}
