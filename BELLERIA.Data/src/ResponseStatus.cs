/*
 * Result states of a response; UNKNOWN, value 0, is the default.
 */
namespace BELLERIA.Data
{
public enum ResponseStatus
    {
        UNKNOWN,
        ERROR,
        SUCCESS,
        OK,
        FAILED,
        Processing
    }
}
