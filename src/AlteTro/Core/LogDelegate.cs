/*
 * Signature for callbacks that get a text message with the object that produced it.
 */
namespace AlteTro
{
    public delegate void LogDelegate(object owner, string message);
}
